/*
 * Shape of the sale result that a register sends back, read by SetReceiptDocument. Its list and
 * object members start initialized, so a reply that omits them deserializes to empty values rather
 * than null.
 */
using Business.Concrete.TSMOperations.DataAccess.Entities.Hugin;
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities.ResponseModels
{
    
    public class ResponseReceiptDocument
    {
        public Document Document { get; set; } = new Document();
        public List<ResponseItemInfo> SaleItems { get; set; } = new List<ResponseItemInfo>();
        public List<PaymentInfo> PayItems { get; set; } = new List<PaymentInfo>();
        public decimal SalesTotal { get; set; } /*Belgenin toplamı*/
        public string DiscountCode { get; set; }    /*Promosyonun Noktalı virgül ile ayrılmış kimlik isimleri*/
        public DiscountInfo DiscountInfo { get; set; } =  new DiscountInfo();
        public CustomerInfo CustomerInfo { get; set; } = new CustomerInfo();
        public string SalesPerson { get; set; }   /*Satış noktası*/
        public string InvoiceNo { get; set; }   /*Fatura No */
    }
}
