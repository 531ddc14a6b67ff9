/*
 * One product's price in one price list, keyed both by ProductId and by Barcode, with
 * PriceDefinitionId linking it to PriceDefinition.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("ProductPrices")]
    public class ProductPrice
    {
        public int Id { get; set; }
        public int PriceDefinitionId { get; set; }
        public int ProductId { get; set; }
        public decimal Price { get; set; }
        public string Barcode { get; set; }
        public virtual PriceDefinition PriceDefinition { get; set; }
    }
}
