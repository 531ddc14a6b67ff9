/*
 * Discount block in receipts: the total as text, an integer rate and note lines, none of them
 * initialized here.
 */
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class DiscountInfo
    {
        public string DiscountTotal { get; set; }
        public int DiscountRate { get; set; }
        public List<string> DiscountNotes { get; set; }
    }
}
