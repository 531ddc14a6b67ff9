/*
 * A header row with a date and two string columns of up to 25 characters each, not numeric types.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class sayimBaslik
    {
        public int id { get; set; }
        public DateTime tarih { get; set; }
        [StringLength(25)]
        public string eksikFiyatFarki { get; set; }
        [StringLength(25)]
        public string fazlaFiyatFarki { get; set; }
    }
}
