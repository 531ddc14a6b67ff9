/*
 * Rows of the OkcTaxSections table, each pairing a section number and name with an integer tax
 * rate.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("OkcTaxSections")]
    public class OkcTaxSection
    {
        public int Id { get; set; }
        public int SectionId { get; set; }
        public int TaxRate { get; set; }
        public string SectionName { get; set; }
    }
}
