/*
 * Answers demo-limit questions for the rest of the app from a single instance. That instance reads
 * the owner file once, in its private constructor, and caches the customer and the SD Barkod
 * license. Later changes to the file are not seen, and WarningPopUp, CustomerTitle and
 * DemoLabelColor all work from those two cached values.
 */
using Business.Concrete.LicenseOperation.JsonAppData;
using Business.Concrete.LicenseOperations.Helpers;
using PartnerTools.Entity.SaleAppDto;
using System.Linq;

namespace Business.Concrete.LicenseOperations.ViewModel
{
    public class LicenseWarning
    {
        private AppConfigManager configManager;

        private static LicenseWarning _instace { get; set; }
        public static LicenseWarning Instance()
        {
            if (_instace == null)
            {
                _instace = new LicenseWarning();
            }
            return _instace;
        }
        private LicenseWarning()
        {
            configManager = new AppConfigManager();
            ServerCheckControl();
        }
        private void ServerCheckControl()
        {
            Customer = configManager.Control();
            // SelectBranch must be non-null for any loaded customer; License stays null when there
            // is no customer or no license list.
            if (Customer != null && Customer.SelectBranch.Licenses != null)
            {
                License = Customer.SelectBranch.Licenses.Where(l => l.AppName == "SD Barkod").FirstOrDefault();
            }
        }

        public bool WarningPopUp(int count)
        {
            // Without a license, a count above 25 gives false, and so does an expired demo
            // (IsDemoExpired called with 15). For example, count 26 gives false, and count 10
            // gives true unless the demo has expired. With a license the answer is always true.
            if (License == null && count > 25)
            {
                return false;
            }
            if (License == null && InstallDataHelper.IsDemoExpired(15))
            {
                return false;
            }
            return true;
        }
        private CustomerAppDto Customer { get; set; }
        public string CustomerTitle
        {
            get
            {
                if (Customer == null)
                {
                    return "AYARLAR / LİSANS BÖLÜMÜNDEN KAYDOLABİLİRSİNİZ";
                }
                else
                {
                    // Assumes SelectBranch and its Address are non-null for any loaded customer.
                    return $"{Customer.Name} {Customer.Phone} {Customer.SelectBranch.Address.AddressDetail} {Customer.SelectBranch.Address.DistrictName} / {Customer.SelectBranch.Address.CityName}";
                }
            }
        }


        public LicenseAppDto License { get; set; }

        public string DemoLabelColor
        {
            get
            {
                if (License == null)
                {
                    return "Tomato";
                }
                return "Transparent";
            }
        }
    }
}
