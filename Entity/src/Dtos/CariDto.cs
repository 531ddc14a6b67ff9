/*
 * A plain object with one property per cari column, in the same order but renamed, and without
 * that table's length limits or unique index.
 */
namespace Entity.Concrete.Dtos
{
    public class CariDto
    {
        public int id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Group { get; set; }
        public string TaxNumber { get; set; }
        public string TaxOffice { get; set; }
        public decimal Bakiye { get; set; }
    }
}
