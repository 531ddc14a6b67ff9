/*
 * Mirrors OrderProduct for transfer, with TaxRate and TaxId in place of Tax and without the Order
 * navigation. Discount stays a double while the money fields are decimal.
 */
namespace Entity.Concrete.Dtos
{
    public class OrderProductDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal UnitPrice { get; set; }
        public string UnitName { get; set; }
        public double Quantity { get; set; }
        public string Barcode { get; set; }
        public decimal Cost { get; set; }
        public decimal Total { get; set; }
        public int TaxRate { get; set; }
        public int TaxId { get; set; }
        public int OrderId { get; set; }
        public double Discount { get; set; }
    }
}
