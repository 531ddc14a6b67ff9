/*
 * Plain data holder for one banka record, with a decimal bakiye and a bool pos flag; it has no
 * logic.
 */
namespace dataAccessLayer
{
    public class banka
    {
        public int id { get; set; }
        public string bankaAdi { get; set; }
        public bool pos { get; set; }
        public decimal bakiye { get; set; }
        public int okcBankId { get; set; }
        public banka()
        {
        }
    }
}
