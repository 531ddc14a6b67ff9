/*
 * Holds baslangic and bitis as non-nullable DateTimes, each with a note of up to 250 characters,
 * plus a kontrol flag and a decimal kasaDevir.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class vardiya
    {
        public int id { get; set; }
        [StringLength(250)]
        public string baslangicAciklama { get; set; }
        [StringLength(250)]
        public string bitisAciklama { get; set; }
        public DateTime baslangic { get; set; }
        public DateTime bitis { get; set; }
        public bool kontrol { get; set; }
        public decimal kasaDevir { get; set; }
    }
}
