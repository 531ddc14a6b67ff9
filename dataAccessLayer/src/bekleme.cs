/*
 * Plain data holder for a bekleme record; tarih, saat and tutar are kept as strings, so any
 * parsing or formatting happens elsewhere.
 */
namespace dataAccessLayer
{
    public class bekleme
    {
        public int id { get; set; }
        public string cariNo { get; set; }
        public string cariAdi { get; set; }
        public string aciklama { get; set; }
        public string tarih { get; set; }
        public string saat { get; set; }
        public string tutar { get; set; }
        public bekleme()
        {
        }
    }
}
