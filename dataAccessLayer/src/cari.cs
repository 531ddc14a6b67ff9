/*
 * Plain data holder for a cari record; bakiye is a string rather than a number, so callers parse
 * it themselves.
 */
namespace dataAccessLayer
{
    public class cari
    {
        public int id { get; set; }
        public string cariAdi { get; set; }
        public string telefon { get; set; }
        public string adres { get; set; }
        public string bakiye { get; set; }
        public string cariGrup { get; set; }
        public cari()
        {
        }
    }
}
