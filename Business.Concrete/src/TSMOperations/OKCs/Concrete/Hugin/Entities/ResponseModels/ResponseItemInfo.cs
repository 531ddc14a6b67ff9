/*
 * One sold line as the register reports it inside a returned receipt; it is only ever filled by
 * deserialization. SetReceiptDocument reads only the payments and Document.OrderCode, and builds
 * invoice lines from the stored order, not from these items.
 */
using Business.Concrete.TSMOperations.DataAccess.Entities.Hugin;
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities.ResponseModels
{
    public class ResponseItemInfo
    {
        /// <summary>
        /// Quantity arrives as a double and Price as text, so price formatting stays exactly as the
        /// register sent it.
        /// </summary>
        public double Quantity { get; set; }    /* Parçalar */
        public decimal Amount { get; set; }    /*Tutar*/
        public int PLUNo { get; set; }  /*Stok Numarası*/
        public int DepartmentId { get; set; }    /*Vergi birimi*/
        public int VatRate { get; set; }    /*Ürünün KDV'si*/
        public string Definition { get; set; }  /* Stok adı */
        public string Barcode { get; set; }   /*Barkod*/
        public string ReferenceCode { get; set; }   /*Referansı sipariş kodu*/
        public string Weighable { get; set; }   /*Tartılabilir*/
        public string Price { get; set; }   /*Fiyat*/
        public string SalesPerson { get; set; }   /*Satış noktası*/
        public string ProductSerialNum { get; set; }  /*Ürünün seri numarası */
        public int StockControl { get; set; }   /*Stok kontrolü*/
        public DiscountInfo DiscountInfo { get; set; } = new DiscountInfo();
        public List<string> ItemNotes { get; set; } = new List<string>();
        public List<CustomTag> CustomTags { get; set; } =  new List<CustomTag>();
    }
}
