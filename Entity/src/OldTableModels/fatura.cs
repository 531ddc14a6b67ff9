/*
 * An invoice header whose faturano matches the faturano of its faturaDetay lines and of its
 * stokHaraket rows. faturaturu and faturaTipi are two separate bool flags.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class fatura
    {
        public int id { get; set; }
        [StringLength(25)]
        public string faturano { get; set; }
        [StringLength(35)]
        public string cariNo { get; set; }
        [StringLength(150)]
        public string cariAdi { get; set; }
        public DateTime faturatarihi { get; set; }
        public TimeSpan saat { get; set; }
        public bool faturaturu { get; set; }
        [StringLength(250)]
        public string aciklama { get; set; }
        // nullable in code for the `?? 0` sums in EfCariDal; NOT NULL in the table
        [Required]
        public decimal? tutar { get; set; }
        /// <summary>
        /// Unlike tutar, iskonto is a non-nullable decimal, so sums over it need no null fallback.
        /// </summary>
        public decimal iskonto { get; set; }
        [StringLength(10)]
        public string vardiyaID { get; set; }
        [StringLength(5)]
        public string kullaniciID { get; set; }
        public bool faturaTipi { get; set; }
    }
}
