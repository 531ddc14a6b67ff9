/*
 * Builds a one-time machine fingerprint. The static constructor reads the baseboard, disk drive
 * and BIOS serial numbers through WMI queries and replaces any blank one with "Unknown". It joins
 * them in that fixed order and stores the lowercase hex SHA-256 of the result in MashineNumber.
 * Each reader returns null instead of throwing, so a missing WMI class only becomes the "Unknown"
 * placeholder. The work runs in the type initializer, so the value is fixed for the life of the
 * process, and KeyHash reads it when its own statics initialize.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace Business.Concrete.LicenseOperations.Helpers
{
    public class HardwareInformations
    {
        /// <summary>
        /// Holds a 64-character hex digest. It stays null if anything in the static constructor
        /// throws, because the catch swallows the exception, and the public setter lets other code
        /// overwrite it.
        /// </summary>
        public static string MashineNumber { get; set; }

        static HardwareInformations()
        {
            try
            {
                string motherboardSerialNumber = GetMotherboardSerialNumber();
                string diskDriveSerialNumber = GetDiskDriveSerialNumber();
                string bIOSSerialNumber = GetBIOSSerialNumber();

                if (string.IsNullOrWhiteSpace(motherboardSerialNumber))
                {
                    motherboardSerialNumber = "Unknown";
                }
                if (string.IsNullOrWhiteSpace(diskDriveSerialNumber))
                {
                    diskDriveSerialNumber = "Unknown";
                }
                if (string.IsNullOrWhiteSpace(bIOSSerialNumber))
                {
                    bIOSSerialNumber = "Unknown";
                }

                // The order motherboard, disk, BIOS is part of the fingerprint: changing it
                // changes every hash, and keys signed against the old value would no longer match.
                string homeString = motherboardSerialNumber + diskDriveSerialNumber + bIOSSerialNumber;
                MashineNumber = ComputeSha256Hash(homeString);
            }
            catch (Exception)
            {
            }
        }

        private static string GetMotherboardSerialNumber()
        {
            try
            {
                var mbs = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                foreach (ManagementObject mbo in mbs.Get())
                {
                    // Only the first returned instance is used, and the method returns inside the
                    // loop; an empty result set falls through to null.
                    return mbo["SerialNumber"]?.ToString();
                }
            }
            catch { }

            return null;
        }

        private static string GetDiskDriveSerialNumber()
        {
            try
            {
                var mbs = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                foreach (ManagementObject mbo in mbs.Get())
                {
                    // On a machine with several disks, the WMI enumeration order decides which
                    // drive's serial goes into the fingerprint.
                    return mbo["SerialNumber"]?.ToString();
                }
            }
            catch { }

            return null;
        }

        private static string GetBIOSSerialNumber()
        {
            try
            {
                var mbs = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
                foreach (ManagementObject mbo in mbs.Get())
                {
                    return mbo["SerialNumber"]?.ToString();
                }
            }
            catch { }

            return null;
        }

        private static string ComputeSha256Hash(string rawData)
        {
            using (SHA256 sha256Hash = SHA256.Create())
            {
                byte[] bytes = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(rawData));
                var builder = new StringBuilder();
                foreach (var b in bytes)
                {
                    // "x2" gives two lowercase hex digits per byte, so the 32 hash bytes become a
                    // 64-character string.
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
