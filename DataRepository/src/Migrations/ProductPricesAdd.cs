/*
 * Adds the schema for named price lists. Up creates a list table and a per-product price table
 * tied to it, and Down removes both in reverse order.
 */
namespace DataRepository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductPricesAdd : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.PriceDefinitions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Each row holds one product's price, kept to two decimals, and its barcode within one
            // list. Cascade delete removes a list's prices along with the list, and ProductId gets
            // no foreign key here.
            CreateTable(
                "dbo.ProductPrices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PriceDefinitionId = c.Int(nullable: false),
                        ProductId = c.Int(nullable: false),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Barcode = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PriceDefinitions", t => t.PriceDefinitionId, cascadeDelete: true)
                .Index(t => t.PriceDefinitionId);
            
        }
        
        public override void Down()
        {
            // The key and index go first and the child table before the parent, since the parent
            // cannot be dropped while it is still referenced.
            DropForeignKey("dbo.ProductPrices", "PriceDefinitionId", "dbo.PriceDefinitions");
            DropIndex("dbo.ProductPrices", new[] { "PriceDefinitionId" });
            DropTable("dbo.ProductPrices");
            DropTable("dbo.PriceDefinitions");
        }
    }
}
