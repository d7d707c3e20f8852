/*
 * Shuffles a list in place with the Fisher–Yates method: each pass swaps the last unshuffled slot
 * n with a random index from 0 to n, using one shared Random.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace FunnyBotServer
{
    static class IListExtensions
    {
        static Random randomShuffle = new Random();

        public static void Shuffle<T>(this IList<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = randomShuffle.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
    }
}
