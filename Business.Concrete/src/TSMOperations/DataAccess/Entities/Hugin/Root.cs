/*
 * Receipt shape with the same fields as ReceiptDocument but a double total and an integer
 * SalesPerson, and with no initial values, so every omitted member stays null or zero.
 */
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class Root
    {
        public Document Document { get; set; }
        public List<ItemInfo> SaleItems { get; set; }
        public List<PaymentInfo> PayItems { get; set; }
        public double SalesTotal { get; set; }
        public string DiscountCode { get; set; }
        public DiscountInfo DiscountInfo { get; set; }
        public CustomerInfo CustomerInfo { get; set; }
        public int SalesPerson { get; set; }
        public string InvoiceNo { get; set; }
    }
}
