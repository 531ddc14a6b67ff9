/*
 * Wraps one OrderDto and exposes its fields as read-only properties for an order list, building
 * the date, number label and currency total as strings, so bindings need no formatting of their
 * own.
 */
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;


namespace ObleNo.ViewModels
{
    public class OrderViewModel
    {
        OrderDto _orderDto;
        public OrderViewModel(OrderDto orderDto)
        {
            _orderDto = orderDto;
        }

        public int Id
        {
            get { return _orderDto.Id; }
        }

        public string Date
        {
            get { return _orderDto.Date.ToShortDateString(); }
        }
        public string Time
        {
            get { return _orderDto.Time.ToString("hh\\:mm\\:ss"); }
        }
        public string OrderSum
        {
            get
            {
                decimal total = new decimal();
                if (_orderDto.Products.Count>0)
                {
                    foreach (OrderProductDto item in _orderDto.Products)
                    {
                        // Each line adds unit price times quantity, with quantity converted to
                        // decimal; for example 4.00 × 2.5 adds 10.00, and an empty product list
                        // leaves the total at zero.
                        total += item.UnitPrice * Convert.ToDecimal(item.Quantity);
                    }
                }
                // Currency formatting follows the current thread culture.
                return total.ToString("C");
            }
        }
        public string Note
        {
            get { return _orderDto.Note; }
        }
        public string OrderNo
        {
            get { return string.Format("Sipariş Numarası: {0}", _orderDto.Id); }
        }
        public string StatusName
        {
            get { return _orderDto.Status.Name; }
        }
        public List<OrderProductDto> Products
        {
            get { return _orderDto.Products; }
        }

    }
}
