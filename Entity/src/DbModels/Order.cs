/*
 * An order header in the Orders table, linked to its status through StatusId and to its lines
 * through OrderProduct.OrderId. The date and the time of day are stored in separate columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("Orders")]
    public class Order
    {
        public int Id { get; set; }
        public string Note { get; set; }
        public string OrderNumber { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public int StatusId { get; set; }
        public virtual OrderStatus Status { get; set; }
        public virtual ICollection<OrderProduct> Products { get; set; }
    }
}
