/*
 * One line of an Order, where OrderId is the foreign key that EF matches by name to the Order
 * navigation. Discount is a double while the money fields are decimal, so mixing them needs an
 * explicit cast.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("OrderProducts")]
    public class OrderProduct
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal Total { get; set; }
        public double Quantity { get; set; }
        public int Tax { get; set; }
        public string UnitName { get; set; }
        public decimal Cost { get; set; }
        public double Discount { get; set; }
        public string Barcode { get; set; }
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
    }
}
