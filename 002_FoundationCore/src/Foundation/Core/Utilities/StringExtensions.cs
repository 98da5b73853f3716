namespace Foundation.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    public static class StringExtensions
    {
        /// <summary>
        ///     Recebe uma string camel case e retorna um array de strings, onde cada string é uma das palavras que a compõem.
        /// </summary>
        /// <param name="source">String camel case.</param>
        /// <returns></returns>
        public static string[] SplitByUpperCaseLetters(this string source)
        {
            // Matches only ASCII A to Z, each followed by lowercase a to z. A leading lowercase
            // run, digits and accented letters are dropped. "CustomerID" gives "Customer", "I",
            // "D".
            MatchCollection mc = Regex.Matches(source, "[A-Z]{1}[a-z]*");

            var returnList = new List<string>();

            foreach (Match m in mc)
            {
                returnList.Add(m.Value);
            }

            return returnList.ToArray();
        }

        public static string ToCamelCase(this string source)
        {
            // Only the first character is lowered, so "OrderID" becomes "orderID". An empty string
            // throws InvalidOperationException from First.
            var firstLetter = source.First().ToString().ToLower();
            var restOfWord = source.Substring(1);
            return firstLetter + restOfWord;
        }

        public static bool IsUpper(this string source)
        {
            // Returns true for an empty string, and for any string without lowercase letters, such
            // as "ID2".
            for (var i = 0; i < source.Length; i++)
            {
                if (Char.IsLower(source[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
