/*
 * Plain data holder for one sayimDetay line tied to a string sayim_id; mevcut, sayilan, fark and
 * fiyatFarki are stored as given and are never computed here.
 */
using System;

namespace dataAccessLayer
{
    public class sayimDetay
    {
        public String sayim_id { get; set; }
        public String barkod { get; set; }
        public String stokAdi { get; set; }
        public String mevcut { get; set; }
        public String sayilan { get; set; }
        public String fark { get; set; }
        public String maliyet { get; set; }
        public String fiyatFarki { get; set; }
        public sayimDetay()
        {
        }
    }
}
