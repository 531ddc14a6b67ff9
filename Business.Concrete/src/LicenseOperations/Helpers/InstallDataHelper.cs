/*
 * Keeps an install date in a text file under the common application data folder and derives the
 * demo-period checks from it. WriteInstallDate must have run before the checks mean anything; with
 * no readable file, both checks report failure.
 */
using System;
using System.IO;

namespace Business.Concrete.LicenseOperations.Helpers
{

    public static class InstallDataHelper
    {
        private static readonly string FolderPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "ObleNo"
        );
        private static readonly string FilePath = Path.Combine(FolderPath, "install.info");

        // Kurulumu sadece ilk çalıştırmada bir kez yaz
        public static void WriteInstallDate()
        {
            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }

            // Writing only when the file is absent keeps the first date, so later runs never move
            // the demo start forward.
            if (!File.Exists(FilePath))
            {
                File.WriteAllText(FilePath, DateTime.Now.ToString("yyyy-MM-dd"));
            }

        }

        // Kurulum tarihi okunur (DateTime? döner)
        public static DateTime? ReadInstallDate()
        {
            // A missing or unparseable file gives null; the text is parsed with the current
            // culture.
            if (File.Exists(FilePath) && DateTime.TryParse(File.ReadAllText(FilePath), out DateTime installDate))
                return installDate;
            return null;
        }

        public static bool IsDemoExpired(int demoDays = 30)
        {
            var installDate = ReadInstallDate();
            if (installDate == null)
                return true; // Hiç kurulum tarihi yoksa, demo geçerli değil sayılır

            // The stored value has no time part, so with the default 30 days the demo ends once
            // the clock passes midnight of the install day plus 30 days.
            return DateTime.Now > installDate.Value.AddDays(demoDays);
        }

        public static bool IsSystemDateValid(int maxDays = 15)
        {
            var installDate = ReadInstallDate();

            if (installDate == null)
                return false;

            DateTime currentNow = DateTime.Now;

            // A current time earlier than the stored date is treated as a clock that was set back,
            // and the check fails.
            if (currentNow < installDate.Value)
                return false; // Sistem tarihi geriye alınmış

            var diff = (currentNow - installDate.Value).TotalDays;
            if (diff > maxDays)
                return false; // Süre aşılmış

            return true;
        }
    }

}
