/*
 * Reads the remote connection string from an executable's configuration file, whose
 * connectionStrings and appSettings sections are kept protected. Server unprotects both sections
 * through solve(true), reads the entry, then protects them again through solve(false). The finally
 * block repeats solve(false), so both sections are protected again even when reading fails; on an
 * error it logs and returns an empty string.
 */
using System;
using System.Configuration;

namespace lisansDataLayer
{
    public static class Qwer
    {
        public static string Server()
        {
            string connectionString = "";
            try
            {
                solve(true);
                connectionString = ConfigurationManager.ConnectionStrings["uzak"].ConnectionString.ToString();
                solve(false);

                return connectionString;
            }
            catch (Exception e)
            {
                Log.LogSet(e.Message);
                return connectionString;
            }
            finally
            {
                solve(false);
            }
        }
        /// <summary>
        /// With true, both sections are unprotected if connectionStrings is protected; with false,
        /// both are protected with the DPAPI provider if it is not. Only the state of
        /// connectionStrings is checked, and the file is saved either way.
        /// </summary>
        public static void solve(bool v)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration("SD Barkod.exe");
            ConnectionStringsSection section = configuration.GetSection("connectionStrings") as ConnectionStringsSection;
            AppSettingsSection appsection = configuration.GetSection("appSettings") as AppSettingsSection;

            if (v == true)
            {
                if (section.SectionInformation.IsProtected == true)
                {
                    section.SectionInformation.UnprotectSection();
                    appsection.SectionInformation.UnprotectSection();
                }
            }
            else
            {
                if (section.SectionInformation.IsProtected == false)
                {
                    section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    appsection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                }
            }
            configuration.Save();
        }
    }
}
