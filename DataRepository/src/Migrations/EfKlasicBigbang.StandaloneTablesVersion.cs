/*
 * Builds the starting schema of sixteen standalone tables, each keyed by an identity integer that
 * the database assigns on insert. No foreign keys, indexes, unique constraints or default values
 * are created, so columns such as CariId, ProductId, CatId and UserId are plain integers whose
 * links are kept only by application code. Down is the exact inverse and drops every table in
 * reverse creation order. Each anonymous-type property name inside a CreateTable lambda becomes
 * the column name, and PrimaryKey names which of those columns is the key.
 */
namespace DataRepository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class EfKlasicBigbang : DbMigration
    {
        /// <summary>
        /// In each column definition, nullable: false without a default means every insert must
        /// supply the value. A String with no maxLength becomes nvarchar(max), and a Decimal with
        /// precision 18 and scale 2 keeps exactly two fractional digits, so 12.345 cannot be stored
        /// as written.
        /// </summary>
        public override void Up()
        {
            // Code and Name are capped at 25 characters, and longer values are rejected on save.
            // The three Amount columns are double (float), while OpeningBalance and MaxRiskLimit
            // are decimal(18,2), so code that mixes them crosses between binary floating point and
            // fixed decimal.
            CreateTable(
                "dbo.cari",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(maxLength: 25),
                        Name = c.String(maxLength: 25),
                        Email = c.String(maxLength: 150),
                        CurrentAmount = c.Double(nullable: false),
                        OpeningAmount = c.Double(nullable: false),
                        OtherAmount = c.Double(nullable: false),
                        OpeningBalance = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MaxRiskLimit = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id);
            
            // CariId is required but has no foreign key, so deleting a cari row leaves its history
            // rows in place. TransactionType, Direction and PriceType are unlimited text with no
            // allowed-value check, and Amount is a double while Result is decimal(18,2).
            CreateTable(
                "dbo.cariAccontHistories",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CariId = c.Int(nullable: false),
                        RefNo = c.String(maxLength: 25),
                        TransactionType = c.String(),
                        Direction = c.String(),
                        Amount = c.Double(nullable: false),
                        PriceType = c.String(),
                        TransactionDate = c.DateTime(nullable: false),
                        RecordDate = c.DateTime(nullable: false),
                        Description = c.String(maxLength: 250),
                        ProductNames = c.String(maxLength: 250),
                        IsDeleted = c.Boolean(nullable: false),
                        Result = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id);
            
            // MainCatId is required on every row, yet nothing checks that it matches an existing
            // CatId. CatCode and CatOrder are required integers, and no uniqueness rule applies to
            // either of them.
            CreateTable(
                "dbo.categories",
                c => new
                    {
                        CatId = c.Int(nullable: false, identity: true),
                        MainCatId = c.Int(nullable: false),
                        Name = c.String(maxLength: 70),
                        Type = c.String(),
                        CatCode = c.Int(nullable: false),
                        CatOrder = c.Int(nullable: false),
                        Description = c.String(maxLength: 150),
                    })
                .PrimaryKey(t => t.CatId);
            
            // All text columns are optional and length-limited, and CompanyKey has no unique
            // constraint, so duplicate keys can be stored.
            CreateTable(
                "dbo.company",
                c => new
                    {
                        CompanyId = c.Int(nullable: false, identity: true),
                        CompanyKey = c.String(maxLength: 25),
                        CompanyName = c.String(maxLength: 25),
                        Address = c.String(maxLength: 250),
                        Email = c.String(maxLength: 250),
                        PhoneNumber = c.String(maxLength: 25),
                    })
                .PrimaryKey(t => t.CompanyId);
            
            // StartDate and EndDate use the date store type, which drops the time of day, so 14:30
            // on a given day is saved as that date only. EndDate and IsActive are nullable, so
            // IsActive has three states: null, true and false.
            CreateTable(
                "dbo.employees",
                c => new
                    {
                        EmployeeId = c.Int(nullable: false, identity: true),
                        EmployeeKey = c.String(maxLength: 25),
                        FullName = c.String(maxLength: 25),
                        DepartmenKey = c.String(maxLength: 250),
                        Email = c.String(maxLength: 250),
                        StartDate = c.DateTime(nullable: false, storeType: "date"),
                        EndDate = c.DateTime(storeType: "date"),
                        IsActive = c.Boolean(),
                    })
                .PrimaryKey(t => t.EmployeeId);
            
            // Level is a required integer with no range check, and UserId is text of up to 100
            // characters, unlike the integer UserId in dbo.permissions.
            CreateTable(
                "dbo.Logs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Message = c.String(),
                        Level = c.Int(nullable: false),
                        CreatedAt = c.DateTime(nullable: false),
                        UserId = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.Id);
            
            // Only a name column hangs off the identity key here, and the name is optional.
            CreateTable(
                "dbo.offices",
                c => new
                    {
                        OfficeId = c.Int(nullable: false, identity: true),
                        OfficeName = c.String(maxLength: 70),
                    })
                .PrimaryKey(t => t.OfficeId);
            
            // SecurityQuestionId is a required integer with no table to check it against.
            // AssignedPermits is unlimited text, and the date and IsActive columns behave as in
            // dbo.employees.
            CreateTable(
                "dbo.owners",
                c => new
                    {
                        OwnerId = c.Int(nullable: false, identity: true),
                        FirstName = c.String(maxLength: 70),
                        LastName = c.String(maxLength: 70),
                        UserName = c.String(maxLength: 50),
                        Password = c.String(maxLength: 250),
                        SecurityAnswer = c.String(maxLength: 150),
                        SecurityQuestionId = c.Int(nullable: false),
                        Email = c.String(maxLength: 150),
                        MobilPhone = c.String(maxLength: 50),
                        PhoneNumber = c.String(maxLength: 50),
                        StartDate = c.DateTime(nullable: false, storeType: "date"),
                        EndDate = c.DateTime(storeType: "date"),
                        IsActive = c.Boolean(),
                        AssignedPermits = c.String(),
                    })
                .PrimaryKey(t => t.OwnerId);
            
            // Each of the five Can flags is a nullable bit, so a null flag is distinct from false
            // and readers must decide how to treat it. No unique index covers UserId and PagesName
            // together, so one user can hold several rows for the same page.
            CreateTable(
                "dbo.permissions",
                c => new
                    {
                        PermissionId = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        PagesName = c.String(maxLength: 100),
                        CanRead = c.Boolean(),
                        CanWrite = c.Boolean(),
                        CanEdit = c.Boolean(),
                        CanDelete = c.Boolean(),
                        CanSee = c.Boolean(),
                    })
                .PrimaryKey(t => t.PermissionId);
            
            // CatId is a required integer with no link to dbo.categories. VatRate accepts whole
            // numbers only, and both prices keep two decimals. Stock is a double. CreatedDate and
            // ModifiedDate are both required, so even a new row must carry a ModifiedDate.
            CreateTable(
                "dbo.products",
                c => new
                    {
                        ProductId = c.Int(nullable: false, identity: true),
                        ProductCode = c.String(maxLength: 25),
                        ProductName = c.String(maxLength: 70),
                        CatId = c.Int(nullable: false),
                        VatRate = c.Int(nullable: false),
                        BuyingPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        SellingPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Stock = c.Double(nullable: false),
                        Tag = c.String(maxLength: 150),
                        Description = c.String(maxLength: 250),
                        CreatedDate = c.DateTime(nullable: false),
                        ModifiedDate = c.DateTime(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ProductId);
            
            // Quantity, UnitPrice and TotalPrice are stored separately, so nothing keeps
            // TotalPrice equal to their product; for example, 1.5 × 3.33 = 4.995 has three
            // decimals and is stored as a two-decimal value. ProductId and CariId are required
            // plain integers, and TransactionType, DocumentType and Direction are free text.
            CreateTable(
                "dbo.transactionStocks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ProductId = c.Int(nullable: false),
                        CariId = c.Int(nullable: false),
                        TransactionRef = c.String(maxLength: 25),
                        BatchId = c.String(maxLength: 25),
                        Warehouse = c.String(maxLength: 70),
                        BillOfLandingNo = c.String(maxLength: 25),
                        VehiclePlate = c.String(maxLength: 25),
                        TransactionType = c.String(),
                        DocumentType = c.String(),
                        Direction = c.String(),
                        Quantity = c.Decimal(nullable: false, precision: 18, scale: 2),
                        UnitPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TotalPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TransactionDate = c.DateTime(nullable: false),
                        RecordDate = c.DateTime(nullable: false),
                        Description = c.String(maxLength: 250),
                        IsDeleted = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key column is lowercase id, and sayim_id is a string of up to 25 characters
            // rather than an integer. mevcut, sayilan and fark are three independent doubles, so
            // fark is whatever the writer stores and is never computed by the database.
            CreateTable(
                "dbo.sayimDetay",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        sayim_id = c.String(maxLength: 25),
                        barkod = c.String(maxLength: 25),
                        stokAdi = c.String(maxLength: 150),
                        mevcut = c.Double(nullable: false),
                        sayilan = c.Double(nullable: false),
                        fark = c.Double(nullable: false),
                        maliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                        fiyatFarki = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.id);
            
            // stokAdi, barkod and stokGrup have no length limit, so a barkod longer than 25
            // characters fits here but not in dbo.sayimDetay or dbo.stokHaraket. stokGrup holds
            // text rather than a dbo.stokGrup id. The three satisFiyati columns, iskonto, kdv,
            // hizliMenu, teraziUrunOmru and kritikSeviye are all required.
            CreateTable(
                "dbo.stok",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        stokAdi = c.String(),
                        barkod = c.String(),
                        stokGrup = c.String(),
                        maliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                        satisFiyati_1 = c.Decimal(nullable: false, precision: 18, scale: 2),
                        satisFiyati_2 = c.Decimal(nullable: false, precision: 18, scale: 2),
                        satisFiyati_3 = c.Decimal(nullable: false, precision: 18, scale: 2),
                        iskonto = c.Double(nullable: false),
                        kdv = c.Int(nullable: false),
                        birim = c.String(),
                        resim = c.String(),
                        hizliMenu = c.Boolean(nullable: false),
                        menu = c.String(),
                        teraziUrunOmru = c.Int(nullable: false),
                        kritikSeviye = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // OkcTaxSectionId is required on every group, and grupAdi is limited to 70 characters
            // with no uniqueness rule.
            CreateTable(
                "dbo.stokGrup",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        grupAdi = c.String(maxLength: 70),
                        OkcTaxSectionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            // stokGiris and stokCikis are separate required doubles, so a single row can carry
            // values in both. haraketTipi is a nullable bit, so it has three states.
            CreateTable(
                "dbo.stokHaraket",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        barkod = c.String(maxLength: 25),
                        stokGiris = c.Double(nullable: false),
                        stokCikis = c.Double(nullable: false),
                        faturano = c.String(maxLength: 25),
                        haraketTipi = c.Boolean(),
                    })
                .PrimaryKey(t => t.id);
            
            // baslangic and bitis are both required, so a row needs a bitis value even when the
            // shift has not ended. kasaDevir keeps two decimals.
            CreateTable(
                "dbo.vardiya",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        baslangicAciklama = c.String(maxLength: 250),
                        bitisAciklama = c.String(maxLength: 250),
                        baslangic = c.DateTime(nullable: false),
                        bitis = c.DateTime(nullable: false),
                        kontrol = c.Boolean(nullable: false),
                        kasaDevir = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.id);
        }
        
        /// <summary>
        /// Dropping the tables deletes all their data. Because no foreign keys exist, the reverse
        /// order is not needed for constraints, but it mirrors Up exactly.
        /// </summary>
        public override void Down()
        {
            DropTable("dbo.vardiya");
            DropTable("dbo.stokHaraket");
            DropTable("dbo.stokGrup");
            DropTable("dbo.stok");
            DropTable("dbo.sayimDetay");
            DropTable("dbo.transactionStocks");
            DropTable("dbo.products");
            DropTable("dbo.permissions");
            DropTable("dbo.owners");
            DropTable("dbo.offices");
            DropTable("dbo.Logs");
            DropTable("dbo.employees");
            DropTable("dbo.company");
            DropTable("dbo.categories");
            DropTable("dbo.cariAccontHistories");
            // dbo.cari goes last. When the later tax-column migration has been applied, Entity
            // Framework rolls back newest first, so that migration's Down removes the extra
            // columns before this table is dropped.
            DropTable("dbo.cari");
        }
    }
}
