/*
 * Read-only view over an order DTO that the order manager uses to build receipts and invoices.
 * Every property reads the DTO when called, so nothing is cached.
 */
using Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities.OrderEntityModels;
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;

namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities
{
    public class OrderOkcModel
    {
        #region Constructor
        OrderDto _orderDto;
        /// <summary>
        /// The DTO must not be null, because every property dereferences it.
        /// </summary>
        public OrderOkcModel(OrderDto orderDto)
        {
            this._orderDto = orderDto;
        }
        #endregion

        /// <summary>
        /// Sipariş numarası getirir.
        /// </summary>
        public int Id { get { return _orderDto.Id; } }
        /// <summary>
        /// Sipariş Tarihini getirir.
        /// </summary>
        public string Date { get { return _orderDto.Date.ToShortDateString(); } }
        /// <summary>
        /// Siparişin Saatini getirir.
        /// </summary>
        public string Time { get { return _orderDto.Time.ToString(@"hh\:mm\:ss"); } }
        /// <summary>
        /// Sipariş Toplamını getirir.
        /// </summary>
        public decimal OrderSum
        {
            get
            {
                // Sums unit price times quantity, converting the double quantity to decimal. For
                // example, 12.50 × 2 plus 4.00 × 0.5 gives 27.00. An empty product list gives 0,
                // but Products itself must not be null.
                decimal _sum;
                _sum = 0.0M;
                if (_orderDto.Products.Count > 0)
                {
                    foreach (var value in _orderDto.Products)
                    {
                        _sum += value.UnitPrice * Convert.ToDecimal(value.Quantity);
                    }
                }
                return _sum;
            }
        }
        /// <summary>
        /// Sipariş Notu getirir.
        /// </summary>
        public string Note { get { return "Not : " + _orderDto.Note; } }
        /// <summary>
        /// Sipariş Numarasını getirir.
        /// </summary>
        public string OrderNo
        {
            get { return $"Sipariş Numarası: {_orderDto.Id}"; }
        }
        /// <summary>
        /// Sipariş Durumunu getirir.
        /// </summary>
        public string StatusName
        {
            // Requires the DTO's Status to be filled in; a null Status throws here.
            get { return _orderDto.Status.Name; }
        }
        /// <summary>
        /// Siparişdeki ürünleri getirir.
        /// </summary>
        public List<OrderProductOkcModel> Products
        {
            // Returns a new list of wrappers on each read, so adding to or removing from it leaves
            // the order untouched.
            get
            {
                var models = new List<OrderProductOkcModel>();
                foreach (var item in _orderDto.Products)
                {
                    var product = new OrderProductOkcModel(item);
                    models.Add(product);
                }
                return models;
            }
        }
    }
}
