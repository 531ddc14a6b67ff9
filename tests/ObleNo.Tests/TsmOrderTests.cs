/*
 * Tests how register orders pass between the database and the Hugin register format: listing open
 * orders, building one order's receipt, booking a sale result back as invoice, stock and cash
 * rows, and serving the list over the TSM hub. Siparis stores each order with a unique number and
 * barcodes so results can be found again in the shared database, and Json lets expected documents
 * be written with single quotes. Booking tests open or close a shift first through
 * StartTests.Vardiya; hub tests use a fresh register id, wait for the "Lime" status, and stop the
 * connection in finally.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.Mappings;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Manager;
using Business.Concrete.TSMOperations.Services;
using DataRepository.Concrete.Context;
using DataRepository.Concrete.EfDal;
using Entity.Concrete.DbModels;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace ObleNo.Tests
{
    /// <summary>Registers' orders through HuginOrderManager and the TSM hub link (job 23).</summary>
    [Collection("program")]
    public class TsmOrderTests
    {
        public TsmOrderTests(ProgramDatabase db) { }

        /// <summary>
        /// Product totals are price times quantity and the unit is ADET for whole quantities, KG
        /// otherwise, e.g. ("PEYNİR", 120m, 0.5, 20) gives 60 in KG. Each product gets its own
        /// 20-character barcode, which the booking tests use to find the invoice made from the
        /// order.
        /// </summary>
        static Order Siparis(int statusId, params (string ad, decimal fiyat, double miktar, int kdv)[] urunler)
        {
            return new EfOrderDal().Add(new Order
            {
                Note = "", OrderNumber = "S-" + Guid.NewGuid().ToString("N").Substring(0, 8), Date = DateTime.Today, Time = DateTime.Now.TimeOfDay, StatusId = statusId,
                Products = urunler.Select(u => new OrderProduct { Name = u.ad, UnitPrice = u.fiyat, Quantity = u.miktar, Total = u.fiyat * (decimal)u.miktar, Tax = u.kdv, UnitName = u.miktar % 1 == 0 ? "ADET" : "KG", Cost = 1m, Barcode = Guid.NewGuid().ToString("N").Substring(0, 20) }).ToList()
            });
        }

        /// <summary>
        /// Suits only text with no apostrophes of its own, since every single quote becomes a
        /// double quote.
        /// </summary>
        static JObject Json(string text) => JObject.Parse(text.Replace("'", "\""));

        [Fact]
        public void OrderListHoldsOnlyStatusTwoOrdersWithTheirTotals()
        {
            // 12.50 × 2 + 120 × 0.5 = 85 for the status 2 order; the status 3 order must not be
            // listed.
            var acik = Siparis(2, ("AYRAN", 12.50m, 2, 10), ("PEYNİR", 120m, 0.5, 20));
            var hazir = Siparis(3, ("ÇAY", 5m, 1, 10));

            var liste = Json(new HuginOrderManager().GetOrderList())["OrderList"].ToList();

            var satir = liste.Single(o => (string)o["OrderId"] == acik.Id.ToString());
            // The amount is compared as text formatted with "N" in the current culture; the title
            // below ends with a space.
            Assert.Equal(85m.ToString("N"), (string)satir["OrderAmount"]);
            Assert.Equal($"PKT - {acik.Id} ", (string)satir["OrderTitle"]);
            Assert.DoesNotContain(liste, o => (string)o["OrderId"] == hazir.Id.ToString());
        }

        [Fact]
        public void SingleOrderReceiptHasTheDepartmentOfEachTaxRate()
        {
            // Tax rates 0, 1, 10 and 20 must map to departments 1 to 4; D's half quantity makes it
            // the only weighable line. SalesTotal is 1 + 2 + 3×2 + 4×0.5 = 11.
            var siparis = Siparis(2, ("A", 1m, 1, 0), ("B", 2m, 1, 1), ("C", 3m, 2, 10), ("D", 4m, 0.5, 20));

            var belge = Json(new HuginOrderManager().GetOrder(siparis.Id, "AB12345678"));

            // Sorting by length then text gives a fixed order whatever the line order in the
            // document.
            Assert.Equal(new[] { "0:1", "1:2", "10:3", "20:4" }, belge["SaleItems"].Select(i => i["VatRate"] + ":" + i["DepartmentId"]).OrderBy(x => x.Length).ThenBy(x => x));
            Assert.Equal(new[] { "", "", "", "E" }, belge["SaleItems"].Select(i => (string)i["Weighable"]).OrderBy(x => x));
            Assert.Equal(new object[] { "AB12345678", siparis.Id.ToString(), 11m }, new object[] { (string)belge["Document"]["OkcId"], (string)belge["Document"]["OrderCode"], (decimal)belge["SalesTotal"] });
            // An order id that does not exist gives an empty string instead of a document.
            Assert.Equal("", new HuginOrderManager().GetOrder(int.MaxValue, "AB12345678"));
        }

        [Fact]
        public void SingleOrderReceiptKeepsAnApostropheInAProductName()
        {
            var siparis = Siparis(2, ("KIZ'IN ÇAYI", 5m, 2, 10));

            // Parsed directly, not through Json, because the quote swap would break the
            // apostrophe.
            var belge = JObject.Parse(new HuginOrderManager().GetOrder(siparis.Id, "AB12345678"));

            Assert.Equal("KIZ'IN ÇAYI", (string)belge["SaleItems"][0]["Definition"]);
        }

        [Fact]
        public void SaleResultBooksTheOrderOnceAndCompletesIt()
        {
            if (!new WorkingPeriodService().WorkingPeriodOpenControl())
                StartTests.Vardiya("VARDİYA AÇ");
            var siparis = Siparis(2, ("AYRAN", 12.50m, 2, 10), ("PEYNİR", 120m, 0.5, 20));
            string sonuc = "{'Document':{'OrderCode':'" + siparis.Id + "'},'PayItems':[{'Amount':50.00,'Definition':'NAKİT'},{'Amount':35.00,'Definition':'EFTPOS'}]}";
            string barkod = siparis.Products.First().Barcode;
            int vardiya = new dataAccessLayer.dataAccess().VardiyaNo();

            // Sent twice; the Single lookups below prove the second call booked nothing more.
            new HuginOrderManager().SetReceiptDocument(sonuc);
            new HuginOrderManager().SetReceiptDocument(sonuc);

            using (var c = new SdContext())
            {
                string faturaNo = c.faturaDetay.Single(d => d.barkod == barkod).faturano;
                var fatura = c.fatura.Single(f => f.faturano == faturaNo);
                Assert.Equal(new object[] { 85m, vardiya.ToString() }, new object[] { fatura.tutar, fatura.vardiyaID });
                Assert.Equal(2, c.faturaDetay.Count(d => d.faturano == faturaNo));
                // Stock-out 2 and 0.5 with stock-in 0, formatted with the invariant culture so the
                // decimal separator is a point.
                Assert.Equal(new[] { "0 0.5", "0 2" }, c.stokHaraket.Where(s => s.faturano == faturaNo).ToList().Select(s => s.stokGiris + " " + s.stokCikis.ToString(System.Globalization.CultureInfo.InvariantCulture)).OrderBy(x => x));
                // The EFTPOS payment is booked as KREDİ KARTI, while cash stays NAKİT.
                Assert.Equal(new[] { "35 KREDİ KARTI", "50 NAKİT" }, c.kasaHaraket.Where(k => k.faturano == faturaNo).ToList().Select(k => $"{k.kasaGiris:0} {k.odemeTipi}").OrderBy(x => x));
                // Status 4 is the order's status after booking.
                Assert.Equal(4, c.Orders.Single(o => o.Id == siparis.Id).StatusId);
            }
        }

        [Fact]
        public void StoredOrderKeepsItsStatusAndNumber()
        {
            var siparis = Siparis(3, ("SU", 3m, 1, 10));
            var dto = OrderMapper.ToDto(new EfOrderDal().GetOrder(siparis.Id));
            Assert.Equal(siparis.OrderNumber, dto.OrderNumber);
            using (var c = new SdContext())
                Assert.Equal(c.OrderStatuses.Single(s => s.Id == 3).Name, new OrderOkcModel(dto).StatusName);
        }

        [Fact]
        public void SaleResultWithNoOpenShiftIsBookedToShiftOne()
        {
            // With every shift closed, the booking must fall back to shift "1".
            if (new WorkingPeriodService().WorkingPeriodOpenControl())
                StartTests.Vardiya("VARDİYA KAPAT");
            var siparis = Siparis(2, ("AYRAN", 10m, 1, 10));

            new HuginOrderManager().SetReceiptDocument("{'Document':{'OrderCode':'" + siparis.Id + "'},'PayItems':[{'Amount':10.00,'Definition':'NAKİT'}]}");

            using (var c = new SdContext())
            {
                string barkod = siparis.Products.First().Barcode, faturaNo = c.faturaDetay.Single(d => d.barkod == barkod).faturano;
                Assert.Equal("1", c.fatura.Single(f => f.faturano == faturaNo).vardiyaID);
                Assert.Equal(4, c.Orders.Single(o => o.Id == siparis.Id).StatusId);
            }
        }

        [Fact]
        public void TsmServiceAnswersTheHubsOrderListRequest()
        {
            Siparis(2, ("SU", 3m, 1, 10));
            string kasa = "T2" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var bagli = new ManualResetEventSlim();
            var tsm = new TsmService();
            // StartAsync is not awaited; the "Lime" status colour sets the event, and the test
            // waits up to 20 seconds for it.
            tsm.ConnectStatusChange += renk => { if (renk == "Lime") bagli.Set(); };
            tsm.StartAsync(new List<string> { kasa });
            try
            {
                Assert.True(bagli.Wait(TimeSpan.FromSeconds(20)), "hub bağlantısı kurulamadı");
                // The POST goes through the local hub on port 5080 to the register named in the
                // path; the reply must equal GetOrderList's own output exactly.
                var istek = (HttpWebRequest)WebRequest.Create($"http://127.0.0.1:5080/tsm/{kasa}/GetOrderList");
                istek.Method = "POST";
                istek.ContentLength = 0;
                istek.Timeout = 20000;
                using (var cevap = istek.GetResponse())
                using (var okuyucu = new StreamReader(cevap.GetResponseStream()))
                    Assert.Equal(new HuginOrderManager().GetOrderList(), okuyucu.ReadToEnd());
            }
            finally
            {
                tsm.StopConnect();
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task HeartbeatStartsADisconnectedConnectionAgain()
        {
            var bagli = new ManualResetEventSlim();
            string kasa = "T3" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var tsm = new TsmService();
            tsm.ConnectStatusChange += renk => { if (renk == "Lime") bagli.Set(); };
            tsm.StartAsync(new List<string> { kasa });
            try
            {
                Assert.True(bagli.Wait(TimeSpan.FromSeconds(20)), "hub bağlantısı kurulamadı");
                // Drops the connection and waits a second before the heartbeat runs.
                tsm.StopConnect();
                Thread.Sleep(1000);

                // After two pings the status must be "Lime" again.
                await tsm.PingAsync();
                await tsm.PingAsync();

                Assert.Equal("Lime", tsm.StatusColor);
                // The new connection registered the register again, so the hub reaches it.
                var istek = (HttpWebRequest)WebRequest.Create($"http://127.0.0.1:5080/tsm/{kasa}/GetOrderList");
                istek.Method = "POST";
                istek.ContentLength = 0;
                using (var cevap = istek.GetResponse())
                    Assert.Equal(HttpStatusCode.OK, ((HttpWebResponse)cevap).StatusCode);
            }
            finally
            {
                tsm.StopConnect();
            }
        }
    }
}
