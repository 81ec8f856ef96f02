/*
 * Tests ts_Crypto: texts with non-ASCII characters, empty and null round-trip, fixed ciphertexts
 * guard the key and encoding, and invalid input gives null.
 */
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class CryptoTests
    {
        [Theory]
        [InlineData("Geheimes Passwort äöü")]
        [InlineData("Preis 5 € – Ω")]
        [InlineData("")]
        [InlineData(null)]
        public void EncryptThenDecrypt_GivesTextBack(string text)
        {
            var encrypted = ts_Crypto.Encrypt(text);

            // Empty and null are only checked to come back unchanged, not to differ from their
            // encrypted form.
            if (!string.IsNullOrEmpty(text))
                Assert.NotEqual(text, encrypted);
            Assert.Equal(text, ts_Crypto.Decrypt(encrypted));
        }

        [Fact]
        public void Encrypt_KeepsKeySoStoredTextsStillDecrypt()
        {
            // A fixed expected ciphertext fails if the key or algorithm changes, which would leave
            // stored texts unreadable.
            Assert.Equal("+HOtoWwCjkJKWVt7m+WkNP==", ts_Crypto.Encrypt("Passwort"));
            // stored with one byte per character
            Assert.Equal("Passwort äöü", ts_Crypto.Decrypt("6Wsbrg5GLA7b+aV5yAUwkk=="));
        }

        /// <summary>
        /// Both text that is not Base64 and Base64 that does not decrypt give null instead of an
        /// exception.
        /// </summary>
        [Theory]
        [InlineData("kein Base64!")]
        [InlineData("AAAAAAAAAAAAAAAAAAAAAA==")]
        public void Decrypt_InvalidTextGivesNull(string text)
        {
            Assert.Null(ts_Crypto.Decrypt(text));
        }
    }
}
