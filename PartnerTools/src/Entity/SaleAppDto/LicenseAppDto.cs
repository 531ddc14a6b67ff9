/*
 * License record that pairs an application name with its license key.
 */
namespace PartnerTools.Entity.SaleAppDto
{
    public class LicenseAppDto
    {
        public string AppName { get; set; }
        public string LicenseKey { get; set; }
    }
}
