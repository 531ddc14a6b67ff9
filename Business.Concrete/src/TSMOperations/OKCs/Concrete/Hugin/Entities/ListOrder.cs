/*
 * Wrapper serialized as the order-list reply; OrderList stays null when no order matches.
 */
using Business.Concrete.TSMOperations.DataAccess.Entities.Hugin;
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities
{
    public class ListOrder
    {
        public List<OrderInfo> OrderList { get; set; }
    }
}
