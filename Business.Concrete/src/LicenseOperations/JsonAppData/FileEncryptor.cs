/*
 * Encrypts and decrypts whole text files with AES and stores the ciphertext as Base64 text. The
 * key and IV are derived from a password and a fixed salt with PBKDF2. EncryptFile and DecryptFile
 * read the input, pass it through EncryptString or DecryptString, write the result and print a
 * console line. They log any failure instead of rethrowing it, so a caller cannot tell success
 * from failure.
 */
using Core.Log;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Business.Concrete.LicenseOperations.JsonAppData
{
    public class FileEncryptor
    {
        /// <summary>
        /// All instances share this salt, and every derived key depends on it; changing it stops
        /// existing files from decrypting.
        /// </summary>
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        private readonly string _password;

        public FileEncryptor(string password = "MySecretPassword123")
        {
            _password = password;
        }

        public void EncryptFile(string inputFile, string outputFile)
        {
            try
            {
                string json = File.ReadAllText(inputFile);
                var encrypted = EncryptString(json);
                File.WriteAllText(outputFile, encrypted);
                Console.WriteLine("✓ Dosya şifrelendi: " + outputFile);
            }
            catch (Exception ex)
            {
                Log.Write($"[FileEncryptor][EncryptFile][EX]={ex.ToString()} [EX_Message]={ex.Message}");
            }
        }

        // DOSYADAN OKU VE ŞİFREYİ ÇÖZ
        public void DecryptFile(string inputFile, string outputFile)
        {
            try
            {
                string encrypted = File.ReadAllText(inputFile);
                var decrypted = DecryptString(encrypted);
                File.WriteAllText(outputFile, decrypted);
                Console.WriteLine("✓ Dosya çözüldü: " + outputFile);
            }
            catch (Exception ex)
            {
                Log.Write($"[FileEncryptor][DecryptFile][EX]={ex.ToString()} [EX_Message]={ex.Message}");
            }
        }

        // ŞİFRELEME FONKSİYONU
        private string EncryptString(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                // This constructor runs 1000 iterations with its default HMAC-SHA1. The first 32
                // derived bytes become the AES-256 key and the next 16 the IV, so the order of
                // these calls must match DecryptString exactly.
                var key = new Rfc2898DeriveBytes(_password, Salt, 1000);
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);

                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    using (var sw = new StreamWriter(cs))
                    {
                        sw.Write(plainText);
                    }
                    // The writer and CryptoStream are disposed by this point, which writes the
                    // final padded block; reading the array any earlier would give truncated
                    // ciphertext.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        // ŞİFRE ÇÖZME FONKSİYONU
        private string DecryptString(string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                var key = new Rfc2898DeriveBytes(_password, Salt, 1000);
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);

                // Invalid Base64 throws FormatException, and a wrong password or altered data can
                // throw CryptographicException during ReadToEnd. Neither is caught here;
                // DecryptFile logs them.
                using (var ms = new MemoryStream(Convert.FromBase64String(cipherText)))
                using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
