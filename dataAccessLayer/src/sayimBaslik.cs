/*
 * Plain data holder for a sayimBaslik; id, tarih and both fiyat farki totals are kept as strings.
 */
using System;

namespace dataAccessLayer
{
    public class sayimBaslik
    {
        public String id { get; set; }
        public String tarih { get; set; }
        public String eksikFiyatFarki { get; set; }
        public String fazlaFiyatFarki { get; set; }
        public sayimBaslik()
        {
        }
    }
}
