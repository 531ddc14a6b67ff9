/*
 * A transfer shape of Order that keeps the OrderStatus entity itself but drops StatusId and holds
 * OrderProductDto objects in place of the order lines.
 */
using System;
using System.Collections.Generic;
using Entity.Concrete.DbModels;

namespace Entity.Concrete.Dtos
{
    public class OrderDto
    {
        public int Id { get; set; }
        public string Note { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        public string OrderNumber { get; set; }
        public OrderStatus Status { get; set; }
        public List<OrderProductDto> Products { get; set; }
    }
}
