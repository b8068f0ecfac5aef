/*
 * Scores how close a heard word is to a participant name. It returns the classic edit distance
 * only when both strings share their first three letters ignoring case, and a fixed 1000
 * otherwise, which callers treat as no match.
 */
using System;
using System.Linq;

namespace SplitTheBill.Infrastructure.Speech
{
    public static class LevenshteinAlgorithm
    {
        public static int LevenshteinDistanceExtended(this string string1, string string2)
        {
            // Shorter strings compare whole: "al" against "alex" compares "al" with "ale" and
            // gives 1000.
            var words1FirstLetters = (new string(string1.Take(3).ToArray())).ToLower();
            var words2FirstLetters = (new string(string2.Take(3).ToArray())).ToLower();
            if (words1FirstLetters == words2FirstLetters)
            {
                return LevenshteinDistance(string1, string2);
            }

            return 1000;
        }

        private static int LevenshteinDistance(string string1, string string2)
        {
            // Cell [i, j] holds the edits needed to turn the first i characters into the first j.
            // The first row and column count pure inserts or deletes.
            var costs = new int[string1.Length + 1, string2.Length + 1];
            for(var i = 0; i <= string1.Length; i++)
            {
                costs[i, 0] = i;
            }

            for(var j = 0; j <= string2.Length; j++)
            {
                costs[0, j] = j;
            }

            for(var i = 1; i <= string1.Length; i++)
            {
                for(var j = 1; j <= string2.Length; j++)
                {
                    // The comparison is case-sensitive, so "bob" against "Bob" scores 1.
                    var cost = (string1[i - 1] == string2[j - 1]) ? 0 : 1;
                    costs[i, j] = Math.Min(Math.Min(costs[i - 1, j] + 1, costs[i, j - 1] + 1), costs[i - 1, j - 1] + cost);
                }
            }

            return costs[string1.Length, string2.Length];
        }
    }
}
