using Business.Concrete.DataAccess;
using System.Data.SqlClient;
using Xunit;

namespace ObleNo.Tests
{
    /// <summary>
    /// The database as the program's start prepares it (StartingForm_Load): the connection string
    /// pointed at the documents folder, then the migrations. The tests' HOME is a fresh folder, so
    /// the first ApplyMigration creates the database.
    /// </summary>
    public class ProgramDatabase
    {
        public bool Created { get; }

        public ProgramDatabase()
        {
            ConnectionStringConfigurator.UpdateAttachDbPath();
            Created = !System.IO.File.Exists(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "ZalviVo.mdf"));
            MigrationService.ApplyMigration();
        }

        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            using (var c = new SqlConnection(ConnectionStringConfigurator.GetConnectionString()))
            using (var cmd = new SqlCommand(sql, c))
            {
                cmd.Parameters.AddRange(parameters);
                c.Open();
                return cmd.ExecuteScalar();
            }
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramDatabase> { }
}
