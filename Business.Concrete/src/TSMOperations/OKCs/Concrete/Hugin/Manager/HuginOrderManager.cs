/*
 * Turns stored orders into the single-quoted JSON that registers read, and books a register's sale
 * result back into the database. GetOrderList and GetOrder read through one EfOrderDal and return
 * serialized text with every double quote replaced by a single quote. SetReceiptDocument takes the
 * reverse path. It parses the register's receipt, finds the order through Document.OrderCode
 * (which GetOrder filled with the order id), writes an invoice with stock lines and one cash entry
 * per payment, and finally moves the order to status 4. Each method logs an exception and rethrows
 * it with only its message.
 */
using Business.Concrete.TSMOperations.DataAccess.Entities.Hugin;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities.OrderEntityModels;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities.ResponseModels;
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Helpers;
using Business.Concrete.Mappings;
using DataRepository.Concrete.EfDal;
using dataAccessLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Logs = Business.Concrete.Tools.Logs;
namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Manager
{
    public class HuginOrderManager
    {
        #region Constructor
        public HuginOrderManager()
        {
            _efOrderDal = new EfOrderDal();
        }
        /// <summary>
        /// Created once per manager and reused by every call. Because TsmService keeps a single
        /// manager, all hub requests share it.
        /// </summary>
        private EfOrderDal _efOrderDal;
        #endregion

        public string GetOrderList()
        {
            try
            {
                var order = new ListOrder();

                // Only orders with StatusId 2 are listed. SetReceiptDocument moves a sold order to
                // 4, which removes it from this list.
                var orders = _efOrderDal.GetOrdersByFilter(x => x.StatusId == 2);
                var list = new List<OrderInfo>();
                foreach (var item in orders)
                {
                    // The amount sums the products' Total values and formats the result with "N".
                    // For example, Totals of 12.5 and 7.25 give 19.75, shown with two decimals in
                    // the current culture's number format.
                    var data = new OrderInfo() { OrderId = item.Id.ToString(), OrderTitle = $"PKT - {item.Id} ", OrderAmount = item.Products.Sum(x => x.Total).ToString("N") };
                    list.Add(data);
                    // OrderList is assigned only inside the loop, so with no matching orders it
                    // stays null and the result is {'OrderList':null}.
                    order.OrderList = list;
                }
                // The quote replacement runs over the whole serialized text, so any double quote
                // inside a title or amount becomes a single quote too.
                return JsonConvert.SerializeObject(order).Replace("\"", "'");
            }
            catch(Exception ex)
            {
                Logs.TsmLog.Log("[GetOrderList][Exception] - " + ex.Message);
                throw new Exception(ex.Message);
            }

        }
        public string GetOrder(int Id, string okcId)
        {
            try
            {
                ReceiptDocument data = null;
                var order = _efOrderDal.GetOrder(Id);

                if (order == null)
                {
                    Logs.TsmLog.Log($"Olmayan sipariş çekilmeye çalışıldı. Sipariş No: {Id} / OkcNo: {okcId}");
                    // A missing order yields an empty string rather than JSON, and the caller
                    // forwards it unchanged.
                    return "";
                }
                // The wrapper computes Products and OrderSum on demand from the mapped DTO.
                var dataOrder = new OrderOkcModel(Business.Concrete.Mappings.OrderMapper.ToDto(order));
                if (dataOrder != null)
                {
                    data = new ReceiptDocument();
                    data.Document.OkcId = okcId;
                    data.Document.OkcPassword = "";
                    data.Document.DocumentType = 1;
                    data.Document.DocumentNo = order.Id;
                    // The document date is the moment of the request, not the order's own date,
                    // written as year-month-day, a T, then hour:minute:second.
                    data.Document.DocumentDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    data.Document.ZNo = 5;
                    data.Document.CashierNum = 0;
                    data.Document.FooterNotes = new List<string>();
                    // OrderCode carries the order id as text. SetReceiptDocument later parses it
                    // back to find this order when the register's sale result arrives.
                    data.Document.OrderCode = order.Id.ToString();
                    data.Document.TokenId = "";
                    data.Document.CustomTags = new List<string>();
                    data.Document.DocumentStatus = "0";
                    foreach (var item in dataOrder.Products)
                    {
                        // Each product line's department comes from the tax-rate table: for
                        // example, rate 10 gives department 3. A rate outside 0, 1, 10 and 20
                        // makes SingleOrDefault return null, the lookup throws, and GetOrder ends
                        // in its catch. Weighable is empty for unit "ADET" and "E" for any other
                        // unit.
                        ItemInfo itemInfo = new ItemInfo()
                        {
                            Quantity = item.Quantity,
                            Amount = item.Total,
                            PLUNo = 0,
                            DepartmentId = Department.Departments.Where(x => x.TaxRate == item.TaxRate).SingleOrDefault().DepartmentId,
                            VatRate = item.TaxRate,
                            Definition = item.Name,
                            Barcode = item.Barcode,
                            ReferenceCode = "",
                            Weighable = item.UnitName == "ADET" ? "" : "E",
                            Price = item.Price,
                            SalesPerson = 0,
                            ProductSerialNum = "",
                            StockControl = 0
                        };
                        data.SaleItems.Add(itemInfo);
                    }
                    // OrderSum adds up unit price times quantity across all products.
                    data.SalesTotal = dataOrder.OrderSum; /*Belgenin toplamı*/
                    data.SalesPerson = "0";   /*Satış noktası*/
                    data.DiscountCode = "";     /*Promosyonun Noktalı virgül ile ayrılmış kimlik isimleri*/

                    data.CustomerInfo = new CustomerInfo() { Name = "", ID = "" };
                    data.InvoiceNo = "";
                }
                // An apostrophe inside a value (a product name, for example) is written as \u0027,
                // so it cannot end the single-quoted string that the register reads.
                return JsonConvert.SerializeObject(data).Replace("'", "\\u0027").Replace("\"", "'");
            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log("[GetOrder][exception] - " + ex.Message);
                throw new Exception(ex.Message);
            }
        }
        public void SetReceiptDocument(string document)
        {
            try
            {
                // Newtonsoft leaves the initialized empty list in place when the reply omits
                // PayItems, so a reply without payments is logged and nothing is booked.
                ResponseReceiptDocument data = JsonConvert.DeserializeObject<ResponseReceiptDocument>(document);
                if (data.PayItems.Count == 0)
                {
                    Logs.TsmLog.Log("[SetReceipDocument][Information] PayItem.Count = 0 geldi");
                    return;
                }
                // OrderCode must parse as an integer.
                var order = _efOrderDal.GetOrder(int.Parse(data.Document.OrderCode));

                // Status 4 marks an order already booked, so a repeated reply for the same order
                // writes no second invoice or cash entries.
                if (order != null && order.StatusId == 4)
                {
                    Logs.TsmLog.Log($"[SetReceipDocument][Information] Sipariş zaten tamamlanmış. Sipariş No: {order.Id}");
                    return;
                }

                // A reply whose order is not found is dropped without logging.
                if (order != null)
                {
                    dataAccess _DataAccess = new dataAccess();
                    // The shift number is kept as text for the invoice and parsed back to an
                    // integer for each cash entry.
                    string vrdNo = _DataAccess.VardiyaNo().ToString();
                    string faturaNo = _DataAccess.FaturaNoOlustur();

                    var orderokcmodel = new OrderOkcModel(OrderMapper.ToDto(order));
                    // The invoice total is OrderSum formatted with "N". The customer name and
                    // number are fixed values.
                    faturaNesnesi fatura = new faturaNesnesi
                    {
                        faturaNo = faturaNo,
                        tutar = orderokcmodel.OrderSum.ToString("N"),
                        faturaTuru = true,
                        aciklama = "perakende satış",
                        cariAdi = "YENİ SATIŞ",
                        cariNo = 0.ToString(),
                        iskonto = 0.ToString(),
                        vardiya_id = vrdNo
                    };
                    fatura.faturaTarihi = DateTime.Now.Date.ToShortDateString();
                    fatura.saat = DateTime.Now.ToShortTimeString();
                    fatura.kullanici_id = 1.ToString();
                    fatura.faturaDetay = new List<faturaDetayNesnesi>();
                    fatura.stokHareket = new List<StokHareketNesnesi>();
                    // Each product gets one invoice detail line and one stock movement that
                    // records its quantity as outgoing stock (for example, a quantity of 3 gives 3
                    // with two decimals in the current culture's format). Both carry the new
                    // invoice number.
                    foreach (var item in orderokcmodel.Products)
                    {
                        faturaDetayNesnesi faturaDetay = new faturaDetayNesnesi();
                        faturaDetay.miktar = item.Quantity.ToString("N");
                        faturaDetay.kdv = item.TaxRate.ToString();
                        faturaDetay.fiyat = item.Price.ToString("N");
                        faturaDetay.iskonto = "0,00";
                        faturaDetay.birim = item.UnitName;
                        // maliyet receives Count, which formats the product's Cost.
                        faturaDetay.maliyet = item.Count;
                        faturaDetay.stokAdi = item.Name;
                        faturaDetay.kullaniciId = 1.ToString();
                        faturaDetay.faturaNo = faturaNo;
                        faturaDetay.vardiyaId = vrdNo;
                        faturaDetay.barkod = item.Barcode;
                        faturaDetay.stokId = "0";
                        fatura.faturaDetay.Add(faturaDetay);
                        StokHareketNesnesi stokHareket = new StokHareketNesnesi();
                        stokHareket.stokCikis = item.Quantity.ToString("N");
                        stokHareket.stokGiris = 0.ToString();
                        stokHareket.barkod = item.Barcode;
                        stokHareket.faturaNo = faturaNo;
                        stokHareket.hareketTipi = true; // true = outgoing; false kept stokCikis at 0

                        fatura.stokHareket.Add(stokHareket);
                    }

                    // The writes happen in this order: invoice, then cash entries, then the status
                    // change. If a later step throws, the earlier writes stay and the order is not
                    // marked 4.
                    _DataAccess.faturaKaydet(fatura, true);

                    // One cash entry per payment, booked as income of its Amount. Definition
                    // "EFTPOS" is stored as "KREDİ KARTI"; any other value is stored as "NAKİT".
                    foreach (var item in data.PayItems)
                    {
                        kasaHareketi kasa = new kasaHareketi
                        {
                            tarih = DateTime.Now.Date.ToShortDateString(),
                            faturaNo = faturaNo,
                            cariNo = 0.ToString(),
                            cariAdi = "YENİ SATIŞ",
                            saat = DateTime.Now.ToShortTimeString(),
                            bankaNo = 0.ToString(),
                            kasaGiris = item.Amount,
                            kasaCikis = 0,
                            odemeTipi = ResponsePaymentAnalyzer.ToTypeName(item.Definition),
                            vardiya_id = int.Parse(vrdNo),
                            hareketTipi = true
                        };
                        _DataAccess.kasaHareketiKaydet(kasa);
                    }
                    // Status 4 stops duplicate booking and removes the order from GetOrderList.
                    order.StatusId = 4;
                    order.Status = null;
                    _efOrderDal.Update(order);
                }
            }
            catch (Exception ex)
            {
                Logs.TsmLog.Log($"[SetReceipDocument][Exception] - {ex.Message}");
                throw new Exception(ex.Message);
            }
        }
    }
}
