/*
 * Saves the signed-in customer to Owner.json in a GalleVo_AppOwner folder under the user's local
 * application data folder, and reads it back. Reading and writing both go through JsonEncryptor,
 * with the machine number as the first argument. Control is the guarded read: it returns null when
 * the folder or file is missing, and LoadOwner returns null after logging any read or parse
 * failure, so callers only ever get a customer or null. CheckLicenseStep builds the same path on
 * its own, so the two must change together.
 */
using Business.Concrete.LicenseOperations.Helpers;
using Core.Log;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.IO;
using System.Text.Json;

namespace Business.Concrete.LicenseOperation.JsonAppData
{
    public class AppConfigManager
    {
        private readonly string appFolderPath;
        private readonly string configFilePath;
        private Business.Concrete.LicenseOperations.JsonAppData.FileEncryptor fileEncryptor;

        public AppConfigManager()
        {
            // This per-user folder is also where CheckLog writes, so the folder name must stay the
            // same across these classes.
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            appFolderPath = Path.Combine(localAppData, "GalleVo_AppOwner");
            configFilePath = Path.Combine(appFolderPath, "Owner.json");

            fileEncryptor = new Business.Concrete.LicenseOperations.JsonAppData.FileEncryptor("MySecretPassword123");
        }
        public CustomerAppDto Control()
        {
            if (!Directory.Exists(appFolderPath)) { return null; }
            if (!File.Exists(configFilePath)) { return null; }
            return LoadOwner();
        }
        private CustomerAppDto LoadOwner()
        {
            try
            {
                var json = JsonEncryptor.ReadFromFileAndDecrypt(HardwareInformations.MashineNumber, configFilePath);
                // This file is read and written with System.Text.Json here, but
                // CustomerInfoInFileStep reads it with Newtonsoft, so property names must
                // round-trip through both serializers.
                return JsonSerializer.Deserialize<CustomerAppDto>(json);
            }
            catch (Exception ex)
            {
                Log.Write($"[AppConfigManager][LoadOwner][EX]={ex.ToString()} [EX_Message]={ex.Message}");
                return null;
            }
        }
        public void SaveOwner(CustomerAppDto customer)
        {
            try
            {
                if (!Directory.Exists(appFolderPath))
                {
                    // Once this folder is created, CheckLog can start writing, because it only
                    // appends when the folder already exists.
                    Directory.CreateDirectory(appFolderPath);
                }
                var options = new JsonSerializerOptions { WriteIndented = true };
                var json = JsonSerializer.Serialize(customer, options);
                JsonEncryptor.EncryptAndWriteToFile(HardwareInformations.MashineNumber, configFilePath, json);
            }
            catch (Exception ex)
            {
                Log.Write($"[AppConfigManager][SaveOwner][EX]={ex.ToString()} [EX_Message]={ex.Message}");
            }
        }
        /// <summary>
        /// Returns true only when the file existed and was deleted, and false when it was absent or
        /// deletion threw. The folder itself stays in place.
        /// </summary>
        public bool DeleteOwner()
        {
            try
            {
                if (File.Exists(configFilePath))
                {
                    File.Delete(configFilePath);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception) { return false; }
        }
    }
}
