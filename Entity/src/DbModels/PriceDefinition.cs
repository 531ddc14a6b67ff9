/*
 * A named price list whose ProductPrices collection holds the ProductPrice rows with a matching
 * PriceDefinitionId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("PriceDefinitions")]
    public class PriceDefinition
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<ProductPrice> ProductPrices { get; set; }
    }
}
