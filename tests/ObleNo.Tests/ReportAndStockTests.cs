/*
 * Drives Windows Forms screens through the Ekran helpers against the shared program database. It
 * covers the product sales report, the scale PLU slot table and its text file, and stock counts
 * with their list. The helpers at the end create data: Urun adds products through SdContext,
 * Fatura books invoices through dataAccess, and Say saves counts on the count screen. Each test
 * names its products with a random suffix. Tests that change the scale flag code, the current
 * directory or the culture put them back in finally, since later tests in the collection read the
 * same settings.
 */
using dataAccessLayer;
using DataRepository.Concrete.Context;
using Entity.Concrete.OldTableModels;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ObleNo.Tests
{
    // Product sales report, scale PLU table and stock counts through their screens.
    [Collection("program")]
    public class ReportAndStockTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit create and migrate the database before these tests run.
        /// </summary>
        public ReportAndStockTests(ProgramDatabase db) { }

        [Fact]
        public void SalesReportTotalsTheInvoicesInTheDateRangeOnly()
        {
            // Group and product names carry a random suffix, so the search box and the group
            // button match only this test's rows.
            string grup = "RAPOR " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
            stok urun = Urun("RAPOR ÜRÜNÜ " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), grup, 10.50m, 0);
            var gun = new DateTime(2021, 3, 10);
            // Three sales on consecutive days of 2, 3 and 4 units at 10.50; only the first two
            // days fall in the range picked below.
            Fatura(urun, gun, 2, 10.50m, satis: true);
            Fatura(urun, gun.AddDays(1), 3, 10.50m, satis: true);
            Fatura(urun, gun.AddDays(2), 4, 10.50m, satis: true);

            using (var form = Ekran.Ac(new urunSatisRaporu()))
            {
                // The range runs from the first day to the next and includes both. The report
                // should sum 2 + 3 = 5 units and 5 × 10.50 = 52.5.
                Ekran.Alan<DateTimePicker>(form, "ilkTarih").Value = gun;
                Ekran.Alan<DateTimePicker>(form, "sonTarih").Value = gun.AddDays(1);
                Ekran.Alan<TextBox>(form, "txtUrunAra").Text = urun.stokAdi;
                var liste = Ekran.Alan<ListView>(form, "lstÜrünListesi");
                // The same totals must hold after the name search and again after the group
                // button, so both filters keep the date range.
                Action toplamlar = () =>
                {
                    ListViewItem satir = liste.Items.Cast<ListViewItem>().Single();
                    // A row reads name, quantity, amount formatted with N in the current culture,
                    // and barcode.
                    Assert.Equal(new[] { urun.stokAdi, "5", 52.5.ToString("N"), urun.barkod }, satir.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                    Assert.Equal("5", Ekran.Alan<TextBox>(form, "txtToplamAdet").Text);
                    Assert.Equal(52.5.ToString("N"), Ekran.Alan<TextBox>(form, "txtSonucDeğer").Text);
                };
                toplamlar();
                // Calls the group-button handler with the button whose text is this test's group
                // as sender.
                Ekran.Cagir(form, "BtnGrup_Click", Ekran.Alan<FlowLayoutPanel>(form, "flwGrupBtn").Controls.Cast<Control>().Single(b => b.Text == grup), EventArgs.Empty);
                toplamlar();

                // The per-product detail takes the report's dates: one row per invoice.
                using (var detay = Ekran.Ac(new urunSatisReportDetayForm(new dataAccess(), urun.barkod, urun.stokAdi)))
                {
                    // The two invoices in range are listed, and the detail totals them to the
                    // report's 5 units and 52.5.
                    Assert.Equal(2, detay.lstSatislar.Items.Count);
                    Assert.Equal(5, detay.toplamMiktar);
                    Assert.Equal(52.5, detay.toplamTutar);
                }
            }
        }

        [Fact]
        public void PluTextFileHasTheFixedWidthLineOfAScaleProduct()
        {
            var da = new dataAccess();
            // ayarlar reads the settings. The flag code changed below is written back in finally
            // so other tests see the old one.
            ayarlarNesnesi ayr = da.ayarlar();
            string eskiBayrak = ayr.teraziBayrakKodu, eskiDizin = Environment.CurrentDirectory;
            CultureInfo eskiKultur = Thread.CurrentThread.CurrentCulture;
            // The files go under the tests' own home, which each run starts afresh.
            string dizin = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "plu");
            try
            {
                // With flag 27, products whose barcode starts with 27 are the ones the PLU screen
                // takes up.
                ayr.teraziBayrakKodu = "27";
                da.ayarlariKaydet(ayr);
                // The scale file takes the price as written by a Turkish Windows.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                // Its barcode is 27 and five random digits. The PLU line takes those five digits,
                // the price 12,50 as 1250 and the shelf life 5.
                stok urun = Urun("DANA KIYMA " + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(), "GENEL", 12.50m, 5, "27" + new Random().Next(10000, 99999));
                // The files take the five characters after the flag: a shorter scale barcode gets no slot.
                stok kisa = Urun("KISA KIYMA " + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(), "GENEL", 12.50m, 5, "27" + new Random().Next(100, 999));
                // As with the device's tax-rate file, the fixed C:\PLU path resolves against the
                // current directory where it is not rooted, so the file lands in dizin.
                Directory.CreateDirectory(dizin);
                Environment.CurrentDirectory = dizin;
                using (var form = Ekran.Ac(new pluNoForm()))
                {
                    // btnYeniPlular gives the new scale products their slots, which the pluNo
                    // lookup below relies on. DosyaOluştur must then write the files without
                    // showing a message.
                    form.btnYeniPlular.PerformClick();
                    Assert.Empty(Ekran.Kutular(() => Ekran.Cagir(form, "DosyaOluştur")));
                }
                // The slot number is read back from pluTablosu because the screen assigns it.
                int pluNo = Convert.ToInt32(ProgramDatabase.Scalar("SELECT pluNo FROM pluTablosu WHERE stokId = @id", new SqlParameter("id", urun.id)));
                // The fixed-width line is built as follows. The id is left-aligned in 5 and pluNo
                // right-aligned in 5, then seven spaces. Next come the digits after the flag,
                // left-aligned in 10, and the name, left-aligned in 50. It ends with 1250 for
                // 12,50 and the shelf life 5.
                string beklenen = string.Format("{0,-5}{1,5}       {2,-10}{3,-50}         1250                5", urun.id, pluNo, urun.barkod.Substring(2), urun.stokAdi);
                // The file is read as ISO-8859-9 so that Turkish letters in the name compare
                // equal.
                Assert.Contains(beklenen, File.ReadAllLines("C:\\PLU\\PLUFILE.txt", Encoding.GetEncoding("iso-8859-9")));
                // The product with only three digits after the flag gets no slot at all.
                Assert.Equal(0, Convert.ToInt32(ProgramDatabase.Scalar("SELECT COUNT(*) FROM pluTablosu WHERE stokId = @id", new SqlParameter("id", kisa.id))));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = eskiKultur;
                Environment.CurrentDirectory = eskiDizin;
                ayr.teraziBayrakKodu = eskiBayrak;
                da.ayarlariKaydet(ayr);
            }
        }

        [Fact]
        public void PluSlotRefusesAShortScaleBarcodeAndAHeaderClickPicksNoRow()
        {
            var da = new dataAccess();
            ayarlarNesnesi ayr = da.ayarlar();
            // The old flag is kept to be written back in finally.
            string eskiBayrak = ayr.teraziBayrakKodu;
            try
            {
                // A flag of its own, so that no other test's EKSİK ÜRÜNLER takes the short barcode.
                ayr.teraziBayrakKodu = "28";
                da.ayarlariKaydet(ayr);
                // The same five digits give the scale barcode (28 + kod) and the short one (28 +
                // its first three digits).
                string kod = new Random().Next(10000, 99999).ToString();
                stok terazi = Urun("TERAZİ ÜRÜNÜ " + kod, "GENEL", 10m, 3, "28" + kod);
                stok kisa = Urun("KISA BARKOD " + kod, "GENEL", 10m, 3, "28" + kod.Substring(0, 3));
                // pluSatiriKaydet gives the scale product its slot directly, so the grid has a row
                // for it.
                da.pluSatiriKaydet(terazi.id.ToString());
                using (var form = Ekran.Ac(new pluNoForm()))
                {
                    var liste = Ekran.Alan<DataGridView>(form, "dtgListe");
                    // The grid row is found by stokId, since its position depends on rows other
                    // tests left behind.
                    int satir = liste.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["stokId"].Value.ToString() == terazi.id.ToString()).Index;
                    // The files and the printout take the five characters after the flag.
                    Assert.Equal(new[] { "ÜRÜN BARKODU TERAZİ İÇİN UYGUN GÖRÜNMÜYOR..." }, Sec(form, satir, kisa.barkod));
                    // The header of the name column (row -1) sorts; it is no slot to fill.
                    Assert.Empty(Sec(form, -1, terazi.barkod));
                    // Neither the refused pick nor the header click changed the row, which still
                    // holds the scale product's barcode.
                    Assert.Equal(terazi.barkod, liste["barkod", satir].Value);
                }
                // Still exactly one slot for the scale product, so neither click added another.
                Assert.Equal(1, Convert.ToInt32(ProgramDatabase.Scalar("SELECT COUNT(*) FROM pluTablosu WHERE stokId = @id", new SqlParameter("id", terazi.id))));
            }
            finally
            {
                ayr.teraziBayrakKodu = eskiBayrak;
                da.ayarlariKaydet(ayr);
            }
        }

        [Fact]
        public void TeraziPluTextFileKeepsTheRowsBeforeAShortBarcodeAndIsClosed()
        {
            string eskiDizin = Environment.CurrentDirectory;
            // This test uses its own folder, apart from the other PLU test's, so the file read
            // below holds only this screen's output.
            string dizin = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "terazi");
            try
            {
                Directory.CreateDirectory(dizin);
                Environment.CurrentDirectory = dizin;
                // The screen shows a message of its own while it opens; it is answered here.
                teraziPluForm form = null;
                Ekran.Kutular(() => form = Ekran.Ac(new teraziPluForm()));
                using (form)
                {
                    var liste = Ekran.Alan<ListView>(form, "lstView");
                    // The list gets two hand-made rows: barcode 2712345, five digits after the
                    // flag, and 27123, only three, with prices written with a comma.
                    liste.Items.Clear();
                    liste.Items.Add(new ListViewItem(new[] { "1", "1", "2712345", "DANA KIYMA", "8", "12,50", "5" }));
                    liste.Items.Add(new ListViewItem(new[] { "2", "2", "27123", "KUZU KIYMA", "8", "10,00", "5" }));
                    // Record.Exception catches any fault the short row raises, and Kutular answers
                    // any messages, so the test goes on to read what was written.
                    Ekran.Kutular(() => Record.Exception(() => Ekran.Cagir(form, "btnDosyaOluştur_Click")));
                }
                // Only the first row reaches the file. It holds id 1, PLU 1, the digits 12345
                // after 27, the name padded to 50, 12,50 as 1250 and the shelf life 5
                // right-aligned in 17.
                Assert.Equal(new[] { "1        1       12345     " + "DANA KIYMA".PadRight(50) + "         1250" + "5".PadLeft(17) }, File.ReadAllLines("C:\\PLU\\PLUFILE.txt", Encoding.GetEncoding("iso-8859-9")));
            }
            finally
            {
                Environment.CurrentDirectory = eskiDizin;
            }
        }

        [Fact]
        public void ACountIsSavedReadBackAndCorrectedThroughTheList()
        {
            // A product priced 6 with no stock; the purchase of 10 at cost 4 puts 10 on hand.
            stok urun = Urun("SAYIM ÜRÜNÜ " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), "GENEL", 6m, 0);
            Fatura(urun, DateTime.Today, 10, 4m, satis: false);
            // Counting 7 against 10 on hand gives a difference of -3, and at cost 4 a value
            // difference of -12, as the next check reads back.
            int id = Say(urun, "7");
            var da = new dataAccess();
            // sayimUpdate returns the count's detail rows with their figures as strings, which are
            // parsed to doubles for the compare.
            dataAccessLayer.sayimDetay satir = da.sayimUpdate(id.ToString()).Single();
            Assert.Equal(new[] { 10d, 7d, -3d, 4d, -12d }, new[] { satir.mevcut, satir.sayilan, satir.fark, satir.maliyet, satir.fiyatFarki }.Select(double.Parse));
            // Saving the count sets the stock on hand to the counted 7.
            Assert.Equal(7d, new dataAccess().sayilacakStokBarkod(urun.barkod).mevcut);

            // SAYIMLAR: the list hands the chosen count to the count screen, which rewrites it.
            using (var sayim = Ekran.Ac(new sayimForm()))
            using (var liste = new sayimListesi())
            {
                // idTasiEvent passes a count id to sayimYukle, which loads that count into the
                // open count screen. btnDuzelt_Click raises the event for the selected row.
                liste.idTasiEvent += sayim.sayimYukle;
                Ekran.Ac(liste);
                var lst = Ekran.Alan<ListView>(liste, "lstSayimlar");
                lst.Items.Cast<ListViewItem>().Single(i => i.Text == id.ToString()).Selected = true;
                Assert.Empty(Ekran.Kutular(() => Ekran.Cagir(liste, "btnDuzelt_Click")));
                Assert.Equal("7", sayim.dtgSayim["sayilan", 0].Value);
                // Changing SAYILAN to 12 and recalculating row 0 makes the difference +2 and the
                // value difference 2 × 4 = 8 when the same count is saved again.
                sayim.dtgSayim["sayilan", 0].Value = "12";
                sayim.hesapla(0);
                Assert.Equal(1, sayim.kaydet());
            }
            satir = new dataAccess().sayimUpdate(id.ToString()).Single();
            Assert.Equal(new[] { 10d, 12d, 2d, 8d }, new[] { satir.mevcut, satir.sayilan, satir.fark, satir.fiyatFarki }.Select(double.Parse));
            // Stock follows the corrected count and is now 12.
            Assert.Equal(12d, new dataAccess().sayilacakStokBarkod(urun.barkod).mevcut);
        }

        [Fact]
        public void DeletingACountRemovesItsStockMovements()
        {
            stok urun = Urun("SİLİNEN SAYIM " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), "GENEL", 6m, 0);
            Fatura(urun, DateTime.Today, 10, 4m, satis: false);
            // The count of 4 takes stock from 10 down to 4 before the count is deleted.
            int id = Say(urun, "4");
            Assert.Equal(4d, new dataAccess().sayilacakStokBarkod(urun.barkod).mevcut);
            using (var liste = Ekran.Ac(new sayimListesi()))
            {
                var lst = Ekran.Alan<ListView>(liste, "lstSayimlar");
                lst.Items.Cast<ListViewItem>().Single(i => i.Text == id.ToString()).Selected = true;
                // Kutular answers the confirmation with Yes and returns both messages in the order
                // they were shown.
                Assert.Equal(new[] { "BU İŞLEMİ SİLMEK İSTYEDİĞİNİZE EMİN MİSİNİZ....", "SAYIM SİLİNDİ..." }, Ekran.Kutular(() => Ekran.Cagir(liste, "btnSil_Click"), DialogResult.Yes));
                Assert.DoesNotContain(lst.Items.Cast<ListViewItem>(), i => i.Text == id.ToString());
            }
            Assert.Empty(new dataAccess().sayimUpdate(id.ToString()));
            // The count's stock movements are booked under SYM followed by the count id. Deleting
            // the count removes them, so stock returns to the purchased 10.
            Assert.Equal(0, Convert.ToInt32(ProgramDatabase.Scalar("SELECT COUNT(*) FROM stokHaraket WHERE faturano = @f", new SqlParameter("f", "SYM" + id))));
            Assert.Equal(10d, new dataAccess().sayilacakStokBarkod(urun.barkod).mevcut);
        }

        /// <summary>
        /// Counts one product on the count screen (barcode entry, SAYILAN, KAYDET) and returns the new count's id.
        /// </summary>
        static int Say(stok urun, string sayilan)
        {
            // A count screen is opened and disposed for each count; barkodEkle returns the grid
            // row the product went into.
            using (var sayim = Ekran.Ac(new sayimForm()))
            {
                int satir = sayim.barkodEkle(urun.barkod);
                sayim.dtgSayim["sayilan", satir].Value = sayilan;
                // hesapla recomputes the row from the new SAYILAN before kaydet saves it and
                // returns the count's id.
                sayim.hesapla(satir);
                return sayim.kaydet();
            }
        }

        /// <summary>
        /// Clicks the product-name cell of a PLU row (-1: the column header), picks the product with
        /// this barcode in the picker if one opens, and gives back the messages shown and any fault.
        /// </summary>
        static List<string> Sec(pluNoForm form, int satir, string barkod)
        {
            // The messages from Kutular and the type name of any picker fault are collected in one
            // list.
            var olanlar = new List<string>();
            // A Windows Forms timer ticks on the UI thread even inside a modal loop. It can
            // therefore find and drive the picker the click opens.
            using (var t = new System.Windows.Forms.Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    StokEkleForm secici = Application.OpenForms.OfType<StokEkleForm>().FirstOrDefault();
                    if (secici == null) return;
                    // The timer stops at the first picker it finds, so only one pick is tried.
                    t.Stop();
                    // urunAktar takes the list index of the row whose text is the barcode. If no
                    // row matches, First throws; the fault is recorded by type name and the picker
                    // is closed, so the click can return.
                    try { secici.urunAktar(secici.lstUrunler.Items.Cast<ListViewItem>().First(i => i.Text == barkod).Index); }
                    catch (Exception ex) { olanlar.Add(ex.GetType().Name); secici.Close(); }
                };
                t.Start();
                // The handler is called directly with column 2 and the given row, and Kutular
                // collects the messages it shows.
                olanlar.AddRange(Ekran.Kutular(() => Ekran.Cagir(form, "dtgListe_CellClick", null, new DataGridViewCellEventArgs(2, satir))));
            }
            return olanlar;
        }

        static stok Urun(string ad, string grup, decimal fiyat, int omur, string barkod = null)
        {
            using (var c = new SdContext())
            {
                // The group row is added only when missing, so repeated calls with GENEL add no
                // duplicates.
                if (!c.stokGrup.Any(g => g.grupAdi == grup))
                    c.stokGrup.Add(new stokGrup { grupAdi = grup });
                // Without a barcode, the first 13 characters of a GUID are used; kdv 8, unit ADET
                // and menu GENEL are fixed.
                var urun = new stok { stokAdi = ad, barkod = barkod ?? Guid.NewGuid().ToString("N").Substring(0, 13), stokGrup = grup, satisFiyati_1 = fiyat, kdv = 8, birim = "ADET", teraziUrunOmru = omur, menu = "GENEL" };
                c.stok.Add(urun);
                // SaveChanges fills urun.id, which callers use to find PLU slots and count rows.
                c.SaveChanges();
                return urun;
            }
        }

        /// <summary>
        /// Books a sale (stock out) or a purchase (stock in, cost from the price) as the screens do.
        /// </summary>
        static void Fatura(stok urun, DateTime tarih, int miktar, decimal fiyat, bool satis)
        {
            var da = new dataAccess();
            // One fresh invoice number ties the header, the detail line and the stock movement
            // together.
            string faturaNo = da.FaturaNoOlustur();
            var ft = new faturaNesnesi
            {
                faturaNo = faturaNo, cariNo = "0", cariAdi = "YENİ SATIŞ", iskonto = "0", tutar = (miktar * fiyat).ToString("N"), vardiya_id = "0",
                faturaTarihi = tarih.ToShortDateString(), saat = "12:00", kullanici_id = "1", faturaTuru = satis, faturaTipi = !satis,
                aciklama = satis ? "perakende satış" : "ALIŞ FATURASI",
                faturaDetay = new List<faturaDetayNesnesi> { new faturaDetayNesnesi { faturaNo = faturaNo, barkod = urun.barkod, stokId = urun.id.ToString(), stokAdi = urun.stokAdi, miktar = miktar.ToString("N"), birim = "ADET", fiyat = fiyat.ToString("N"), kdv = "8", iskonto = "0", maliyet = fiyat.ToString("N"), vardiyaId = "0", kullaniciId = "1" } },
                stokHareket = new List<StokHareketNesnesi> { new StokHareketNesnesi { faturaNo = faturaNo, barkod = urun.barkod, stokCikis = miktar.ToString(), stokGiris = miktar.ToString(), hareketTipi = satis } }
            };
            da.faturaKaydet(ft, true);
        }
    }
}
