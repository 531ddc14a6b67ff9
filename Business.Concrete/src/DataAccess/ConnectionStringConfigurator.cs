/*
 * Manages connection strings from the application config. UpdateAttachDbPath rewrites every entry
 * containing the |DosyaYolu| token to point at a database file in the user's Documents folder and
 * saves the config; the getters read entries by name. The update has to run before anything reads
 * LocalDb, because CollationManager caches its string at type initialization.
 */
using System;
using System.Configuration;
using System.IO;

namespace Business.Concrete.DataAccess
{
    public static class ConnectionStringConfigurator
    {
        public static void UpdateAttachDbPath()
        {
            string belgelerKlasoru = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConnectionStringsSection connectionStrings = config.ConnectionStrings;

            bool updated = false;
            foreach (ConnectionStringSettings connectionString in connectionStrings.ConnectionStrings)
            {
                if (connectionString.ConnectionString.Contains("|DosyaYolu|"))
                {
                    string dynamicFilePath = Path.Combine(belgelerKlasoru, "ZalviVo.mdf");
                    string updatedConnectionString = connectionString.ConnectionString.Replace("|DosyaYolu|", dynamicFilePath);
                    // An entry without the token is left untouched, so a second run finds nothing
                    // to change and skips the save.
                    connectionStrings.ConnectionStrings[connectionString.Name].ConnectionString = updatedConnectionString;
                    updated = true;
                }
            }

            if (updated)
            {
                config.Save(ConfigurationSaveMode.Modified);
                // RefreshSection makes later ConfigurationManager reads load the saved file
                // instead of the cached section.
                ConfigurationManager.RefreshSection("connectionStrings");
            }
        }

        public static string GetConnectionString(string name = "LocalDb")
        {
            // An unknown name makes the indexer return null, and this line then throws
            // NullReferenceException.
            return ConfigurationManager.ConnectionStrings[name].ConnectionString;
        }

        public static string GetDBType()
        {
            if (GetConnectionString("LocalDb").Contains("MSSQLLocalDB"))
                return "LocalDB";
            return "SqlExpress";
        }
    }
}
