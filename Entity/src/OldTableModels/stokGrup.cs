/*
 * A product group that ProductCategory holds when these rows are read through SqlQuery.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class stokGrup
    {
        public int id { get; set; }
        [StringLength(70)]
        public string grupAdi { get; set; }
        public int OkcTaxSectionId { get; set; }
    }
}
