namespace DataRepository.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public partial class cariTaxColumns : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(cariTaxColumns));

        string IMigrationMetadata.Id
        {
            get { return "202607211452523_cariTaxColumns"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
