/*
 * Reversibly encodes text by XORing each character with one value folded from a key string,
 * writing each result as a three-digit decimal group. The connection-string method decodes the
 * Password entry using the User Id entry as the key, then puts the decoded value back in place.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Foundation.Core.Security
{
    /// <summary>
    /// Classe de provimento dos serviços de criptografia TORRAVO.
    /// </summary>
    public static class CriptografiaTORRAVO
    {
        public static string DescriptografarConnectionString(string connectionString)
        {
            // Both patterns need a trailing semicolon. Without a match, Groups[1].Value is empty,
            // so Descriptografar returns an empty password.
            string connUser = Regex
                                .Match(connectionString, "User Id=([^;]+);")
                                .Groups[1]
                                .Value;

            string connPassword = Regex
                                    .Match(connectionString, "Password=([^;]+);")
                                    .Groups[1]
                                    .Value;

            string decryptedPassword = CriptografiaTORRAVO.Descriptografar(connPassword, connUser);
            string sectionKeyValueFormat = string.Format("Password={0};", decryptedPassword);

            // Replaces every Password=...; entry with the decoded value and leaves the User Id
            // entry as it was.
            return Regex.Replace(connectionString, "Password=([^;]+);", sectionKeyValueFormat);
        }

        public static string Criptografar(string origem, string chave)
        {
            if (string.IsNullOrEmpty(origem))
            {
                return "";
            }

            // Folds the key into one number. For the key "AB", this gives 65 ^ 66 = 3.
            int chaveValor = 0;
            foreach (char valor in chave)
            {
                chaveValor = chaveValor ^ valor;
            }
            StringBuilder destinoTexto = new StringBuilder();
            foreach (char valor in origem)
            {
                // With that key, 'a' (97) ^ 3 = 98 is written as "098". The zero padding keeps
                // each character at exactly three digits, so decoding can split the input by
                // position.
                destinoTexto.Append(string.Format("{0:000}", (chaveValor ^ valor)));
            }
            return destinoTexto.ToString();
        }

        public static string Descriptografar(string origem, string chave)
        {
            if (string.IsNullOrEmpty(origem))
            {
                return "";
            }

            // Input whose length is not a multiple of three cannot be split into whole groups, so
            // it yields an empty string.
            if ((origem.Length % 3) != 0)
            {
                return "";
            }

            int chaveValor = 0;
            foreach (char valor in chave)
            {
                chaveValor = chaveValor ^ valor;
            }
            StringBuilder destinoTexto = new StringBuilder();
            for (int posicao = 0; (posicao + 2) < origem.Length; posicao += 3)
            {
                // Each group is parsed and XORed with the same folded key: "098" gives 98 ^ 3 =
                // 97, which is 'a'.
                destinoTexto.Append((char)(chaveValor ^ Convert.ToInt32(origem.Substring(posicao, 3))));
            }
            return destinoTexto.ToString();
        }
    }
}
