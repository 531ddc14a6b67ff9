/*
 * Tests the sales screen SatisForm and its payment through the fiscal device (OKC) against the
 * shared database. Products and banks are added straight through SdContext. Sales go through
 * UrunEkle and SatisKaydet and are checked in the invoice, invoice detail, stock movement and cash
 * movement tables and in the shift-end report. The device tests reach OkcResultDataWaitForm and
 * ServiceOkcSend by reflection, some through a loopback TcpListener playing the device and others
 * through static fields the wait form shares. Timers on the UI thread answer or close the modal
 * forms that payment and the main menu open.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.LicenseOperations.ViewModel;
using DataRepository.Concrete.Context;
using dataAccessLayer;
using GmpSampleSim;
using OKC.Ingenico.DeviceSend;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ObleNo.Tests
{
    /// <summary>Sales screen (job 8) and its fiscal device payment (job 9).</summary>
    [Collection("program")]
    public class SalesTests
    {
        /// <summary>
        /// Sales are booked into the open shift, so one is opened first when
        /// WorkingPeriodOpenControl finds none.
        /// </summary>
        public SalesTests(ProgramDatabase db)
        {
            if (!new WorkingPeriodService().WorkingPeriodOpenControl())
                StartTests.Vardiya("VARDİYA AÇ");
        }

        internal static string Urun(decimal fiyat, int kdv = 10)
        {
            // A 20-character barcode from a GUID; the product name takes its first six characters.
            string barkod = Guid.NewGuid().ToString("N").Substring(0, 20);
            using (var c = new SdContext())
            {
                c.stok.Add(new Entity.Concrete.OldTableModels.stok { stokAdi = "ÜRÜN " + barkod.Substring(0, 6), barkod = barkod, stokGrup = "GENEL", maliyet = 1m, satisFiyati_1 = fiyat, kdv = kdv, birim = "ADET", resim = "", menu = "GENEL" });
                c.SaveChanges();
            }
            return barkod;
        }

        static banka Banka(int okcBankId)
        {
            using (var c = new SdContext())
            {
                c.banka.Add(new Entity.Concrete.OldTableModels.banka { bankaAdi = "BANKA " + okcBankId, okcBankId = okcBankId, pos = true });
                c.SaveChanges();
            }
            // The bank is read back through bankaListesi to get its id as the screens see it. Last
            // picks the newest row with this device bank id.
            return new dataAccess().bankaListesi().Last(b => b.okcBankId == okcBankId);
        }

        static gunSonuRaporu Rapor(int vardiya)
        {
            var da = new dataAccess();
            da.ayarlar(); // the report reads OdemeButonuAdi from the settings
            // The report is for a single shift, given by its number.
            return da.gunSonuRaporuVardiya(vardiya.ToString());
        }

        [Fact]
        public void CashSaleBooksInvoiceLinesStockOutAndCashInTheOpenShift()
        {
            string b1 = Urun(12.50m), b2 = Urun(4.25m), b3 = Urun(1m);
            int vardiya = new dataAccess().VardiyaNo();
            // The cash total before the sale is read first, since the open shift may already hold
            // other sales.
            decimal nakitOnce = decimal.Parse(Rapor(vardiya).nakitToplami);
            var form = new SatisForm { kullanıcıID = "1" };

            // The second scan of b1 raises its quantity to 2, so the lines are 2 × 12.50, 4.25 and
            // 1. An unknown barcode is refused.
            Assert.True(form.UrunEkle(b1) && form.UrunEkle(b1) && form.UrunEkle(b2) && form.UrunEkle(b3));
            Assert.False(form.UrunEkle(Guid.NewGuid().ToString("N")));
            // Index 2 is the b3 line, which leaves 25 + 4.25 = 29.25.
            form.SatirSil(2);
            Assert.Equal(29.25m, form.Toplam);
            // Passing null for the bank makes this a cash sale; afterwards the screen's lines are
            // cleared.
            string faturaNo = form.SatisKaydet(null);

            Assert.Empty(form.satirlar);
            using (var c = new SdContext())
            {
                var fatura = c.fatura.Single(f => f.faturano == faturaNo);
                Assert.Equal(new object[] { 29.25m, vardiya.ToString(), "1", true }, new object[] { fatura.tutar, fatura.vardiyaID, fatura.kullaniciID, fatura.faturaturu });
                Assert.Equal(new[] { b1 + " 2", b2 + " 1" }.OrderBy(x => x), c.faturaDetay.Where(d => d.faturano == faturaNo).ToList().Select(d => d.barkod + " " + d.miktar).OrderBy(x => x));
                // A sale books stock out only: stokGiris 0, and stokCikis the quantity.
                Assert.Equal(new[] { b1 + " 0 2", b2 + " 0 1" }.OrderBy(x => x), c.stokHaraket.Where(s => s.faturano == faturaNo).ToList().Select(s => s.barkod + " " + s.stokGiris + " " + s.stokCikis).OrderBy(x => x));
                var kasa = c.kasaHaraket.Single(k => k.faturano == faturaNo);
                // The cash movement holds the full amount as NAKİT in this shift, with bank number
                // 0.
                Assert.Equal(new object[] { 29.25m, "NAKİT", vardiya.ToString(), "0" }, new object[] { kasa.kasaGiris, kasa.odemeTipi, kasa.vardiyaID, kasa.bankaNo });
            }
            // b1 had no stock, so selling 2 leaves -2.
            Assert.Equal(-2d, new dataAccess().urunKontrolMetodu(b1).mevcut);
            Assert.Equal(nakitOnce + 29.25m, decimal.Parse(Rapor(vardiya).nakitToplami));
        }

        [Fact]
        public void CardSaleRecordsTheBank()
        {
            // A random device bank id, so the Last lookup in Banka finds this test's bank.
            var bnk = Banka(new Random().Next(100000, 999999));
            var form = new SatisForm { kullanıcıID = "1" };
            form.UrunEkle(Urun(7m));
            // Passing a bank makes this a card sale, recorded as KREDİ KARTI with the bank's id as
            // bankaNo.
            string faturaNo = form.SatisKaydet(bnk);

            using (var c = new SdContext())
            {
                var kasa = c.kasaHaraket.Single(k => k.faturano == faturaNo);
                Assert.Equal(new object[] { 7m, "KREDİ KARTI", bnk.id.ToString() }, new object[] { kasa.kasaGiris, kasa.odemeTipi, kasa.bankaNo });
            }
        }

        [Fact]
        public void WithTheFiscalDeviceADeclinedCardBooksNothing()
        {
            // The device stand-in declines a card payment ending in ,98 kuruş on every try.
            var bnk = Banka(new Random().Next(100000, 999999));
            // The sale total is 10.98, the amount that falls in the declined case.
            string barkod = Urun(10.98m);
            var da = new dataAccess();
            var ayr = da.ayarlar();
            // okcKullanimi sends payment through the fiscal device; it is switched back off in
            // finally.
            ayr.okcKullanimi = true;
            da.ayarlariKaydet(ayr);
            var form = new SatisForm { kullanıcıID = "1" };
            form.UrunEkle(barkod);
            string hataKodu = null;
            bool zamanAsimi = false;
            // After 30 seconds the timer closes every form but the sales form and marks a
            // time-out, so Ode can return.
            var bitis = DateTime.Now.AddSeconds(30);
            // A Windows Forms timer ticks on the UI thread, so it keeps running while Ode waits in
            // the wait form's modal loop.
            var surucu = new Timer { Interval = 200 };
            surucu.Tick += (s, e) =>
            {
                var bekle = Application.OpenForms.OfType<OkcResultDataWaitForm>().FirstOrDefault();
                if (DateTime.Now > bitis)
                {
                    zamanAsimi = true;
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        f.Close();
                }
                else if (bekle != null)
                {
                    T Alan<T>(string ad) => (T)typeof(OkcResultDataWaitForm).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bekle);
                    var liste = Alan<ListView>("listView1");
                    var geri = Alan<Button>("btnBack");
                    // Once the back button shows İPTAL the wait form is clicked shut. Before that,
                    // the single declined row is cancelled, once only.
                    if (geri.Visible && geri.Text == "İPTAL")
                        Tikla(bekle, "btnBack_Click");
                    else if (hataKodu == null && liste.Items.Count == 1)
                    {
                        // Staff pick the declined row and press İPTAL GÖNDER.
                        hataKodu = liste.Items[0].SubItems[2].Text;
                        // seciliSatirIndex is the wait form's selected row, set to the first row
                        // before the cancel handler runs.
                        typeof(OkcResultDataWaitForm).GetField("seciliSatirIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bekle, 0);
                        Tikla(bekle, "btnCartCancel_Click");
                    }
                }
            };
            try
            {
                surucu.Start();
                // Ode is private, so it is invoked by reflection with the bank as the payment.
                typeof(SatisForm).GetMethod("Ode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { bnk });
            }
            finally
            {
                surucu.Stop();
                ayr.okcKullanimi = false;
                da.ayarlariKaydet(ayr);
            }

            Assert.False(zamanAsimi);
            Assert.Equal("05", hataKodu);
            // The declined sale keeps its line on the screen and writes no invoice detail or stock
            // movement.
            Assert.Single(form.satirlar);
            using (var c = new SdContext())
            {
                Assert.False(c.faturaDetay.Any(d => d.barkod == barkod));
                Assert.False(c.stokHaraket.Any(s => s.barkod == barkod));
            }
        }

        [Fact]
        public void MainMenuSalesShowsTheDemoWarningAfterTwentyFiveSalesWithoutALicence()
        {
            var da = new dataAccess();
            var satis = new SatisForm { kullanıcıID = "1" };
            string barkod = Urun(1m);
            // Saves one-lira cash sales until satisSayisi reports at least 26.
            while (int.Parse(da.satisSayisi()) < 26)
            {
                satis.UrunEkle(barkod);
                satis.SatisKaydet(null);
            }
            var acilan = new List<string>();
            // The timer records each open form's type name and closes it, so SatisAc can return.
            using (var t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        acilan.Add(f.GetType().Name);
                        f.Close();
                    }
                };
                t.Start();
                Ekran.Cagir(new AnaMenuForm { kullaniciID = "1", yt = new yetkiler() }, "SatisAc");
            }
            // Without a licence the demo popup comes first, then the sales form, and the demo
            // label colour turns Tomato.
            Assert.Equal(new[] { "FrmDemoPopup", "SatisForm" }, acilan.Distinct());
            Assert.Equal("Tomato", LicenseWarning.Instance().DemoLabelColor);
        }

        /// <summary>The wait form after the device stand-in has answered the sale's request.</summary>
        static OkcResultDataWaitForm Bekleme(params ST_PAYMENT_REQUEST[] odemeler)
        {
            // The wait form starts its send thread on construction; joining threadSend waits for
            // the device's answer before the test goes on.
            var form = new OkcResultDataWaitForm(new ExternalDataGet(null, odemeler.ToList(), 0, (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_REQUEST, null, 1));
            Ekran.Alan<System.Threading.Thread>(form, "threadSend").Join();
            return form;
        }

        /// <summary>
        /// Private static fields of the wait form, so every wait form shares their values.
        /// </summary>
        static FieldInfo Ortak(string ad) => typeof(OkcResultDataWaitForm).GetField(ad, BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// _serverPort is set directly so the service connects to the test's own listener.
        /// </summary>
        static void Port(ServiceOkcSend servis, int port) =>
            typeof(ServiceOkcSend).GetField("_serverPort", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(servis, port);

        [Fact]
        public void DeviceReplyInTwoSegmentsIsReadWhole()
        {
            // Port 0 lets the system pick a free loopback port, read back from LocalEndpoint.
            var cihaz = new TcpListener(IPAddress.Loopback, 0);
            cihaz.Start();
            var servis = new ServiceOkcSend();
            Port(servis, ((IPEndPoint)cihaz.LocalEndpoint).Port);
            var yanit = Task.Run(() =>
            {
                using (var c = cihaz.AcceptTcpClient())
                {
                    var akis = c.GetStream();
                    akis.Read(new byte[8192], 0, 8192);
                    byte[] cevap = Encoding.UTF8.GetBytes("{\"IslemTipi\":4,\"RedCode\":1,\"AlinamayanOdemeToplami\":1250}");
                    // The reply goes out as 20 bytes, a pause, then the rest. ServerMessageSend
                    // must keep reading until it has the whole JSON.
                    akis.Write(cevap, 0, 20);
                    System.Threading.Thread.Sleep(300);
                    akis.Write(cevap, 20, cevap.Length - 20);
                }
            });
            Assert.True(servis.ServisConnect());
            var alinan = servis.ServerMessageSend(new ExternalDataGet(null, null, 0, (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_REQUEST, null, 1));
            yanit.Wait();
            cihaz.Stop();
            // AlinamayanOdemeToplami is unsigned, hence 1250u.
            Assert.Equal(1250u, alinan.AlinamayanOdemeToplami);
        }

        [Fact]
        public void ASaleTheDeviceRejectsWithTypeZeroIsNotFinalized()
        {
            // A single cash payment; payAmount counts kuruş, as 123456 showing as 1.234,56 below
            // bears out.
            var form = Bekleme(new ST_PAYMENT_REQUEST { bankBkmId = 0, payAmount = 500 });
            // the device answers type 0 with a non-zero result code: the sale is rejected
            Ortak("_externalData").SetValue(null, new ExternalDataGet(null, null, 0, 0, null, 5));
            // Tmr_Tick1 reads the shared answer. The form stays open with DialogResult None, and
            // the back button offers İPTAL.
            Ekran.Cagir(form, "Tmr_Tick1");
            Assert.Equal(new object[] { DialogResult.None, "İPTAL" }, new object[] { form.DialogResult, Ekran.Alan<Button>(form, "btnBack").Text });
        }

        [Fact]
        public void AStatusCheckWithTheDeviceUnreachableSendsNothing()
        {
            var form = Bekleme(new ST_PAYMENT_REQUEST { bankBkmId = 0, payAmount = 500 });
            // A type 12 answer with result 1 is fed first, so btnBack_Click goes back to the
            // device.
            Ekran.Cagir(form, "ExternalDataControl", new ExternalDataGet(null, null, 0, 12, null, 1));
            // the device service has stopped since it answered
            var kapali = new TcpListener(IPAddress.Loopback, 0);
            kapali.Start();
            // The shared service is pointed at a port that was just closed, so connecting fails
            // and the only message is the connection error.
            Port((ServiceOkcSend)Ortak("_serviceOkcSend").GetValue(null), ((IPEndPoint)kapali.LocalEndpoint).Port);
            kapali.Stop();
            Assert.Equal(new[] { "OKC CİHAZI İLE BAĞLANTI HATASI..." }, Ekran.Kutular(() => Ekran.Cagir(form, "btnBack_Click")));
        }

        [Fact]
        public void CancellingSendsTheApprovedAmountOverAThousandWithItsKurus()
        {
            var bnk = Banka(new Random().Next(100000, 999999));
            var eski = System.Threading.Thread.CurrentThread.CurrentCulture;
            // tr-TR writes 1234.56 as 1.234,56, the text the list must show.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                // cash 1.234,56 is approved, the card payment ending in ,98 is declined
                var form = Bekleme(new ST_PAYMENT_REQUEST { bankBkmId = 0, payAmount = 123456 }, new ST_PAYMENT_REQUEST { bankBkmId = (uint)bnk.okcBankId, payAmount = 1098 });
                // The first tick loads the device's answer into the list. The shared answer object
                // is taken so its payments can be checked after the cancel.
                Ekran.Cagir(form, "Tmr_Tick1");
                var cevap = (ExternalDataGet)Ortak("_externalData").GetValue(null);
                Assert.Equal("1.234,56", Ekran.Alan<ListView>(form, "listView1").Items[0].SubItems[1].Text);
                // Row 1, the declined card, is selected for cancel; afterwards the answer keeps
                // only the approved 123456.
                typeof(OkcResultDataWaitForm).GetField("seciliSatirIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 1);
                Ekran.Cagir(form, "btnCartCancel_Click");
                Assert.Equal(new uint[] { 123456 }, cevap.Payment.Select(p => p.payAmount));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = eski; }
        }

        /// <summary>
        /// Calls a private event handler by name, with the form itself as sender.
        /// </summary>
        static void Tikla(Form f, string handler) =>
            f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
    }
}
