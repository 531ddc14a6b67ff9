/*
 * Drives the program's data-access class against a database that every test in the "program"
 * collection shares. Each test makes its own products, invoices, cash entries and shifts with the
 * helpers below. It then calls the data-layer method under test and checks the rows, totals or
 * list items that come back. Products are written straight through the EF context, while invoices
 * and cash entries go through dataAccess itself, so its booking code does the work. Shift tests
 * open a fresh shift with two sales and close it again at the end. Figures that other tests also
 * raise on the same date are compared as a difference taken before and after.
 */
using DataRepository.Concrete.Context;
using DataRepository.Concrete.EfDal;
using dataAccessLayer;
using Entity.Concrete.Dtos;
using stok = Entity.Concrete.OldTableModels.stok;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace ObleNo.Tests
{
    /// <summary>The data layer's calls that have no screen here, with data each test makes.</summary>
    [Collection("program")]
    public class DataLayerTests
    {
        /// <summary>
        /// The fixture is taken only so xUnit builds the shared database before these tests run;
        /// the constructor keeps no reference to it.
        /// </summary>
        public DataLayerTests(ProgramDatabase db) { }

        /// <summary>
        /// Builds a 12-character code: "29" followed by a new Guid's hash, masked to non-negative
        /// and padded to ten digits, so a hash of 123 gives "290000000123". It serves as a barcode,
        /// name suffix, note or group that no other test's rows share; uniqueness rests on the hash
        /// alone, nothing checks it.
        /// </summary>
        internal static string Kod() => "29" + (Guid.NewGuid().GetHashCode() & 0x7fffffff).ToString("D10");

        internal static stok Urun(string grup = "GENEL", decimal maliyet = 4, decimal fiyat = 10, int kdv = 10)
        {
            // Sale price levels 2 and 3 are set to fiyat + 1 and fiyat + 2, so the default product
            // has 11 as its second price, which the product lookup test expects as fiyat2.
            var s = new stok { barkod = Kod(), stokAdi = "ÜRÜN " + Kod(), stokGrup = grup, maliyet = maliyet, satisFiyati_1 = fiyat, satisFiyati_2 = fiyat + 1, satisFiyati_3 = fiyat + 2, kdv = kdv, birim = "ADET", resim = "", menu = "GENEL", teraziUrunOmru = 5, kritikSeviye = 2 };
            // SaveChanges fills s.id, which Fatura copies into each line's stokId; the context is
            // disposed at once, so no tracked entities carry over between tests.
            using (var c = new SdContext()) { c.stok.Add(s); c.SaveChanges(); }
            return s;
        }

        /// <summary>An invoice as the program's booking code fills it: true faturaTuru is a sale (stock out), false a purchase (stock in).</summary>
        internal static faturaNesnesi Fatura(string no, bool satis, string cariNo, bool pesin, DateTime tarih, string vardiya, params (stok u, double miktar, decimal fiyat)[] satirlar)
        {
            // tutar is the sum of quantity times price, formatted with "N" in the current culture:
            // lines (2 x 10) and (1 x 20) give 40. Every amount and quantity here is a
            // culture-formatted string, so the code that reads them back depends on the thread's
            // culture.
            var f = new faturaNesnesi
            {
                faturaNo = no, cariNo = cariNo, cariAdi = "CARİ " + cariNo, faturaTuru = satis, faturaTipi = pesin, aciklama = satis ? "perakende satış" : "ALIŞ FATURASI",
                tutar = satirlar.Sum(s => (decimal)s.miktar * s.fiyat).ToString("N"), iskonto = "0", vardiya_id = vardiya, kullanici_id = "1",
                faturaTarihi = tarih.ToShortDateString(), saat = tarih.ToLongTimeString(), faturaDetay = new List<faturaDetayNesnesi>(), stokHareket = new List<StokHareketNesnesi>()
            };
            foreach (var s in satirlar)
            {
                f.faturaDetay.Add(new faturaDetayNesnesi { faturaNo = no, barkod = s.u.barkod, stokId = s.u.id.ToString(), stokAdi = s.u.stokAdi, miktar = s.miktar.ToString("N"), birim = s.u.birim, fiyat = s.fiyat.ToString("N"), kdv = s.u.kdv.ToString(), iskonto = "0", maliyet = s.u.maliyet.ToString("N"), vardiyaId = vardiya, kullaniciId = "1" });
                // Each line gets one stock movement with the same quantity in both the in and out
                // fields; only hareketTipi, the sale flag, tells them apart.
                f.stokHareket.Add(new StokHareketNesnesi { faturaNo = no, barkod = s.u.barkod, stokGiris = s.miktar.ToString("N"), stokCikis = s.miktar.ToString("N"), hareketTipi = satis });
            }
            return f;
        }

        /// <summary>
        /// hareketTipi is true whenever giris is above zero, so any entry with no money in counts
        /// as the other kind. bankaNo stays "0" unless a card payment gives a bank, as the shift
        /// helper does with "1".
        /// </summary>
        internal static kasaHareketi Kasa(string faturaNo, string cariNo, string odemeTipi, decimal giris, decimal cikis, DateTime tarih, int vardiya, string bankaNo = "0") => new kasaHareketi
        {
            faturaNo = faturaNo, cariNo = cariNo, cariAdi = "CARİ " + cariNo, odemeTipi = odemeTipi, kasaGiris = giris, kasaCikis = cikis, tarih = tarih.ToShortDateString(),
            saat = tarih.ToLongTimeString(), bankaNo = bankaNo, vardiya_id = vardiya, hareketTipi = giris > 0
        };

        /// <summary>A new shift with a cash sale (3 x a at 10) and a card sale (1 x b at 20 at bank 1).</summary>
        internal static int VardiyaVeSatislar(dataAccess da, stok a, stok b)
        {
            // A shift left open by another test is closed first, so opening with a float of 100
            // succeeds and VardiyaNo returns the new shift's number.
            if (new Business.Concrete.DataAccess.WorkingPeriodService().WorkingPeriodOpenControl())
                StartTests.Vardiya("VARDİYA KAPAT");
            // The "100" opening float is what the end-of-day report later returns as the cash
            // carried into the shift.
            Assert.True(StartTests.Vardiya("VARDİYA AÇ", "100"));
            int v = da.VardiyaNo();
            string nakit = da.FaturaNoOlustur();
            // Each sale is numbered by FaturaNoOlustur, saved as a new invoice with true, and then
            // paid in full: 3 x 10 = 30 in cash, and below 1 x 20 = 20 by card at bank "1". The
            // shift is left open, so the caller must close it.
            da.faturaKaydet(Fatura(nakit, true, "0", true, DateTime.Now, v.ToString(), (a, 3, 10m)), true);
            da.kasaHareketiKaydet(Kasa(nakit, "0", "NAKİT", 30, 0, DateTime.Now, v));
            string kart = da.FaturaNoOlustur();
            da.faturaKaydet(Fatura(kart, true, "0", true, DateTime.Now, v.ToString(), (b, 1, 20m)), true);
            da.kasaHareketiKaydet(Kasa(kart, "0", "KREDİ KARTI", 20, 0, DateTime.Now, v, "1"));
            return v;
        }

        [Fact]
        public void HeldSaleComesBackWithItsLinesAndIsGoneAfterRecall()
        {
            var da = new dataAccess();
            var u = Urun();
            string not = Kod();
            // The held total 27.5 matches the two lines: 2 x 10 + 1.5 x 5.
            var b = new bekleme { cariNo = "1", cariAdi = "MUHTELİF CARİ", aciklama = not, tarih = DateTime.Now.ToShortDateString(), saat = DateTime.Now.ToLongTimeString(), tutar = 27.5m.ToString() };
            // The second line's barcode is a fresh code with no product behind it, unlike the
            // first.
            var satirlar = new List<beklemeDetay>
            {
                new beklemeDetay { barkod = u.barkod, miktar = "2", birim = "ADET", fiyat = 10m.ToString(), maliyet = 4m.ToString(), kdv = "10" },
                new beklemeDetay { barkod = Kod(), miktar = 1.5.ToString(), birim = "KG", fiyat = 5m.ToString(), maliyet = 0m.ToString(), kdv = "1" },
            };
            // beklemeyeAl is expected to return "1" after storing the header and both lines.
            Assert.Equal("1", da.beklemeyeAl(b, satirlar));
            Assert.False(da.bekleyenVarmi());
            // The held sale is found by its unique note, because other held sales may sit in the
            // shared table; Single also proves the note was stored just once.
            int id = da.bekleyenleriDondur().Rows.Cast<DataRow>().Where(r => (string)r["aciklama"] == not).Select(r => Convert.ToInt32(r["id"])).Single();
            Assert.Equal(2, da.bekleyenDetaylarıCek(id).Rows.Count);
            // Ordering by quantity puts the 1.5 line first, whatever order the rows come back in.
            var geri = da.bekleyeniSatisaAl(id.ToString()).Rows.Cast<DataRow>().OrderBy(r => Convert.ToDouble(r["miktar"])).ToList();
            // The line whose barcode matches no product comes back named "DİREK SATIŞ", while the
            // real product keeps its own name; quantities come back as doubles.
            Assert.Equal(new object[] { "DİREK SATIŞ", 1.5, u.stokAdi, 2.0 }, new object[] { geri[0]["stokAdi"], geri[0]["miktar"], geri[1]["stokAdi"], geri[1]["miktar"] });
            da.bekleyenlerdenSil(id);
            Assert.Empty(da.bekleyenDetaylarıCek(id).Rows);
            Assert.DoesNotContain(da.bekleyenleriDondur().Rows.Cast<DataRow>(), r => (string)r["aciklama"] == not);
            // After the delete, bekleyenVarmi must equal whether the held list is empty.
            Assert.Equal(da.bekleyenleriDondur().Rows.Count == 0, da.bekleyenVarmi());
        }

        [Fact]
        public void InvoiceIsSavedFoundCorrectedAndDeleted()
        {
            var da = new dataAccess();
            var a = Urun();
            var b = Urun();
            string no = da.FaturaNoOlustur();
            // A sale of 2 x 10 + 1 x 20 = 40 to customer "1" with shift "0", so it stays out of
            // any real shift's figures.
            da.faturaKaydet(Fatura(no, true, "1", true, DateTime.Now, "0", (a, 2, 10m), (b, 1, 20m)), true);

            Assert.Equal(40m, Convert.ToDecimal(da.faturaNoyaGoreArama(no).Rows[0]["tutar"]));
            // The list is filtered by customer name, today's date range, sale type and
            // description, with "B1", the same value the shift reports return for their sales
            // point.
            Assert.Contains(da.faturaListele("CARİ 1", DateTime.Today.ToShortDateString(), DateTime.Today.ToShortDateString(), true, "perakende satış", "B1").Rows.Cast<DataRow>(), r => (string)r["faturano"] == no);
            var f = da.duzeltilenFaturaDondur(no);
            Assert.Equal(new object[] { "1", "CARİ 1", 40m, true, true }, new object[] { f.cariNo, f.cariAdi, decimal.Parse(f.tutar), f.faturaTuru, f.faturaTipi });
            Assert.Equal(2, da.faturaDetayListesi(no).Rows.Count);

            // Saving again under the same number with false replaces the invoice: the total
            // becomes 3 x 10 = 30 and only one detail line is left.
            da.faturaKaydet(Fatura(no, true, "1", true, DateTime.Now, "0", (a, 3, 10m)), false);
            Assert.Equal(30m, decimal.Parse(da.duzeltilenFaturaDondur(no).tutar));
            var satir = da.faturaDetayListesi(no).Rows.Cast<DataRow>().Single();
            Assert.Equal(3.0, Convert.ToDouble(satir["miktar"]));
            // Only the id is needed to delete a detail line; the return value is the count of rows
            // removed.
            Assert.Equal(1, da.FaturaDetaySatirSil(new faturaDetayNesnesi { id = Convert.ToInt32(satir["id"]) }));
            Assert.Empty(da.faturaDetayListesi(no).Rows);

            da.kasaHareketiKaydet(Kasa(no, "1", "NAKİT", 30, 0, DateTime.Now, 0));
            var k = da.kasaHareketiGetir(no).Single();
            Assert.Equal(new object[] { 30m, 0m, "NAKİT", true, 0 }, new object[] { k.kasaGiris, k.kasaCikis, k.odemeTipi, k.hareketTipi, k.vardiya_id });
            Assert.Equal(1, da.kasaHareketiSil(k.id.ToString()));
            Assert.Empty(da.kasaHareketiGetir(no));

            // A cash entry is booked again before the delete so that faturaSil has one to remove.
            da.kasaHareketiKaydet(Kasa(no, "1", "NAKİT", 30, 0, DateTime.Now, 0));
            Assert.Equal(3, da.faturaSil(no)); // the invoice, its stock movement and its cash entry
            // A deleted invoice comes back as an object with id 0 rather than as null.
            Assert.Equal(0, da.duzeltilenFaturaDondur(no).id);
            Assert.Empty(da.kasaHareketiGetir(no));
        }

        [Fact]
        public void PurchaseInvoiceSetsCostAndIsFoundByProduct()
        {
            var da = new dataAccess();
            // The product starts at cost 3, so a result of 4 or 5 below can only come from the
            // purchase.
            var u = Urun(maliyet: 3);
            string no = da.FaturaNoOlustur();
            da.faturaKaydet(Fatura(no, false, "1", true, DateTime.Now, "0", (u, 10, 4m)), true);
            Assert.Equal(no, da.uruneGoreFaturaBul(u.barkod).Rows.Cast<DataRow>().Single()["faturano"]);
            // the purchase price became the cost; 10 in stock at 4 and 10 more at 6 average 5
            Assert.Equal(5.0, da.ortalamaMaliyetHesabi(u.barkod, "6", "10"), 6);
            Assert.Equal(5.0, double.Parse(da.ortalamaMaliyetGet(u.barkod, "6", "10", "YOK")), 6);
            // Given the purchase's own invoice number instead of "YOK", the result is 4, the price
            // passed in, instead of the average of 5.
            Assert.Equal(4.0, double.Parse(da.ortalamaMaliyetGet(u.barkod, "4", "10", no)), 6);
        }

        [Fact]
        public void ShiftEndOfDayReportGivesTheCashAndCardSales()
        {
            var da = new dataAccess();
            da.ayarlar();
            string gun = DateTime.Today.ToShortDateString();
            // Taken before the sales, because other tests also sell today and only the difference
            // belongs to this test.
            var once = da.gunSonuRaporuTarih(gun, gun);
            int v = VardiyaVeSatislar(da, Urun(), Urun());
            var r = da.gunSonuRaporuVardiya(v.ToString());
            // Expected figures: cash 30, card 20, meal voucher 0, carried-in float 100, subtotal
            // 100 + 30 + 20 = 150, result 150, stock sales 30 + 20 = 50.
            Assert.Equal(new[] { 30.0, 20.0, 0, 100, 150, 150, 50 }, new[] { r.nakitToplami, r.krediKartiToplami, r.yemekCekiToplami, r.vardiyaKasaDevir, r.araToplam, r.sonuc, r.stokSatisToplami }.Select(double.Parse));
            Assert.Equal(2, r.stokSatisListesi.Count);
            Assert.Equal("B1", r.pcSatislariListesi.Single().Text);
            var sonra = da.gunSonuRaporuTarih(gun, gun);
            Assert.Equal(30.0, double.Parse(sonra.nakitToplami) - double.Parse(once.nakitToplami), 6);
            Assert.Equal(20.0, double.Parse(sonra.krediKartiToplami) - double.Parse(once.krediKartiToplami), 6);
            // The first item of the shift list is expected to be the shift just opened, the newest
            // one.
            Assert.Equal(v.ToString(), da.vardiyaListesi().First().Text);
            Assert.True(StartTests.Vardiya("VARDİYA KAPAT"));
        }

        [Fact]
        public void PointReportsAndCashCarryOverFollowTheShift()
        {
            var da = new dataAccess();
            da.ayarlar();
            // The carry-over calls get tomorrow's date in "yyyy.MM.dd" form, unlike the short
            // dates the other calls take; their differences of 30 and 20 show that today's entries
            // are counted.
            string gun = DateTime.Today.ToShortDateString(), yarin = DateTime.Today.AddDays(1).ToString("yyyy.MM.dd");
            // by date each figure is read before and after the shift's sales, since other tests sell today too
            Func<double[]> tarihle = () => new[]
            {
                double.Parse(da.bilgisayarSatislari(gun, gun).Single(l => l.SubItems[1].Text == "B1").SubItems[2].Text),
                double.Parse(da.bilgisayarSatislari(gun, gun).Single(l => l.SubItems[1].Text == "B1").SubItems[3].Text),
                double.Parse(da.GetPointDetailReport("B1", gun, gun, 0)[0].SubItems[1].Text),
                double.Parse(da.KasaDevirNakitHesapla("", yarin, "0")),
                double.Parse(da.KasaDevirKKHesapla("", yarin, "1")),
            };
            var once = tarihle();
            int v = VardiyaVeSatislar(da, Urun(), Urun());
            // Each difference is rounded to two places: B1 cash 30, B1 card 20, first point-detail
            // figure 30, cash carry-over 30, card carry-over 20.
            Assert.Equal(new[] { 30.0, 20, 30, 30, 20 }, tarihle().Zip(once, (x, y) => Math.Round(x - y, 2)));
            // Asked by shift with null dates, the point detail gives 30 cash, 20 card and 0 for
            // its third line.
            Assert.Equal(new[] { 30.0, 20, 0 }, da.GetPointDetailReport("B1", null, null, v).Select(l => double.Parse(l.SubItems[1].Text)));
            // The carry-over into shift v + 1 minus the carry-over into shift v leaves shift v's
            // own cash, 30; the card line below leaves 20.
            Assert.Equal(30.0, double.Parse(da.KasaDevirNakitHesapla((v + 1).ToString(), null, "0")) - double.Parse(da.KasaDevirNakitHesapla(v.ToString(), null, "0")), 6);
            Assert.Equal(20.0, double.Parse(da.KasaDevirKKHesapla((v + 1).ToString(), null, "1")) - double.Parse(da.KasaDevirKKHesapla(v.ToString(), null, "1")), 6);
            Assert.True(StartTests.Vardiya("VARDİYA KAPAT"));
        }

        [Fact]
        public void CashCarriedOverCountsEveryEarlierShiftFromTheTenthOn()
        {
            var da = new dataAccess();
            int v;
            // Opening each new shift closes the one before, so the loop keeps adding shifts with
            // sales until the shift number is at least 11.
            do v = VardiyaVeSatislar(da, Urun(), Urun()); while (v < 11);
            Assert.True(StartTests.Vardiya("VARDİYA KAPAT"));
            using (var c = new SdContext())
            {
                // The expected figure comes from every cash row whose shift id is at most v;
                // ToList runs first, so int.Parse works in memory rather than in the query.
                var onceki = c.kasaHaraket.ToList().Where(k => int.Parse(k.vardiyaID) <= v).ToList();
                // Sums money in minus money out for one payment type, treating a missing amount as
                // 0.
                decimal Toplam(string tip) => onceki.Where(k => k.odemeTipi == tip).Sum(k => (k.kasaGiris ?? 0) - (k.kasaCikis ?? 0));
                Assert.Equal((double)Toplam("NAKİT"), double.Parse(da.KasaDevirNakitHesapla((v + 1).ToString(), null, "0")), 6);
                Assert.Equal((double)Toplam("KREDİ KARTI"), double.Parse(da.KasaDevirKKHesapla((v + 1).ToString(), null, "0")), 6);
            }
        }

        [Fact]
        public void ProfitReportOfTheShiftAndOfAGroup()
        {
            // the VAT is taken off with the divisor "1," + rate, read in the Turkish culture the program runs under
            var eski = Thread.CurrentThread.CurrentCulture;
            // Set for the whole test and restored in finally, so the culture does not leak into
            // other tests on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                var da = new dataAccess();
                string grup = "G" + Kod(), gun = DateTime.Today.ToShortDateString();
                // The day total before the sales; the group totals below need no such baseline,
                // because the group is new to this test.
                decimal gunOnce = decimal.Parse(da.kazancRaporuCekVardiya("0", gun, gun).satisToplam);
                // Costs are 3 x 4 + 1 x 8 = 20, sales 30 + 20 = 50, and profit 30. VAT is 30 - 30
                // / 1.10 = 2.727 plus 20 - 20 / 1.20 = 3.333, which gives 6.06.
                int v = VardiyaVeSatislar(da, Urun(grup, 4, 10, 10), Urun(grup, 8, 20, 20));
                var k = da.kazancRaporuCekVardiya(v.ToString(), null, null);
                Assert.Equal(new[] { "20,00", "50,00", "30,00", "6,06" }, new[] { k.maliyetToplam, k.satisToplam, k.kazancToplam, k.kdvToplam });
                Assert.Equal(50m, decimal.Parse(da.kazancRaporuCekVardiya("0", gun, gun).satisToplam) - gunOnce);
                // Both products are in the new group, so the group report for the shift matches
                // the shift totals.
                var g = da.KazancRaporuCekStoklarGrubaGöre(v.ToString(), null, null, grup);
                Assert.Equal(new[] { "20,00", "50,00", "30,00" }, new[] { g.maliyetToplam, g.satisToplam, g.kazancToplam });
                Assert.Equal("50,00", da.KazancRaporuCekStoklarGrubaGöre("0", gun, gun, grup).satisToplam);
                Assert.True(StartTests.Vardiya("VARDİYA KAPAT"));
            }
            finally { Thread.CurrentThread.CurrentCulture = eski; }
        }

        [Fact]
        public void ProfitReportOfAnEarlierShiftGivesThatShift()
        {
            var da = new dataAccess();
            int onceki = VardiyaVeSatislar(da, Urun(maliyet: 4), Urun(maliyet: 8));
            // The second shift's products cost 1 each, so reading it by mistake would show a cost
            // of 4, not 20.
            VardiyaVeSatislar(da, Urun(maliyet: 1), Urun(maliyet: 1));
            var k = da.kazancRaporuCekVardiya(onceki.ToString(), null, null);
            Assert.Equal(new[] { 20.0, 50, 30 }, new[] { k.maliyetToplam, k.satisToplam, k.kazancToplam }.Select(double.Parse));
            Assert.True(StartTests.Vardiya("VARDİYA KAPAT"));
        }

        [Fact]
        public void UserAuditAndStockDetailReports()
        {
            var da = new dataAccess();
            string islem = "SATIŞ SİLDİ " + Kod();
            // Adding an audit line is expected to return 1, the count of rows written.
            Assert.Equal(1, da.kullaniciDenetimSatirEkle("1", islem, DateTime.Today.ToShortDateString(), DateTime.Now.ToLongTimeString()));
            var satir = da.kullaniciDenetimRaporu("1", DateTime.Today.ToShortDateString(), DateTime.Today.ToShortDateString()).Single(l => l.SubItems[1].Text == islem);
            Assert.Equal("KULLANICI", satir.Text);

            var u = Urun();
            string no = da.FaturaNoOlustur();
            da.faturaKaydet(Fatura(no, true, "0", true, DateTime.Now, "0", (u, 2, 10m)), true);
            // Empty date strings still return the one sale, just as today's range does below.
            var h = da.GetStockDetailReport(u.barkod, "", "").Single();
            // The columns checked are the invoice number, the quantity 2 and the amount 2 x 10 =
            // 20, formatted with invariant two decimals so the check holds under any culture.
            Assert.Equal(new[] { no, "2", "20.00" }, new[] { h.SubItems[1].Text, Convert.ToDouble(h.SubItems[2].Text).ToString(), double.Parse(h.SubItems[3].Text).ToString("F2", CultureInfo.InvariantCulture) });
            Assert.Single(da.GetStockDetailReport(u.barkod, DateTime.Today.ToShortDateString(), DateTime.Today.ToShortDateString()));
        }

        [Fact]
        public void BulkPriceChangeIsLoggedInThePriceChanges()
        {
            var da = new dataAccess();
            string grup = "G" + Kod();
            var u = Urun(grup);
            // The group is unique to this test, so listing it gives exactly the one product.
            var liste = da.TopluFiyatDegistir(grup);
            Assert.Equal(u.barkod, liste.Rows.Cast<DataRow>().Single()["barkod"]);
            var urn = da.guncellenenUrunuListedeDuzelt(u.barkod);
            // fiyat shows up in the log as satisFiyati, and fiyat2 is read back from the product's
            // satisFiyati_2 column.
            urn.fiyat = 12.5m; urn.fiyat2 = 13; urn.maliyet = 6;
            da.TopluFiyatGuncelle(urn);
            Assert.Equal(13m, da.GetSelectedProductPrice(u.barkod, "satisFiyati_2"));
            var log = da.FiyatDegisiklikRaporuBarkod(u.barkod, DateTime.Today, DateTime.Today).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 12.5m, 6m }, new object[] { Convert.ToDecimal(log["satisFiyati"]), Convert.ToDecimal(log["maliyet"]) });
            // Substring(5) removes the "ÜRÜN " prefix, so the search runs on part of the name.
            Assert.Single(da.FiyatDeğisiklikRaporuUrunAdi(u.stokAdi.Substring(5), DateTime.Today, DateTime.Today).Rows);
        }

        [Fact]
        public void CustomerStatementAndBalanceFollowInvoicesAndCashEntries()
        {
            var da = new dataAccess();
            string grup = "GENEL";
            var cr = da.cariKayit(new CariDto { Name = "MÜŞTERİ " + Kod(), Phone = Kod(), Group = grup });
            string cariNo = cr.id.ToString();
            string no = da.FaturaNoOlustur();
            // An unpaid sale dated yesterday for 20 x 10 = 200.
            da.faturaKaydet(Fatura(no, true, cariNo, false, DateTime.Now.AddDays(-1), "0", (Urun(), 20, 10m)), true);
            da.kasaHareketiKaydet(Kasa(no, cariNo, "NAKİT", 50, 0, DateTime.Now, 0));

            var ekstre = da.cariExtresi(cariNo, DateTime.Today.AddDays(-2).ToShortDateString(), DateTime.Today.ToShortDateString()).Rows.Cast<DataRow>().ToList();
            // The statement is expected in date order: yesterday's invoice, then today's cash
            // entry.
            Assert.Equal(new[] { DateTime.Today.AddDays(-1), DateTime.Today }, ekstre.Select(r => (DateTime)r["tarih"]));
            Assert.Equal(new object[] { "perakende satış", 200m, "Kasa Hareketi (NAKİT)", 50m }, new object[] { ekstre[0]["aciklama"], Convert.ToDecimal(ekstre[0]["tutar"]), ekstre[1]["aciklama"], Convert.ToDecimal(ekstre[1]["tutar"]) });
            // The balance read through EfCariDal is 200 sold minus 50 paid, which gives 150.
            Assert.Equal(150m, new EfCariDal().GetAll(c => c.id == cr.id).Single().Bakiye);

            Assert.Contains(da.cariListesi(grup).Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id"]) == cr.id);
            Assert.Contains(da.carilerListesiGetir(null).Rows.Cast<DataRow>(), r => Convert.ToInt32(r["id"]) == cr.id);
            // Substring(8) removes "MÜŞTERİ " (eight characters), so the lookup runs on the unique
            // code alone.
            Assert.Equal(cr.id, Convert.ToInt32(da.CariGetirIsim(cr.Name.Substring(8)).Rows[0]["id"]));
            Assert.Equal(cr.id, da.CariBulTelefonNo(cr.Phone).id);
            Assert.Equal(cr.Name, da.CariGetirId(cariNo).Name);
        }

        [Fact]
        public void ProductLookupsReadStockGroupAndStockLevel()
        {
            var da = new dataAccess();
            string grup = "G" + Kod();
            // The category is created with tax section 3, which GetStokGroupId returns for the
            // product at the end.
            new Business.Concrete.DataAccess.ProductCategoryService().StateControl(new Entity.Concrete.DbModels.ProductCategory { Name = grup, OkcTaxSectionId = 3 });
            var u = Urun(grup);
            // 7 bought, then 2 sold: the lookup expects 5 on hand and 7 as acilisMiktari.
            da.faturaKaydet(Fatura(da.FaturaNoOlustur(), false, "1", true, DateTime.Now, "0", (u, 7, 4m)), true);
            da.faturaKaydet(Fatura(da.FaturaNoOlustur(), true, "1", true, DateTime.Now, "0", (u, 2, 10m)), true);

            var k = da.urunKontrolMetodu(u.barkod);
            Assert.Equal(new object[] { u.stokAdi, grup, 10, 5.0, 7.0, 11m }, new object[] { k.stokAdi, k.grupAdi, k.kdv, k.mevcut, k.acilisMiktari, k.fiyat2 });
            Assert.Equal(u.id, da.guncellenenUrunuListedeDuzelt(u.barkod).id);
            var s = da.urunStokBilgisi(u.barkod);
            Assert.Equal(new[] { 5.0, 2.0 }, new[] { double.Parse(s.stokMiktari), double.Parse(s.kritikSeviye) });
            var dt = new DataTable();
            dt.Columns.Add("barkod");
            dt.Rows.Add(u.barkod);
            dt.Rows.Add(Kod());
            // Of the two barcodes, only the first belongs to a product, so exactly one row comes
            // back.
            Assert.Single(da.mevcutUrunKontrolu(dt).Rows);
            Assert.Contains(da.urunGrupListele(), g => g.grupAdi == grup);
            Assert.Contains(da.urunKisaYolBasliklari(), m => m.id == 1);
            Assert.Equal(3, da.GetStokGroupId(u.barkod));
        }

        /// <summary>The template is read from the program's folder; the label goes to the default printer (the cups-pdf queue).</summary>
        [Fact]
        public void WeighingLabelIsPrintedFromItsTemplate()
        {
            string yazici = new System.Drawing.Printing.PrinterSettings().PrinterName;
            Assert.False(string.IsNullOrEmpty(yazici), "no default printer");
            // Runs lpstat for the printer's completed jobs, keeps lines that start with the
            // printer name and a dash, and takes the job number after the dash: a line beginning
            // "queue-17 " gives 17. With no such lines the result is 0.
            Func<int> sonIs = () => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W completed -o " + yazici) { RedirectStandardOutput = true, UseShellExecute = false })
                .StandardOutput.ReadToEnd().Split('\n').Where(l => l.StartsWith(yazici + "-")).Select(l => int.Parse(l.Split(' ')[0].Substring(yazici.Length + 1))).DefaultIfEmpty(0).Max();
            int once = sonIs();
            string eski = Environment.CurrentDirectory;
            // Switched to the test binaries' folder only for the print call, and restored in
            // finally so later tests keep their own directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                var da = new dataAccess();
                var ayr = da.ayarlar();
                // The settings object that ayarlar returned is changed in place before printing,
                // and the test relies on the print call reading these values.
                ayr.barkodYaziciAdi = yazici;
                ayr.firmaAdi = "ÖRNEK GIDA";
                da.TartimEtiketiYaz(Urun().barkod, "120,00", "1,250", "150,00");
            }
            finally { Environment.CurrentDirectory = eski; }
            // Polls every 500 ms for at most 60 tries, about 30 seconds, until a newer completed
            // job number appears.
            for (int i = 0; i < 60 && sonIs() == once; i++)
                Thread.Sleep(500);
            Assert.True(sonIs() > once, "no completed print job");
        }
    }
}
