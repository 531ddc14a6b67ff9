/*
 * Plain data holder for one beklemeDetay record with an int bekleme_id; numeric values such as
 * miktar, fiyat, maliyet and kdv are held as unparsed strings.
 */
namespace dataAccessLayer
{
    public class beklemeDetay
    {
        public int id { get; set; }
        public int bekleme_id { get; set; }
        public string barkod { get; set; }
        public string miktar { get; set; }
        public string birim { get; set; }
        public string fiyat { get; set; }
        public string maliyet { get; set; }
        public string kdv { get; set; }
        public beklemeDetay()
        {
        }
    }
}
