/*
 * Plain data row linking a department name and index to an integer tax rate.
 */
namespace OKC.Ingenico.DeviceSend
{
    public class TaxRate
    {
        public int id { get; set; }
        public string departmentName { get; set; }
        public int departmentIndex { get; set; }
        public int taxRate { get; set; }
    }

}
