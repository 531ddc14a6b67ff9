/*
 * Signs and checks licence keys by appending a Base64 HMAC-SHA256 computed over the key, the
 * machine fingerprint and the customer id, joined with '|'. A key therefore validates only on the
 * same machine for the same customer id.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Business.Concrete.LicenseOperations.Helpers
{
    public static class KeyHash
    {
        private static readonly string _secret = "YOUR_LICENSE_HMAC_SECRET";

        /// <summary>
        /// Read once when this class initializes, so later changes to MashineNumber are not seen
        /// here.
        /// </summary>
        private static readonly string _machineSerialNumber = HardwareInformations.MashineNumber;

        public static string HashValue(string licenseKey, int customerId)
        {
            // Lisansı ve müşteri numarasını birleştir
            string combinedData = $"{licenseKey}|{_machineSerialNumber}|{customerId}";

            // HMAC imzasını oluştur
            string signature = CreateHmac(combinedData, _secret);

            // Lisans + imza şeklinde birleştir
            return licenseKey + signature;
        }

        private static string CreateHmac(string data, string secret)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
                return Convert.ToBase64String(hash);
            }
        }

        public static bool ValidateCombinedLicenseKey(string combinedLicense, int customerId)
        {
            // Combine edilmiş string uzunluğu 36 (lisans) + 44 (Base64 imza) = 80 olmalı
            if (combinedLicense.Length != 80)
                return false;

            // The first 36 characters are taken as the key and the remaining 44 as the signature.
            // A null argument throws at the length check.
            string licenseKey = combinedLicense.Substring(0, 36);
            string receivedSignature = combinedLicense.Substring(36);

            // Tekrar imza oluştur
            string combinedDataForSignature = $"{licenseKey}|{_machineSerialNumber}|{customerId}";
            string expectedSignature = CreateHmac(combinedDataForSignature, _secret);

            // İmzayı karşılaştır
            return receivedSignature == expectedSignature;
        }
    }
}
