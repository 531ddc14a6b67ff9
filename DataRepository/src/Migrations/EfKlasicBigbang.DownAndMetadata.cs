/*
 * Rolls back an Entity Framework 6 schema migration: Down removes foreign keys, then indexes, then
 * tables, then a stored procedure. The IMigrationMetadata members give the migrator this
 * migration's id and its stored target model.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace DataRepository.Migrations
{
    public sealed partial class EfKlasicBigbang : DbMigration, IMigrationMetadata
    {
        public override void Down()
        {
            // Foreign keys go first because SQL Server refuses to drop a table that a constraint
            // still references.
            DropForeignKey("dbo.Orders", "StatusId", "dbo.OrderStatus");
            DropForeignKey("dbo.OrderProducts", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.Okcs", "OkcProtokolTypeId", "dbo.OkcProtokolTypes");
            DropForeignKey("dbo.kullanici", "yetki_id", "dbo.yetkiler");
            // These indexes cover the foreign key columns; the cari telefon index has no matching
            // foreign key here.
            DropIndex("dbo.Orders", new[] { "StatusId" });
            DropIndex("dbo.OrderProducts", new[] { "OrderId" });
            DropIndex("dbo.Okcs", new[] { "OkcProtokolTypeId" });
            DropIndex("dbo.kullanici", new[] { "yetki_id" });
            DropIndex("dbo.cari", new[] { "telefon" });
            // With the four foreign keys gone, OrderStatus, OkcProtokolTypes and yetkiler can be
            // dropped before or after the tables that referenced them.
            DropTable("dbo.vardiya");
            DropTable("dbo.stokHaraket");
            DropTable("dbo.stokGrup");
            DropTable("dbo.stok");
            DropTable("dbo.sayimDetay");
            DropTable("dbo.sayimBaslik");
            DropTable("dbo.PrintDesing");
            DropTable("dbo.pluTablosu");
            DropTable("dbo.OrderStatus");
            DropTable("dbo.Orders");
            DropTable("dbo.OrderProducts");
            DropTable("dbo.OkcTaxSections");
            DropTable("dbo.Okcs");
            DropTable("dbo.OkcProtokolTypes");
            DropTable("dbo.menu");
            DropTable("dbo.kullaniciDenetimi");
            DropTable("dbo.yetkiler");
            DropTable("dbo.kullanici");
            DropTable("dbo.kasaHaraket");
            DropTable("dbo.fiyatDegisiklikleri");
            DropTable("dbo.faturaDetay");
            DropTable("dbo.fatura");
            DropTable("dbo.cariGrup");
            DropTable("dbo.cari");
            DropTable("dbo.bilgisayar");
            DropTable("dbo.beklemeDetay");
            DropTable("dbo.bekleme");
            DropTable("dbo.banka");
            DropStoredProcedure("cariExtre");
        }
        
        string IMigrationMetadata.Id
        {
            // The migrator matches this id against the migration history table to decide whether
            // this migration counts as applied.
            get { return "202607111313273_EfKlasicBigbang"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // Reads the stored model snapshot from the resource paired with this class.
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Resources are looked up by this class's type.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(EfKlasicBigbang));
    }
}
