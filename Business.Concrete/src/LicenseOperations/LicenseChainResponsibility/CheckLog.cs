/*
 * Appends timestamped lines to CheckLog.txt beside the owner file, but only when the
 * GalleVo_AppOwner folder already exists. It never creates that folder, and it drops every write
 * error, so logging cannot break a license check.
 */
using Core.Utilities.Result;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.IO;

namespace Business.Concrete.LicenseOperations.LicenseChainResponsibility
{
    public static class CheckLog
    {
        private static string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        private static string appFolderPath = Path.Combine(localAppData, "GalleVo_AppOwner");
        private static string configFilePath = Path.Combine(appFolderPath, "CheckLog.txt");

        public static void Write(string message)
        {
            var dir = Directory.Exists(appFolderPath);
            if (dir == false)
            {
                return;
            }
            try
            {
                // DateTime.Now gives local time, formatted with the current culture's default
                // pattern.
                File.AppendAllText(configFilePath,
                $"{DateTime.Now}: {message}{Environment.NewLine}");
            }
            catch (Exception) { }

        }
    }
}
