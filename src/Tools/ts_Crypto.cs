using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Jalbeno.Framework.Tools
{
    /// <summary>
    /// Encrypts text to Base64 and back. Both directions rebuild the same key and IV from algName,
    /// so changing algName, the mode or the padding makes existing encrypted values unreadable.
    /// </summary>
    public static class ts_Crypto 
    {
        // Name of the encryption algorithm
        private static string algName = "RijnDael";

        // Specify the cipher mode
        private static CipherMode cipherMode = CipherMode.CBC;
  
        //defines the pad-mode for encryption & decryption
        //if the data is not an element of the block size, its padded or paddingsize is minimezed, 
        //  pkcs#7 means, if you need one paddingbyte the padding-value is 1, two = padding-value 2 a.s.o
        private static PaddingMode paddingMode = PaddingMode.PKCS7;  

        // Buffer for saving the key, the
        // size of keyBytes defines the length of the encryption key
        // in bytes
        private static byte[] keyBytes;


        /// string to bytearray
        private static byte[] StringToByteArray(string value)
        {
            // UTF-8 keeps every character; ASCII text gives the same bytes as one byte per character.
            return Encoding.UTF8.GetBytes(value);
        }

        /// konvertiert ein bytearray in ein chararray
        private static char[] ByteArrayToCharArray(byte[] array)
        {
            char[] charArray = null;

            if (array == null) return null;

            try
            {
                // Strict UTF-8 decoding throws on invalid bytes instead of substituting them,
                // which triggers the per-byte fallback below.
                return new UTF8Encoding(false, true).GetChars(array);
            }
            catch (DecoderFallbackException)
            {
                // values encrypted with one byte per character are not UTF-8 and are read as such
            }
            
            charArray = new char[array.Length];

            for(int i = 0; i < array.Length; i++)
            {
                // Each byte becomes the character with the same code, 0 to 255.
                charArray[i] = Convert.ToChar(array[i]);
            }

            return charArray;
        }
            
        /// konvertiert ein charArray in ein string
        private static string CharArrayToString(char[] array)
        {
            // The input is never null here, because ToArray always returns an array.
            string textValue = "";
            
            foreach(char c in array)
            {
                textValue += c;
            }
      
            return textValue;
        }


        /// dekodiert einen string
        public static string Decrypt(string encryptedText)
        {
            byte[] decodedValue = null;
            // The ciphertext is read in 4096-byte chunks, so input length is not limited by the
            // buffer size.
            byte[] buffer = new byte[4096];

            int count;

            //Set up the encryption objects
            SymmetricAlgorithm crypto = null;
            MemoryStream msDecryptedValue = null;
            MemoryStream msValueToDecrypt = null;
            CryptoStream csDecryptedValue = null;

            crypto = Init();

            if(crypto == null)
                return null;
      
            // Null stays null and empty stays empty, matching what Encrypt produces for the same
            // inputs.
            if(encryptedText == null) 
                return null;

            if(encryptedText == "")
                return "";
      
            try
            {
                // Text that is not Base64, or that has the wrong key or padding, throws inside
                // this try and ends as null.
                msValueToDecrypt = new MemoryStream(Convert.FromBase64String(encryptedText));
                msDecryptedValue = new MemoryStream();

                csDecryptedValue = new CryptoStream(msValueToDecrypt, crypto.CreateDecryptor(), CryptoStreamMode.Read);
                
                while ((count = csDecryptedValue.Read(buffer, 0, buffer.Length)) > 0)
                {
                    msDecryptedValue.Write(buffer, 0, count);
                }

                decodedValue = msDecryptedValue.ToArray();

                // PKCS7 padding has already been stripped by the decrypting stream.
                return CharArrayToString(ByteArrayToCharArray(decodedValue));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // a failed stream throws again on Close, so it is not closed
                csDecryptedValue = null;
                return null;
            }
            finally
            {
                if(msValueToDecrypt != null) 
                   msValueToDecrypt.Close();
                
                if(msDecryptedValue != null) 
                    msDecryptedValue.Close();
                
                if(csDecryptedValue != null) 
                    csDecryptedValue.Close();

                    // Clear releases the key material held by the algorithm object.
                    crypto.Clear();
            }
        }
  

        /// kodiert einen string
        public static string Encrypt(string text)
        {
            byte[] encodedBytes = null;
            byte[] buffer = new byte[4096];
      
            int count;

            SymmetricAlgorithm crypto = null;
            MemoryStream msValueToEncrypt = null;
            MemoryStream msEncryptedValue = null;
            CryptoStream csEncryptedValue = null;

            crypto = Init();

            if(crypto == null)
                return null;
            
            if(text == null) 
                return null;

            if(text == "")
                return "";

            try
            {
                // UTF-8 bytes. Decrypt tries UTF-8 first, so any character round-trips.
                msValueToEncrypt = new MemoryStream(StringToByteArray(text));
                msEncryptedValue = new MemoryStream();
                csEncryptedValue = new CryptoStream(msEncryptedValue, crypto.CreateEncryptor(), CryptoStreamMode.Write);

                while((count = msValueToEncrypt.Read(buffer, 0, buffer.Length)) > 0)
                {
                    csEncryptedValue.Write(buffer, 0, count);
                }

                // The padded final block is written only here. ToArray before this would miss the
                // last block. PKCS7 always adds 1 to 16 bytes, so 16 input bytes give 32 bytes of
                // ciphertext.
                csEncryptedValue.FlushFinalBlock();
                encodedBytes = msEncryptedValue.ToArray();

                // For example, 5 bytes pad to 16 bytes, which gives 24 Base64 characters.
                return Convert.ToBase64String(encodedBytes);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
            finally
            {
                if(msValueToEncrypt != null)
                    msValueToEncrypt.Close();
               if(msEncryptedValue != null)
                   msEncryptedValue.Close();
               if(csEncryptedValue != null)
                   csEncryptedValue.Close();

                    crypto.Clear();
            }
        }

        private static SymmetricAlgorithm Init()
        {
            SymmetricAlgorithm crypto;
      
            // A new algorithm object is created per call and cleared afterwards, so no instance is
            // shared between calls.
            crypto = SymmetricAlgorithm.Create(algName);

            crypto.Mode = cipherMode;
            crypto.Padding = paddingMode;

            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                // MD5 yields 16 bytes, which is a 128-bit key. keyBytes is rewritten on every
                // call, always with the same value.
                keyBytes = md5.ComputeHash(Encoding.ASCII.GetBytes(algName));
            }

            crypto.Key = keyBytes;
            // The IV reuses the 16 key bytes, which matches the 128-bit block size.
            crypto.IV  = keyBytes;

            return crypto;
        }
    }
}
