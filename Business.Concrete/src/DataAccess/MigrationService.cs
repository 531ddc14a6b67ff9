/*
 * Brings the LocalDb database up to date at start: DbMigrator creates it when it is missing,
 * applies the pending migrations and runs the seed; then the collation is set to Turkish_CI_AS.
 * It runs on a worker thread, so a failure is written to the log instead of being thrown.
 */
using Core.Log;
using DataRepository.Migrations;
using System;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;

namespace Business.Concrete.DataAccess
{
    public static class MigrationService
    {
        public static void ApplyMigration()
        {
            try
            {
                new DbMigrator(new Configuration()).Update();
                // ALTER DATABASE ... COLLATE needs the database to itself.
                SqlConnection.ClearAllPools();
                CollationManager.EnsureCollation();
            }
            catch (Exception ex)
            {
                Log.Write($"[MigrationService][ApplyMigration][EX]={ex}");
            }
        }
    }
}
