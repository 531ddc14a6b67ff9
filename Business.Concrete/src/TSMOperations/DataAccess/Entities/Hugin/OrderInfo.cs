/*
 * One entry in the order list: id, title and "N"-formatted amount, all held as text.
 */
namespace Business.Concrete.TSMOperations.DataAccess.Entities.Hugin
{
    public class OrderInfo
    {
        public string OrderId { get; set; }
        public string OrderTitle { get; set; }
        public string OrderAmount { get; set; }
    }
}
