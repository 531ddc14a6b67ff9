/*
 * A header row whose date and time of day sit in separate columns. Its tutar is mapped to the SQL
 * money type, which keeps four decimal places rather than the two used elsewhere.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.OldTableModels
{
    public class bekleme
    {
        public int id { get; set; }
        public int cariNo { get; set; }
        [StringLength(150)]
        public string cariAdi { get; set; }
        [StringLength(50)]
        public string aciklama { get; set; }
        public DateTime tarih { get; set; }
        public TimeSpan saat { get; set; }
        [Column(TypeName = "money")]
        public decimal tutar { get; set; }
    }
}
