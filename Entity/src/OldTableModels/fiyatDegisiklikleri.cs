/*
 * Each row stores a barkod with maliyet and satisFiyati values. tarih is a DateTime, but saat is a
 * required string of at most ten characters rather than the TimeSpan used elsewhere.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class fiyatDegisiklikleri
    {
        public int id { get; set; }
        public DateTime tarih { get; set; }
        [Required, StringLength(10)]
        public string saat { get; set; }
        [Required, StringLength(25)]
        public string barkod { get; set; }
        [StringLength(150)]
        public string stokAdi { get; set; }
        public decimal maliyet { get; set; }
        public decimal satisFiyati { get; set; }
    }
}
