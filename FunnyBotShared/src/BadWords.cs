/*
 * Blocks names and answers that contain listed offensive words, and supplies fallback names for
 * players whose chosen name is rejected. Validate splits text on spaces, lowercases each piece and
 * looks for an exact match in a word list that is built on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FunnyBotShared
{
    public static class BadWords
    {
        static List<string> words;
        /// <summary>
        /// Built once, on the first read; each base entry is stored together with its plural formed
        /// by appending "s".
        /// </summary>
        static List<string> Words
        {
            get
            {
                if (words == null)
                {
                    List<string> init = new List<string>
                    {
                    "nigger",
                    "niger",
                    "nigor",
                    "nigra",
                    "nigre",
                    "nigar",
                    "niggur",
                    "nigga",
                    "niggah",
                    "niggar",
                    "nigguh",
                    "niggress",
                    "nigette",
                    "faggot",
                    "faggit",
                    "niglet"
                    };

                    words = new List<string>();

                    foreach (string word in init)
                    {
                        words.Add(word);
                        words.Add(word + "s");
                    }
                }

                return words;
            }
        }

        /// <summary>
        /// Returns false if any space-separated piece, once lowercased, equals a listed word. It
        /// compares whole pieces, not substrings. Empty input splits into one empty piece and
        /// yields true; null input throws at Split.
        /// </summary>
        public static bool Validate(string value)
        {
            List<string> valueWords = value.Split(' ').ToList();

            valueWords = valueWords.ConvertAll(d => d.ToLower());

            foreach (string valueWord in valueWords)
            {
                if (Words.Contains(valueWord))
                {
                    return false;
                }
            }

            foreach (string valueWord in valueWords)
            {
                if (Words.Contains(valueWord))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// User.SetName picks one of these at random when a requested name fails Validate; the
        /// index is drawn from 0 up to Count - 1.
        /// </summary>
        public static readonly List<string> ReplacedNames = new List<string>
        {
            "MommysBoy",
            "RainbowPrincessXO",
            "FurryLover",
            "xXLordOfDarknessXx",
            "eDgElOrD",
            "GamerGrill",
            "Logang4Life",
            "ColdsteelTheHedgeheg",
            "FunnyMan",
            "JakePauler",
            "Egglord2",
            "DaddyPaul",
            "SORANDOM1275"
        };
    }
}
