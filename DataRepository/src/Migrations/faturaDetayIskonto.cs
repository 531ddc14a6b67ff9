/*
 * Adds what the data layer uses and the earlier migrations lack: the discount column that every
 * invoice line insert writes, and the ortalamaMaliyet procedure that dataAccess.ortalamaMaliyetGet
 * executes. The procedure gives the same weighted average cost as ortalamaMaliyetHesabi, leaving
 * out the stock movements of the invoice being priced.
 */
namespace DataRepository.Migrations
{
    using System.Data.Entity.Migrations;

    public partial class faturaDetayIskonto : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.faturaDetay", "iskonto", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            CreateStoredProcedure(
                "dbo.ortalamaMaliyet",
                p => new
                    {
                        barkod = p.String(maxLength: 25),
                        fiyat = p.Decimal(storeType: "money"),
                        miktar = p.Double(),
                        faturaNo = p.String(maxLength: 25),
                    },
                body:
                    @"DECLARE @stokMaliyet float = ISNULL((SELECT maliyet FROM stok WHERE barkod = @barkod), 0)
                      DECLARE @stokMiktari float = (SELECT COALESCE(SUM(stokGiris) - SUM(stokCikis), 0) FROM stokHaraket WHERE barkod = @barkod AND faturano <> @faturaNo)
                      DECLARE @maliyet float = (@stokMaliyet * @stokMiktari) + (@fiyat * @miktar)
                      IF @maliyet > 0 SET @maliyet = @maliyet / (@stokMiktari + @miktar) ELSE SET @maliyet = @fiyat
                      SELECT @maliyet"
            );
        }

        public override void Down()
        {
            DropStoredProcedure("dbo.ortalamaMaliyet");
            DropColumn("dbo.faturaDetay", "iskonto");
        }
    }
}
