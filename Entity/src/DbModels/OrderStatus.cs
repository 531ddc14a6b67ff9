/*
 * A named order state that Order rows reference through StatusId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("OrderStatus")]
    public class OrderStatus
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
