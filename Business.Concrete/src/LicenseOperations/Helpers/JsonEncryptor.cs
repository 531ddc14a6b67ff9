/*
 * Encrypts a JSON string with AES under a key built from a machine key string, writes it to a
 * file, and reverses this on read. The file holds a 16-byte random IV followed by the ciphertext,
 * so the writer and the reader must agree on that 16-byte prefix. Both directions take the same
 * lock, but it only orders calls made through this class within one process.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Business.Concrete.LicenseOperations.Helpers
{
    public static class JsonEncryptor
    {
        private static readonly object fileLock = new object();

        public static void EncryptAndWriteToFile(string machineKey, string filePath, string jsonString)
        {
            byte[] key = DeriveAesKeyFromHash(machineKey);
            // A fresh IV on every write makes the same JSON produce different file bytes each
            // time.
            byte[] iv = GenerateRandomIV();

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                using (ICryptoTransform encryptor = aesAlg.CreateEncryptor())
                {
                    byte[] plainTextBytes = Encoding.UTF8.GetBytes(jsonString);
                    // Aes.Create defaults to CBC with PKCS7 padding, so the ciphertext length is
                    // rounded up to the next multiple of 16 bytes.
                    byte[] cipherTextBytes = encryptor.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length);

                    // IV + CipherText birleştirilip kaydedilir
                    byte[] combined = new byte[iv.Length + cipherTextBytes.Length];
                    Buffer.BlockCopy(iv, 0, combined, 0, iv.Length);
                    Buffer.BlockCopy(cipherTextBytes, 0, combined, iv.Length, cipherTextBytes.Length);
                    lock (fileLock)
                    {
                        File.WriteAllBytes(filePath, combined);
                    }
                }
            }
        }

        public static string ReadFromFileAndDecrypt(string machineKey, string filePath)
        {
            byte[] combined;

            lock (fileLock)
            {
                combined = File.ReadAllBytes(filePath);
            }

            byte[] key = DeriveAesKeyFromHash(machineKey);

            // IV'yi ve ciphertext'i ayır
            byte[] iv = new byte[16];
            // A file shorter than 16 bytes makes this length negative and throws. A wrong key or a
            // damaged file usually fails later, in TransformFinalBlock, with a padding error.
            byte[] cipherText = new byte[combined.Length - iv.Length];

            Buffer.BlockCopy(combined, 0, iv, 0, iv.Length);
            Buffer.BlockCopy(combined, iv.Length, cipherText, 0, cipherText.Length);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = key;
                aesAlg.IV = iv;

                using (ICryptoTransform decryptor = aesAlg.CreateDecryptor())
                {
                    byte[] plainTextBytes = decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length);
                    return Encoding.UTF8.GetString(plainTextBytes);
                }
            }
        }

        private static byte[] DeriveAesKeyFromHash(string machineKey)
        {
            // machineKey UTF-8 byte'lara çevrilir
            byte[] keyBytes = Encoding.UTF8.GetBytes(machineKey);

            // Eğer tam olarak 32 byte değilse zorla 32 byte'a getir
            if (keyBytes.Length < 32)
            {
                // Short keys are padded with zero bytes up to 32. Longer keys are cut to their
                // first 32 bytes by Take, so a 64-character hex fingerprint contributes only its
                // first 32 characters. The 32-byte result selects AES-256.
                Array.Resize(ref keyBytes, 32);
            }

            return keyBytes.Take(32).ToArray(); // Ekstra güvence
        }

        private static byte[] GenerateRandomIV()
        {
            byte[] iv = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(iv);
            }
            return iv;
        }
    }
}
