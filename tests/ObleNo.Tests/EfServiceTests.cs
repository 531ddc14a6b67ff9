/*
 * Exercises the EF data classes and services against the shared program database. Product
 * categories, price definitions, orders with their products and status, cash registers and tax
 * sections are each added, read back, changed and deleted within one test. Two more tests read the
 * device's tax-rate JSON file and build an order view model from a mapped order. Names and
 * barcodes come from Kod and Urun, which the static using brings in from DataLayerTests. The class
 * is in the "program" collection, so it shares one ProgramDatabase fixture with the other classes
 * there.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.Mappings;
using DataRepository.Concrete.EfDal;
using Entity.Concrete.DbModels;
using Entity.Concrete.Dtos;
using ObleNo.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static ObleNo.Tests.DataLayerTests;

namespace ObleNo.Tests
{
    /// <summary>The EF data classes and services without a screen here, the device's tax-rate file and the order view model.</summary>
    [Collection("program")]
    public class EfServiceTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit build ProgramDatabase, which points the connection string
        /// and applies the migrations before any test here runs; the instance itself is not kept.
        /// </summary>
        public EfServiceTests(ProgramDatabase db) { }

        [Fact]
        public void ProductCategoryRenameCarriesItsProducts()
        {
            var s = new ProductCategoryService();
            // The Single lookups below expect exactly one category with this name.
            string ad = "G" + Kod();
            Assert.True(s.StateControl(new ProductCategory { Name = ad, OkcTaxSectionId = 2 }).Success);
            var grup = s.GetAll().Single(c => c.Name == ad);
            // Urun adds a product in the group named ad. Renaming the category must carry that
            // product's stokGrup along, as the next two checks show by barcode and by the new
            // name.
            var u = Urun(ad);
            grup.Name = ad + "X";
            Assert.True(s.StateControl(grup).Success);
            Assert.Equal(ad + "X", new EfProductDal().GetByBarcode(u.barkod).stokGrup);
            Assert.Equal(u.id, new EfProductDal().GetAll(x => x.stokGrup == ad + "X").Single().id);
            Assert.True(s.Delete(grup.Id).Success);
            Assert.DoesNotContain(s.GetAll(), c => c.Id == grup.Id);
        }

        [Fact]
        public void PriceDefinitionIsAddedRenamedAndDeleted()
        {
            var d = new EfPriceDefinitionDal();
            // AddOrUpdate with no Id inserts and returns the row with its generated Id. The next
            // call reuses that Id, so it renames the row instead of adding a second one.
            var p = d.AddOrUpdate(new PriceDefinition { Name = "TOPTAN " + Kod() });
            Assert.NotEqual(0, p.Id);
            d.AddOrUpdate(new PriceDefinition { Id = p.Id, Name = "BAYİ" + p.Id });
            Assert.Equal("BAYİ" + p.Id, d.GetAll().Single(x => x.Id == p.Id).Name);
            // Delete reports whether a row was removed: true the first time, false for the same
            // definition once it is gone.
            Assert.True(d.Delete(p));
            Assert.False(d.Delete(p));
        }

        [Fact]
        public void OrderIsSavedWithItsProductsAndStatus()
        {
            var d = new EfOrderDal();
            // The two products total 10 + 7.5 = 17.5, the sum the read-back check expects.
            var o = d.Add(new Order
            {
                Note = "masa 7", OrderNumber = Kod(), Date = DateTime.Today, Time = new TimeSpan(12, 5, 0), StatusId = 1,
                Products = new List<OrderProduct> { new OrderProduct { Name = "ÇAY", UnitPrice = 5, Quantity = 2, Total = 10, Tax = 10, Barcode = Kod(), UnitName = "ADET" }, new OrderProduct { Name = "SİMİT", UnitPrice = 7.5m, Quantity = 1, Total = 7.5m, Tax = 1, Barcode = Kod(), UnitName = "ADET" } }
            });
            var okunan = d.GetOrder(o.Id);
            // StatusId 1 must come back with its status row named "Yeni Sipariş", so GetOrder
            // loads Status and Products along with the order.
            Assert.Equal(new object[] { "masa 7", "Yeni Sipariş", 17.5m }, new object[] { okunan.Note, okunan.Status.Name, okunan.Products.Sum(p => p.Total) });
            // With Status cleared, Update has only StatusId 4 to go by. The reread through
            // GetOrdersByFilter then shows the status named "Ödenen Sipariş".
            okunan.StatusId = 4; okunan.Status = null;
            d.Update(okunan);
            Assert.Equal("Ödenen Sipariş", d.GetOrdersByFilter(x => x.Id == o.Id).Single().Status.Name);
            Assert.Contains(d.GetOrders(), x => x.Id == o.Id);
            d.Delete(o.Id);
            // After Delete, GetOrder returns null for the missing Id rather than throwing.
            Assert.Null(d.GetOrder(o.Id));
        }

        [Fact]
        public void OrderViewModelShowsTheMappedOrder()
        {
            var order = new Order { Id = 12, Note = "paket", Date = new DateTime(2026, 3, 5), Time = new TimeSpan(9, 4, 3), Status = new OrderStatus { Id = 2, Name = "Paket Sipariş" },
                Products = new List<OrderProduct> { new OrderProduct { UnitPrice = 12.5m, Quantity = 2 }, new OrderProduct { UnitPrice = 4, Quantity = 0.5 } } };
            var dto = OrderMapper.ToDto(order);
            // Status is set on the DTO directly so the view model has a status to show by name.
            dto.Status = order.Status;
            var vm = new OrderViewModel(dto);
            // OrderSum is 12.5 × 2 + 4 × 0.5 = 27, formatted as currency in the current culture.
            // Time shows 9:04:03 as "09:04:03", and OrderNo puts a label before the Id.
            Assert.Equal(new object[] { 12, 27m.ToString("C"), "09:04:03", "Sipariş Numarası: 12", "Paket Sipariş", "paket", new DateTime(2026, 3, 5).ToShortDateString(), 2 },
                new object[] { vm.Id, vm.OrderSum, vm.Time, vm.OrderNo, vm.StatusName, vm.Note, vm.Date, vm.Products.Count });
        }

        [Fact]
        public void CashRegisterNeedsItsProtocolAndIsListedUpdatedAndDeleted()
        {
            var s = new OkcService();
            string no = Kod();
            // Without a ProtokolTypeId the register is refused; with protocol 2 the same name and
            // device number are accepted.
            Assert.False(s.AddOrUpdate(new OkcDto { Name = "KASA", DeviceNo = no }).Success);
            Assert.True(s.AddOrUpdate(new OkcDto { Name = "KASA", DeviceNo = no, ProtokolTypeId = 2 }).Success);
            // GetAll wraps its list in the result's Data; the device number picks out the one
            // register just added.
            var okc = s.GetAll(x => x.DeviceNo == no).Data.Single();
            okc.Name = "KASA 2";
            Assert.True(s.AddOrUpdate(okc).Success);
            Assert.Equal(new object[] { "KASA 2", 2 }, new object[] { s.GetAll(x => x.Id == okc.Id).Data.Single().Name, s.GetAll(x => x.Id == okc.Id).Data.Single().ProtokolTypeId });
            Assert.True(s.Delete(okc.Id).Success);
            Assert.Empty(s.GetAll(x => x.DeviceNo == no).Data);
        }

        [Fact]
        public void TaxSectionRefusesATakenSectionNumber()
        {
            var s = new OkcTaxSectionService();
            // A section number drawn from a wide random range, so an earlier run's section is
            // unlikely to take it.
            int bolum = new Random().Next(1000, 1000000);
            Assert.True(s.StateControl(new OkcTaxSection { SectionId = bolum, TaxRate = 10, SectionName = "GIDA" }).Success);
            var kayit = s.Get(x => x.SectionId == bolum);
            // A second section with the same SectionId is refused with this message, whatever its
            // rate or name.
            Assert.Equal("Bu bölüm zaten kaydedilmiş", s.StateControl(new OkcTaxSection { SectionId = bolum, TaxRate = 20, SectionName = "DİĞER" }).Message);
            kayit.TaxRate = 1;
            // Saving the existing record with its own SectionId passes the duplicate check, so
            // StateControl updates its rate to 1.
            Assert.True(s.StateControl(kayit).Success);
            Assert.Equal(1, s.GetAll().Single(x => x.Id == kayit.Id).TaxRate);
            Assert.True(s.Delete(kayit).Success);
            Assert.Null(s.Get(x => x.SectionId == bolum));
        }

        [Fact]
        public void DeviceTaxRateFileIsRead()
        {
            // The current directory moves to a fresh temp folder and is restored, and the folder
            // deleted, in finally. The relative path the reader resolves therefore lands inside
            // that folder.
            string eski = Environment.CurrentDirectory, klasor = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Kod())).FullName;
            Environment.CurrentDirectory = klasor;
            try
            {
                // the device's fixed Windows path; under Mono it is one file name in the current folder
                string yol = Path.GetFullPath("C:\\ObleNo V2\\OkcResult\\JsonTaxRateData.json");
                // WriteAllText does not create folders, so the directory part of the path is made
                // first.
                Directory.CreateDirectory(Path.GetDirectoryName(yol));
                File.WriteAllText(yol, "[{\"id\":1,\"departmentName\":\"GIDA\",\"departmentIndex\":1,\"taxRate\":1},{\"id\":2,\"departmentName\":\"GENEL\",\"departmentIndex\":2,\"taxRate\":20}]");
                // TaxRateListGet parses the JSON array at that fixed path into entries with
                // departmentName and taxRate, in file order.
                var oranlar = OKC.Ingenico.DeviceSend.FileGetTaxRateReading.TaxRateListGet();
                Assert.Equal(new[] { "GIDA:1", "GENEL:20" }, oranlar.Select(t => t.departmentName + ":" + t.taxRate));
            }
            finally { Environment.CurrentDirectory = eski; Directory.Delete(klasor, true); }
        }
    }
}
