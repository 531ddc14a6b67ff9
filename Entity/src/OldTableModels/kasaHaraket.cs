/*
 * Each row records kasaGiris and kasaCikis amounts against a faturano and a cariNo. cariNo here
 * allows only ten characters, while fatura.cariNo allows 35.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class kasaHaraket
    {
        public int id { get; set; }
        [StringLength(25)]
        public string faturano { get; set; }
        [StringLength(10)]
        public string cariNo { get; set; }
        [StringLength(150)]
        public string cariAdi { get; set; }
        public DateTime tarih { get; set; }
        public TimeSpan saat { get; set; }
        [StringLength(50)]
        public string bankaNo { get; set; }
        // nullable in code for the `?? 0` sum in EfCariDal; NOT NULL in the table
        [Required]
        public decimal? kasaGiris { get; set; }
        [Required]
        public decimal? kasaCikis { get; set; }
        [StringLength(15)]
        public string odemeTipi { get; set; }
        [StringLength(10)]
        public string vardiyaID { get; set; }
        /// <summary>
        /// haraketTipi is a plain bool here but is nullable in stokHaraket, so a filter shared
        /// between the two tables has to handle null only for stokHaraket.
        /// </summary>
        public bool haraketTipi { get; set; }
    }
}
