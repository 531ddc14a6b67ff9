/*
 * Each row stores mevcut, sayilan and fark as doubles next to the decimal maliyet and fiyatFarki.
 * fark is a stored column, so code that changes mevcut or sayilan has to set it as well.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class sayimDetay
    {
        public int id { get; set; }
        [StringLength(25)]
        public string sayim_id { get; set; }
        [StringLength(25)]
        public string barkod { get; set; }
        [StringLength(150)]
        public string stokAdi { get; set; }
        public double mevcut { get; set; }
        public double sayilan { get; set; }
        public double fark { get; set; }
        public decimal maliyet { get; set; }
        public decimal fiyatFarki { get; set; }
    }
}
