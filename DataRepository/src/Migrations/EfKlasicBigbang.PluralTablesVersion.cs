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
                "dbo.Caris",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        cariAdi = c.String(maxLength: 150),
                        telefon = c.String(nullable: false, maxLength: 20),
                        adres = c.String(maxLength: 250),
                        grup = c.String(maxLength: 15),
                        bakiye = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.CariGrups",
                c => new
                {
                    id = c.Int(nullable: false, identity: true),
                    grupAdi = c.String(maxLength: 70)
                })
                .PrimaryKey(t => t.id);

            CreateTable(
                "dbo.Faturas",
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
                    faturaTipi = c.Boolean(nullable: false)
                })
            .PrimaryKey(t => t.id);

            CreateTable(
                "dbo.FaturaDetays",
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
                    kullaniciID = c.String(maxLength: 5)
                })
            .PrimaryKey(t => t.id);

            CreateTable(
                "dbo.Fiyats",
                c => new
                {
                    id = c.Int(nullable: false, identity: true),
                    tarih = c.DateTime(nullable: false),
                    saat = c.String(nullable: false, maxLength: 10),
                    barkod = c.String(nullable: false, maxLength: 25),
                    stokAdi = c.String(maxLength: 150),
                    maliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                    satisFiyati = c.Decimal(nullable: false, precision: 18, scale: 2)
                })
            .PrimaryKey(t => t.id);

            CreateTable(
                "dbo.KasaHarakets",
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
                    haraketTipi = c.Boolean(nullable: false)
                })
            .PrimaryKey(t => t.id);
            
            CreateTable(
                "dbo.Kullanicis",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        kullaniciAdi = c.String(maxLength: 150),
                        sifre = c.String(maxLength: 15),
                        yetki_id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.id);
            
        }
    }
}
