/*
 * Each row holds an int kullaniciId with no navigation property, a date, a time and a required
 * islem text of at most 250 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class kullaniciDenetimi
    {
        public int id { get; set; }
        public int kullaniciId { get; set; }
        public DateTime tarih { get; set; }
        public TimeSpan saat { get; set; }
        [Required, StringLength(250)]
        public string islem { get; set; }
    }
}
