/*
 * Wraps one order product DTO for receipt and invoice building, exposing its fields directly or as
 * "N"-formatted strings. Count and Cost both format the DTO's Cost, and Price is the DTO's
 * UnitPrice.
 */
using Entity.Concrete.Dtos;

namespace Business.Concrete.TSMOperations.OKCs.Concrete.Hugin.Entities.OrderEntityModels
{
    public class OrderProductOkcModel
    {
        /// <summary>
        /// Held by reference, so each property reads the DTO's current value at call time.
        /// </summary>
        OrderProductDto _orderProduct;
        public OrderProductOkcModel(OrderProductDto orderProduct)
        {
            this._orderProduct = orderProduct;
        }

        public string Barcode { get { return this._orderProduct.Barcode; } }
        public string Name { get { return this._orderProduct.Name; } }
        public string UnitName { get { return this._orderProduct.UnitName; } }
        public decimal Price { get { return this._orderProduct.UnitPrice; } }
        public double Quantity { get { return this._orderProduct.Quantity; } }
        public string Count { get { return this._orderProduct.Cost.ToString("N"); } }
        public decimal Total { get { return this._orderProduct.Total; } }
        public string Cost { get { return this._orderProduct.Cost.ToString("N"); } }
        public int TaxId { get { return this._orderProduct.TaxId; } }
        public int TaxRate { get { return this._orderProduct.TaxRate; } }
        public string Discount { get { return this._orderProduct.Discount.ToString("N"); } }
    }
}
