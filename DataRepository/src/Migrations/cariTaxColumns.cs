/*
 * Adds TaxNumber and TaxOffice columns to dbo.cari, backfills existing rows with empty strings,
 * and removes both columns on rollback.
 */
namespace DataRepository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class cariTaxColumns : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.cari", "TaxNumber", c => c.String(maxLength: 11));
            AddColumn("dbo.cari", "TaxOffice", c => c.String());

            // The new columns are nullable, so existing rows start as NULL; these updates must run
            // after AddColumn, and rows inserted later can still store NULL.
            Sql("UPDATE dbo.cari SET TaxNumber = '' WHERE TaxNumber IS NULL");
            Sql("UPDATE dbo.cari SET TaxOffice = '' WHERE TaxOffice IS NULL");
        }

        public override void Down()
        {
            DropColumn("dbo.cari", "TaxOffice");
            DropColumn("dbo.cari", "TaxNumber");
        }
    }
}
