/*
 * Receipt header used by both outgoing and returned receipts. GetOrder sets OkcId to the
 * requesting register and OrderCode to the order id as text, and SetReceiptDocument later parses
 * OrderCode back to find that order.
 */
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class Document
    {
        public string OkcId { get; set; }
        public string OkcPassword { get; set; }
        public int DocumentType { get; set; }
        public int DocumentNo { get; set; }
        public string DocumentDate { get; set; }
        public int ZNo { get; set; }
        public int CashierNum { get; set; }
        public List<string> FooterNotes { get; set; }
        public string OrderCode { get; set; }
        public string TokenId { get; set; }
        public List<string> CustomTags { get; set; }
        public string DocumentStatus { get; set; }
    }
}
