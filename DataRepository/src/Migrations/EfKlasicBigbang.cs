namespace DataRepository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.5.1")]
    public sealed partial class EfKlasicBigbang : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.banka",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        bankaAdi = c.String(maxLength: 128),
                        pos = c.Boolean(nullable: false),
                        bakiye = c.Decimal(nullable: false, precision: 18, scale: 2),
                        okcBankId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.bekleme",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        cariNo = c.Int(nullable: false),
                        cariAdi = c.String(maxLength: 150),
                        aciklama = c.String(maxLength: 50),
                        tarih = c.DateTime(nullable: false),
                        saat = c.Time(nullable: false, precision: 7),
                        tutar = c.Decimal(nullable: false, storeType: "money"),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.beklemeDetay",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        bekleme_id = c.Int(nullable: false),
                        barkod = c.String(nullable: false, maxLength: 25),
                        miktar = c.Double(nullable: false),
                        birim = c.String(maxLength: 20),
                        fiyat = c.Decimal(nullable: false, precision: 18, scale: 2),
                        kdv = c.Int(nullable: false),
                        maliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.bilgisayar",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        bilgisayarAdi = c.String(nullable: false, maxLength: 3),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.cari",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        cariAdi = c.String(maxLength: 150),
                        telefon = c.String(nullable: false, maxLength: 20),
                        adres = c.String(maxLength: 250),
                        grup = c.String(maxLength: 15),
                        bakiye = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.id)
                .Index(t => t.telefon, unique: true);
            
            CreateTable(
                "dbo.cariGrup",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        grupAdi = c.String(maxLength: 70),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.fatura",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        faturano = c.String(maxLength: 25),
                        cariNo = c.String(maxLength: 35),
                        cariAdi = c.String(maxLength: 150),
                        faturatarihi = c.DateTime(nullable: false),
                        saat = c.Time(nullable: false, precision: 7),
                        faturaturu = c.Boolean(nullable: false),
                        aciklama = c.String(maxLength: 250),
                        tutar = c.Decimal(nullable: false, precision: 18, scale: 2),
                        iskonto = c.Decimal(nullable: false, precision: 18, scale: 2),
                        vardiyaID = c.String(maxLength: 10),
                        kullaniciID = c.String(maxLength: 5),
                        faturaTipi = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.faturaDetay",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        faturano = c.String(maxLength: 25),
                        barkod = c.String(maxLength: 35),
                        stokID = c.String(maxLength: 18),
                        stokAdi = c.String(maxLength: 150),
                        miktar = c.Double(nullable: false),
                        birim = c.String(maxLength: 25),
                        fiyat = c.Decimal(nullable: false, precision: 18, scale: 2),
                        kdv = c.Int(nullable: false),
                        maliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                        vardiyaID = c.String(maxLength: 10),
                        kullaniciID = c.String(maxLength: 5),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.fiyatDegisiklikleri",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        tarih = c.DateTime(nullable: false),
                        saat = c.String(nullable: false, maxLength: 10),
                        barkod = c.String(nullable: false, maxLength: 25),
                        stokAdi = c.String(maxLength: 150),
                        maliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                        satisFiyati = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.kasaHaraket",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        faturano = c.String(maxLength: 25),
                        cariNo = c.String(maxLength: 10),
                        cariAdi = c.String(maxLength: 150),
                        tarih = c.DateTime(nullable: false),
                        saat = c.Time(nullable: false, precision: 7),
                        bankaNo = c.String(maxLength: 50),
                        kasaGiris = c.Decimal(nullable: false, precision: 18, scale: 2),
                        kasaCikis = c.Decimal(nullable: false, precision: 18, scale: 2),
                        odemeTipi = c.String(maxLength: 15),
                        vardiyaID = c.String(maxLength: 10),
                        haraketTipi = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.kullanici",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        kullaniciAdi = c.String(maxLength: 150),
                        sifre = c.String(maxLength: 15),
                        yetki_id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id)
                .ForeignKey("dbo.yetkiler", t => t.yetki_id, cascadeDelete: true)
                .Index(t => t.yetki_id);
            
            CreateTable(
                "dbo.yetkiler",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        yetkiAdi = c.String(nullable: false, maxLength: 25),
                        urunlereGiris = c.Boolean(nullable: false),
                        satinAlmaGiris = c.Boolean(nullable: false),
                        sayimYapGiris = c.Boolean(nullable: false),
                        satisYapGiris = c.Boolean(nullable: false),
                        kasaIslemleriGiris = c.Boolean(nullable: false),
                        ayarlarGiris = c.Boolean(nullable: false),
                        raporlarGiris = c.Boolean(nullable: false),
                        fiyatDegistir = c.Boolean(nullable: false),
                        satisBul = c.Boolean(nullable: false),
                        musteriSec = c.Boolean(nullable: false),
                        direkSatis = c.Boolean(nullable: false),
                        satisDuzelt = c.Boolean(nullable: false),
                        satisSil = c.Boolean(nullable: false),
                        kasaGiris = c.Boolean(nullable: false),
                        kasaCikis = c.Boolean(nullable: false),
                        kasaHareketiDuzelt = c.Boolean(nullable: false),
                        kasaHareketiSil = c.Boolean(nullable: false),
                        satinAlmaYap = c.Boolean(nullable: false),
                        firmayaIadeYap = c.Boolean(nullable: false),
                        islemiSil = c.Boolean(nullable: false),
                        islemiDuzelt = c.Boolean(nullable: false),
                        sadeceSatisYap = c.Boolean(nullable: false),
                        iskontoYap = c.Boolean(nullable: false),
                        veresiyeSatisYap = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.kullaniciDenetimi",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        kullaniciId = c.Int(nullable: false),
                        tarih = c.DateTime(nullable: false),
                        saat = c.Time(nullable: false, precision: 7),
                        islem = c.String(nullable: false, maxLength: 250),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.menu",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        menuAdi = c.String(maxLength: 25),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.OkcProtokolTypes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Okcs",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        DeviceNo = c.String(),
                        OkcProtokolTypeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.OkcProtokolTypes", t => t.OkcProtokolTypeId, cascadeDelete: true)
                .Index(t => t.OkcProtokolTypeId);
            
            CreateTable(
                "dbo.OkcTaxSections",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        SectionId = c.Int(nullable: false),
                        TaxRate = c.Int(nullable: false),
                        SectionName = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.OrderProducts",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                        UnitPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Total = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Quantity = c.Double(nullable: false),
                        Tax = c.Int(nullable: false),
                        UnitName = c.String(),
                        Cost = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Discount = c.Double(nullable: false),
                        Barcode = c.String(),
                        OrderId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.OrderId);
            
            CreateTable(
                "dbo.Orders",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Note = c.String(),
                        OrderNumber = c.String(),
                        Date = c.DateTime(nullable: false),
                        Time = c.Time(nullable: false, precision: 7),
                        StatusId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.OrderStatus", t => t.StatusId)
                .Index(t => t.StatusId);
            
            CreateTable(
                "dbo.OrderStatus",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.pluTablosu",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        pluNo = c.Int(nullable: false),
                        stokId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.PrintDesing",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        DesingName = c.String(),
                        DesingString = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.sayimBaslik",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        tarih = c.DateTime(nullable: false),
                        eksikFiyatFarki = c.String(maxLength: 25),
                        fazlaFiyatFarki = c.String(maxLength: 25),
                    })
                .PrimaryKey(t => t.id);
            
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
            
            CreateTable(
                "dbo.stokGrup",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        grupAdi = c.String(maxLength: 70),
                        OkcTaxSectionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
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
            
            Sql("CREATE PROCEDURE [dbo].[cariExtre](@cariNo nvarchar(10), @ilkTarih datetime, @sonTarih datetime) AS declare @cariExtre TABLE (id int identity(1, 1), aciklama nvarchar(50), faturano nvarchar(25), tarih datetime, saat time(2), tutar numeric(18, 2)) BEGIN insert into @cariExtre (faturano, aciklama, tarih, saat, tutar) SELECT faturano, aciklama, faturatarihi, saat, tutar FROM fatura WHERE cariNo = @cariNo; insert into @cariExtre(faturano, aciklama, tarih, saat, tutar) SELECT faturano, 'Kasa Hareketi (' + odemeTipi + ')', tarih, saat, kasaCikis + kasaGiris from kasaHaraket WHERE cariNo = @cariNo; select * from @cariExtre where tarih between @ilkTarih and @sonTarih order by faturano, tarih, saat, id desc; END");
        }
    }
}
