/*
 * Filters a string down to an allowed set of characters and a maximum length; both the answer and
 * name validators use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FunnyBotShared
{
    internal static class StringExtensions
    {
        public static string ValidateText(this string stringToValidate, string validCharacters, int validLength)
        {
            string newStr = "";

            foreach (var character in stringToValidate)
            {
                if (validCharacters.Contains(character))
                {
                    newStr += character.ToString();
                }
            }

            if (newStr.Length > validLength)
            {
                // Remove from index validLength keeps the first validLength characters; a
                // 140-character answer keeps its first 135.
                newStr = newStr.Remove(validLength);
            }

            return newStr;
        }
    }
}
