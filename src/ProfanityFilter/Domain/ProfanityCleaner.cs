/*
 * Censors a message word by word. Clean splits on spaces, tabs and newlines, FindProfanityIndices
 * collects the words that MatchesProfanityWord flags against DefaultProfanity, and CleanWords
 * swaps those words for the replacement. A final check turns the whole message into "***" when its
 * non-whitespace text, taken alone, is a listed entry.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace BridaFen.ProfanityFilter.Domain
{
    public static class ProfanityCleaner
    {
        static readonly Regex MatchWhitespace = new Regex("\\s+");

        /// <summary>
        /// Remove known profanity words from the original text, and substitute them with the replacement.
        /// If the entire sentence is nothing but a profanity word, return only 3 of asterisks.
        /// </summary>
        public static string Clean(string originalText, string replacement="***")
        {
            // Runs of separators produce empty strings, which never match, so "a  b" rejoins as "a
            // b". Tabs and newlines come back as spaces, a carriage return stays attached to its
            // word, and a null text throws.
            char[] whitespace = new [] { ' ', '\t', '\n' };
            string[] originalWords = originalText.Split(whitespace);

            string cleanedText = string.Join(" ", CleanWords(originalWords, replacement));

            // Check if the text without any whitespace is nothing but a profanity word
            var joinedText = MatchWhitespace.Replace(cleanedText, string.Empty);
            // In "a s s" no single word is flagged, but the joined text "ass" is in WholeWordSet,
            // so the result is the literal "***" whatever replacement was passed.
            return DefaultProfanity.WholeWordSet.Contains(joinedText)
                || Array.Exists(DefaultProfanity.PartialWordList, word => string.Equals(word, joinedText, StringComparison.OrdinalIgnoreCase))
                ? "***" : cleanedText;
        }

        static string[] CleanWords(string[] words, string replacement)
        {
            // This is the same array, not a copy: the caller's words are overwritten in place and
            // returned.
            var originalWords = words;
            var profanityIndices = FindProfanityIndices(words);
            var count = profanityIndices.Count;
            for(var i=0; i<count; ++i) {
                originalWords[profanityIndices[i]] = replacement;
            }
            return originalWords;
        }

        static List<int> FindProfanityIndices(string[] words)
        {
            var profanityIndices = new List<int>(words.Length);
            var count = words.Length;
            for (var i=0; i<count; ++i)
            {
                if (MatchesProfanityWord(words[i]))
                {
                    profanityIndices.Add(i);
                }
            }
            return profanityIndices;
        }

        static bool MatchesProfanityWord(string originalText)
        {
            // Precise matches first, then partial matches
            if (DefaultProfanity.WholeWordSet.Contains(originalText))
            {
                return true;
            }

            var count = DefaultProfanity.PartialWordList.Length;
            for (var i = 0; i < count; ++i)
            {
                var word = DefaultProfanity.PartialWordList[i];
                var matchesIt = word.Length <= originalText.Length && originalText.IndexOf(word, StringComparison.OrdinalIgnoreCase) > -1;
                if (matchesIt)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
