/*
 * Plain data holder pairing an int id with a grupAdi string.
 */
namespace dataAccessLayer
{
    public class urunGrup
    {
        public int id { get; set; }
        public string grupAdi { get; set; }
        public urunGrup()
        {
        }
    }
}
