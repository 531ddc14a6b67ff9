/*
 * Configures migrations for SdContext and fills its tables with startup rows after each migration
 * to the latest version. Most rows go through AddOrUpdate keyed on the id, so a rerun overwrites
 * them with the values here rather than duplicating them. The rest are added only when an Any
 * check finds no match, which leaves edited data alone. Nothing is written until the single
 * SaveChanges at the end.
 */
using Entity.Concrete.DbModels;
using Entity.Concrete.OldTableModels;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;

namespace DataRepository.Migrations
{
    public sealed class Configuration : DbMigrationsConfiguration<DataRepository.Concrete.Context.SdContext>
    {
        public Configuration()
        {
            // Schema changes come only from explicit migration classes such as ProductPricesAdd,
            // and none may run automatically if it would drop data.
            AutomaticMigrationsEnabled = false;
            AutomaticMigrationDataLossAllowed = false;
        }

        protected override void Seed(DataRepository.Concrete.Context.SdContext context)
        {
            // Statuses are matched by Id, so renaming one here changes the stored name on the next
            // seed run.
            context.OrderStatuses.AddOrUpdate(s => s.Id,
              new OrderStatus { Id = 1, Name = "Yeni Sipariş" },
              new OrderStatus { Id = 2, Name = "Paket Sipariş" },
              new OrderStatus { Id = 3, Name = "Bekleyen Sipariş" },
              new OrderStatus { Id = 4, Name = "Ödenen Sipariş" });
            context.OkcProtokolTypes.AddOrUpdate(o => o.Id,
              new OkcProtokolType { Id = 1, Name = "TSM" },
              new OkcProtokolType { Id = 2, Name = "GMP" }
             );
            //  This method will be called after migrating to the latest version.

            //  You can use the DbSet<T>.AddOrUpdate() helper extension method
            //  to avoid creating duplicate seed data.

            context.yetkiler.AddOrUpdate(y=>y.id,
              new yetkiler{id=1, yetkiAdi="YÖNETİCİ",
                            ayarlarGiris=true,
                            direkSatis=true, 
                            firmayaIadeYap=true,
                            fiyatDegistir=true,
                            iskontoYap=true,
                            islemiDuzelt=true, 
                            islemiSil=true,
                            kasaCikis=true,
                            kasaGiris=true,
                            kasaHareketiDuzelt=true,
                            kasaHareketiSil=true,
                            kasaIslemleriGiris=true,
                            musteriSec=true,
                            raporlarGiris=true,
                            sadeceSatisYap=false,
                            satinAlmaGiris=true, 
                            satinAlmaYap=true, 
                            satisBul=true, 
                            satisDuzelt=true, 
                            satisSil=true,
                            satisYapGiris=true,
                            sayimYapGiris=true,
                            urunlereGiris=true,
                            veresiyeSatisYap=true 
              }
            );

            // The user is inserted only when no account with role 1 exists, so later runs do not
            // reset a changed name or password.
            if (!context.kullanici.Any(k => k.yetki_id == 1))
            {
                context.kullanici.Add(new kullanici { id = 1, kullaniciAdi = "KULLANICI", sifre = "", yetki_id = 1 });
            }

            // This customer row with id 1 is rewritten on every run, which also sets its balance
            // back to zero.
            context.cari.AddOrUpdate(c=>c.id,
              new cari { id=1, cariAdi="MUHTELİF CARİ", adres="", telefon="05999999999", grup="GENEL", bakiye=0 ,TaxNumber="",TaxOffice=""}
            );
            // The check is by name. When no group is called GENEL, the row with id 1 is added or
            // set back to that name.
            if (!context.cariGrup.Any(s => s.grupAdi == "GENEL"))
            {
                context.cariGrup.AddOrUpdate(c => c.id,
                new cariGrup { id = 1, grupAdi = "GENEL" }
    );
            }
               
            context.bilgisayar.AddOrUpdate(b=>b.id,
              new bilgisayar { id=1, bilgisayarAdi="B1"}
            );
            // The layout is added only if none named Fiş exists, so later runs keep any edits to
            // the stored template.
            if(!context.PrintDesing.Any(p=>p.DesingName=="Fiş"))
            {
                context.PrintDesing.Add(new Entity.Concrete.PrintDesing
                {
                    Id=1,
                    DesingName="Fiş",
                    DesingString= @"BİLGİ FİŞİ
<O><B><F32>{Firma Adı}</B></F>
{Firma Adresi}
<L>Müşteri : {Müşteri Adı}
Fiş No : {Fiş No}
Tarih : {Tarih}
Saat : {Saat}
------------------------------------------------
[List]
{Ürün Adı}<T>{Miktar}{Birim}<T>{Satır Toplamı}
------------------------------------------------
<T><T><T><B><F32>  TUTAR : {Fiş Toplamı}

<O><N></B>YİNE BEKLERİZ

<K>
"
                });
            }

            // Matched on id 1. Because the date comes from DateTime.Now.Date, each run sets this
            // invoice's date to the day the seed runs.
            context.fatura.AddOrUpdate(f=>f.id,
              new fatura { id=1, faturano="00001", cariNo="0", faturaturu=false, faturaTipi=false, vardiyaID="1", kullaniciID="1", faturatarihi=DateTime.Now.Date, tutar=0}
            );
            // Added only while no row with id 1 exists. The new object sets no id of its own.
            if(!context.stokGrup.Any(s=>s.id==1))
            {
                context.stokGrup.AddOrUpdate(s => s.id, new stokGrup { grupAdi = "GENEL", OkcTaxSectionId = 0 });
            }
                
            if(!context.menu.Any(m=>m.id==1))
            {
                context.menu.AddOrUpdate(m => m.id, new menu { id = 1, menuAdi="GENEL"});
            }
                

            // Commits every add and update above in one call.
            context.SaveChanges();
        }
    }
}
