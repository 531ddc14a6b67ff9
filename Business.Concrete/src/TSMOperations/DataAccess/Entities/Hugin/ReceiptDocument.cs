/*
 * Outgoing receipt that GetOrder fills from an order and sends to a register as single-quoted
 * JSON. PayItems is left empty, and DiscountInfo keeps its defaults, so the register receives an
 * empty list and an object with null text, a null list and a zero rate.
 */
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{

    public class ReceiptDocument
    {
        public Document Document { get; set; } = new Document();
        public List<ItemInfo> SaleItems { get; set; } = new List<ItemInfo>();
        public List<PaymentInfo> PayItems { get; set; } = new List<PaymentInfo>();
        public decimal SalesTotal { get; set; } /*Belgenin toplamı*/
        public string DiscountCode { get; set; }    /*Promosyonun Noktalı virgül ile ayrılmış kimlik isimleri*/
        public DiscountInfo DiscountInfo { get; set; } = new DiscountInfo();
        public CustomerInfo CustomerInfo { get; set; } = new CustomerInfo();
        public string SalesPerson { get; set; }   /*Satış noktası*/
        public string InvoiceNo { get; set; }   /*Fatura No */
    }
}
