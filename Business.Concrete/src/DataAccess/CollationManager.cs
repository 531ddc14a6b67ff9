/*
 * Makes the LocalDb database use Turkish_CI_AS. It opens a connection, reads the current database
 * collation and issues ALTER DATABASE only when the names differ, ignoring case. The connection
 * string is read once, when the class initializes.
 */
using System;
using System.Data.SqlClient;

namespace Business.Concrete.DataAccess
{

    public static class CollationManager
    {
        private const string DesiredCollation = "Turkish_CI_AS";
        private static string connectionString = ConnectionStringConfigurator.GetConnectionString("LocalDb");

        public static void EnsureCollation()
        {
            SqlConnection connection = null;
            try
            {
                connection = new SqlConnection(connectionString);
                connection.Open();

                string currentCollation = GetCurrentCollation(connection);

                if (!string.Equals(currentCollation, DesiredCollation, StringComparison.OrdinalIgnoreCase))
                {
                    ApplyCollation(connection);
                }
            }
            finally
            {
                connection?.Dispose();
            }
        }

        private static string GetCurrentCollation(SqlConnection connection)
        {
            using (var command = new SqlCommand("SELECT DATABASEPROPERTYEX(DB_NAME(), 'Collation')", connection))
            {
                // A missing row gives null and a NULL value gives DBNull, which prints as empty.
                // Either way the result becomes an empty string, the comparison differs, and the
                // ALTER runs.
                return command.ExecuteScalar()?.ToString() ?? string.Empty;
            }
        }

        private static void ApplyCollation(SqlConnection connection)
        {
            // Closing brackets in the database name are doubled so the bracketed identifier cannot
            // end early.
            string sql = $"ALTER DATABASE [{connection.Database.Replace("]", "]]")}] COLLATE {DesiredCollation}";

            using (var command = new SqlCommand(sql, connection))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
