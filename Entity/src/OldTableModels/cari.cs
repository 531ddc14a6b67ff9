/*
 * A customer row whose telefon is required and carries a unique index, so two customers can't
 * share a number and an insert with a duplicate fails. TaxNumber allows eleven characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.OldTableModels
{
    public class cari
    {
        public int id { get; set; }
        [StringLength(150)]
        public string cariAdi { get; set; }
        [Required, StringLength(20), Index(IsUnique = true)]
        public string telefon { get; set; }
        [StringLength(250)]
        public string adres { get; set; }
        [StringLength(15)]
        public string grup { get; set; }
        public decimal bakiye { get; set; }
        [StringLength(11)]
        public string TaxNumber { get; set; }
        public string TaxOffice { get; set; }
    }
}
