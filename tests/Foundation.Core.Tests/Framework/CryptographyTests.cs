/*
 * Checks three secret helpers. CryptographyHelper must round-trip text with a 256-bit block
 * cipher. CriptografiaTORRAVO must round-trip text with a key and decrypt the password inside a
 * connection string. DpapiSecretStore must keep secrets in a file. Each DpapiSecretStore test uses
 * its own temp directory and deletes it in finally.
 */
using System;
using System.IO;
using Foundation.Core.Security;
using Xunit;

namespace Foundation.Core.Tests.Framework
{
    public class CryptographyTests
    {
        [Fact]
        public void CryptographyHelperRoundTripsWithRijndael256()
        {
            var encrypted = CryptographyHelper.Encrypt("segredo");
            Assert.Equal(32, Convert.FromBase64String(encrypted).Length); // one 256-bit block
            // A 32-character input yields 64 bytes, two blocks, instead of one.
            Assert.Equal(64, Convert.FromBase64String(CryptographyHelper.Encrypt(new string('x', 32))).Length);
            Assert.Equal("segredo", CryptographyHelper.Decrypt(encrypted));
            // Empty input on either side throws ArgumentNullException instead of returning an
            // empty string.
            Assert.Throws<ArgumentNullException>(() => CryptographyHelper.Encrypt(""));
            Assert.Throws<ArgumentNullException>(() => CryptographyHelper.Decrypt(""));
        }

        [Fact]
        public void CriptografiaTorravoRoundTripsAndDecryptsConnectionStringPasswords()
        {
            var cipher = CriptografiaTORRAVO.Criptografar("s3nha", "admin");
            // The cipher text for this five-character password is 15 characters long.
            Assert.Equal(15, cipher.Length);
            Assert.Equal("s3nha", CriptografiaTORRAVO.Descriptografar(cipher, "admin"));
            // Cipher text with an extra character decrypts to an empty string instead of throwing.
            Assert.Equal("", CriptografiaTORRAVO.Descriptografar(cipher + "1", "admin"));
            // Only the Password value is replaced, and the rest of the string stays the same. The
            // User Id in the string is the same key that produced the cipher.
            Assert.Equal("Server=db;User Id=admin;Password=s3nha;",
                CriptografiaTORRAVO.DescriptografarConnectionString("Server=db;User Id=admin;Password=" + cipher + ";"));
        }

        [Fact]
        public void DpapiSecretStoreSetsGetsAndRemovesSecrets()
        {
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                var store = new DpapiSecretStore(directory);
                store.SetSecret("ApiKey", "k1");
                // A second store on the same directory reads the saved file. Lookup ignores case
                // and surrounding spaces, so " apikey " finds ApiKey.
                Assert.Equal("k1", new DpapiSecretStore(directory).GetSecret(" apikey "));
                Assert.Equal(new[] { "ApiKey" }, store.GetSecretKeys());
                if (!OperatingSystem.IsWindows())
                {
                    Assert.Contains("\"ApiKey\":\"k1\"", File.ReadAllText(store.SecretsFilePath)); // no DPAPI: stored as it is
                }
                Assert.True(store.RemoveSecret("ApiKey"));
                Assert.Null(store.GetSecret("ApiKey"));
                // Removing a key that is no longer there returns false.
                Assert.False(store.RemoveSecret("ApiKey"));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void DpapiSecretStoreKeepsAnUnreadableStoreWhenSaving()
        {
            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                var store = new DpapiSecretStore(directory);
                // The secrets file is overwritten with text that cannot be parsed. SetSecret still
                // works, and the old content is kept in a separate file ending in .unreadable.
                File.WriteAllText(store.SecretsFilePath, "not a secrets file");
                store.SetSecret("Token", "t1");
                Assert.Equal("t1", store.GetSecret("Token"));
                Assert.Equal("not a secrets file", File.ReadAllText(Assert.Single(Directory.GetFiles(directory, "*.unreadable"))));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
