/*
 * One line with an int bekleme_id that EF treats as a plain column, since no navigation property
 * or ForeignKey attribute ties it to a parent row.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class beklemeDetay
    {
        public int id { get; set; }
        public int bekleme_id { get; set; }
        [Required, StringLength(25)]
        public string barkod { get; set; }
        public double miktar { get; set; }
        [StringLength(20)]
        public string birim { get; set; }
        public decimal fiyat { get; set; }
        public int kdv { get; set; }
        public decimal maliyet { get; set; }
    }
}
