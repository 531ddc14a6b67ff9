/*
 * Plain data holder for a kullanici; kullanici_id and yetki_id are strings, and sifre is a plain
 * string property with no processing.
 */
namespace dataAccessLayer
{
    public class kullanici
    {
        public string kullanici_id { get; set; }
        public string kullaniciAdi { get; set; }
        public string sifre { get; set; }
        public string yetki_id { get; set; }
        public kullanici()
        {
        }

    }
}
