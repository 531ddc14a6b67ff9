/*
 * Backs the license screen: it holds the signed-in customer, the button captions and the result
 * text, and keeps the owner file in step with each change. LicenseActivationPage loads the file
 * and sets the buttons for three states: no customer, a customer without an SD Barkod license, and
 * an active license. Sign-up, login and server activation all finish in SetCustomerToFile, which
 * saves and notifies. LicenseCheck runs the five-step chain on its own copy read from the file, so
 * only the rewritten file shows its outcome. Setters do not notify; each method raises
 * OnPropertyChange itself.
 */
using Business.Abstract;
using Business.Concrete.LicenseOperation.JsonAppData;
using Business.Concrete.LicenseOperations.Helpers;
using Business.Concrete.LicenseOperations.LicenseChainResponsibility.Concrete;
using PartnerTools.Concrete;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.ViewModel
{
    public class LicenseUIViewModel : ViewModelBase
    {
        private CustomerManager _customerManager;
        private AppConfigManager configManager;
        /// <summary>
        /// LoginCustomer invokes this without a null check, so a handler must be subscribed before
        /// login.
        /// </summary>
        public event Action RefreshBinding;

        public string ButtonText { get; set; }
        public bool ButtonEnable { get; set; }
        public string ButtonLoginText { get; set; }
        public string ResultMessage { get; set; }
        /// <summary>
        /// Each read builds a new Bitmap from the machine number, with 10 passed as the second
        /// argument.
        /// </summary>
        public Bitmap MachineIdQrCode { get => QrCodeGeneratorHelper.GenerateQrCode(HardwareInformations.MashineNumber, 10); }

        public CustomerAppDto Customer { get; set; }
        /// <summary>
        /// Returns the first SD Barkod entry when Customer, its selected branch and its license
        /// list all exist, and null otherwise.
        /// </summary>
        public LicenseAppDto License
        {
            get
            {
                if (Customer != null && Customer.SelectBranch != null && Customer.SelectBranch.Licenses != null)
                {
                    return Customer.SelectBranch.Licenses.FirstOrDefault(l => l.AppName == "SD Barkod");
                }
                return null;
            }
        }

        private static LicenseUIViewModel _instance { get; set; }
        /// <summary>
        /// The instance is created on the first call after a plain null check; every later call
        /// returns that same object.
        /// </summary>
        public static LicenseUIViewModel Instance()
        {
            if (_instance == null)
            {
                _instance = new LicenseUIViewModel();
            }
            return _instance;
        }

        public CustomerAppDto GetCustomerToFile()
        {
            configManager = new AppConfigManager();
            return configManager.Control();
        }
        public async Task SetCustomerServer()
        {
            _customerManager = new CustomerManager();
            var result = await _customerManager.AddCustomer(Customer);
            if (result.Success)
            {
                // When the server result has no selected branch, or one with Id 0, the first
                // branch is taken; that is null when Branchs is empty.
                if (result.Data.SelectBranch == null || result.Data.SelectBranch.Id == 0)
                {
                    result.Data.SelectBranch = result.Data.Branchs.FirstOrDefault();
                }
                SetCustomerToFile(result.Data);
                ButtonText = "LİSANS EKLE";
                ButtonLoginText = "ÇIKIŞ YAP";
                OnPropertyChange(nameof(Customer));
                OnPropertyChange(nameof(ButtonText));
                OnPropertyChange(nameof(ButtonLoginText));
            }
            // The message is set on failure too, so the view shows the server's answer either way.
            ResultMessage = result.Message;
            OnPropertyChange(nameof(ResultMessage));
        }
        public void SetCustomerToFile(CustomerAppDto customer)
        {
            configManager = new AppConfigManager();
            Customer = customer;
            // Customer is replaced before saving. SaveOwner swallows write errors, so a failed
            // write leaves Customer set while the file is unchanged.
            configManager.SaveOwner(customer);
            OnPropertyChange(nameof(Customer));
        }
        public void LicenseActivationPage()
        {
            // Control returns null both when there is no file and when the file cannot be read, so
            // an unreadable file also starts a new, empty customer.
            Customer = GetCustomerToFile();
            if (Customer == null) // Dosya yoksa yani yeni cihaza girdiğinde
            {
                Customer = new CustomerAppDto();
                ButtonText = "KAYDOL";
                ButtonEnable = true;
                ButtonLoginText = "GİRİŞ YAP";
                OnPropertyChange(nameof(ButtonText));
            }
            else
            {
                if (License == null) // Dosyada kullanıcı varsa lisansa bakıyoruz.
                {
                    ButtonEnable = true;
                    ButtonText = "LİSANS EKLE";
                }
                else
                {
                    ButtonEnable = false;
                    ButtonText = "LİSANS AKTİF";
                }
                // Both existing-customer states show the login button as logout.
                ButtonLoginText = "ÇIKIŞ YAP";
            }
        }
        public async Task<bool> LoginCustomer(string email, string password)
        {
            _customerManager = new CustomerManager();
            var result = await _customerManager.LoginCustomer(email, password);
            if (result.Success)
            {
                Customer = result.Data;
                // Unlike SetCustomerServer, login always selects the first branch and overrides
                // any branch the server sent.
                Customer.SelectBranch = result.Data.Branchs.FirstOrDefault();
                SetCustomerToFile(Customer);
                ButtonLoginText = "ÇIKIŞ YAP";
                OnPropertyChange(nameof(Customer));
            }
            ResultMessage = result.Message;
            RefreshBinding();
            return result.Success;
        }
        public void LogOut()
        {
            var configManager = new AppConfigManager();
            // Only the file is deleted; Customer in memory is left as it was, and nothing changes
            // when no file existed or deletion failed.
            if (configManager.DeleteOwner())
            {
                ResultMessage = "Kullanıcı kaldırıldı";
                ButtonLoginText = "GİRİŞ YAP"; // Bu durumda lisans eklemeye izin vermiyoruz.
                OnPropertyChange(nameof(ButtonLoginText));
            }
        }
        public void SingUpOrLogin() // Login ve Kaydol aynı url de olduuğu için
        {
            // Acts only when the button reads as logout: it deletes the file and then reloads the
            // page state, which, once the file is gone, falls back to a new empty customer and the
            // sign-up caption.
            if (ButtonLoginText == "ÇIKIŞ YAP")
            {
                LogOut();
                LicenseActivationPage();
            }
        }
        public async Task<LicenseValidationResult> LicenseCheckServer(string licenseKey)
        {
            var machineNumber = HardwareInformations.MashineNumber;
            // Customer and its selected branch must be set. The raw key is sent, and an IsValid of
            // false or null returns the result without touching the customer.
            int id = Customer.Id;
            var license = new LicenseManager();
            var result = await license.ValidateLicenseAsync(licenseKey, machineNumber, id);
            if (result.IsValid == true)
            {
                if (Customer.SelectBranch.Licenses == null)
                {
                    Customer.SelectBranch.Licenses = new System.Collections.Generic.List<LicenseAppDto>();
                }
                // The license object is added first and hashed afterwards. Since it is the same
                // object, the list holds the hashed key that CustomerHaveALicenseStep later
                // checks.
                Customer.SelectBranch.Licenses.Add(result.LicenseData);
                result.LicenseData.LicenseKey = KeyHash.HashValue(result.LicenseData.LicenseKey, id);
                SetCustomerToFile(Customer);
                ButtonEnable = false;
                ButtonText = "LİSANS AKTİF";
                OnPropertyChange(nameof(ButtonEnable));
                OnPropertyChange(nameof(ButtonText));
            }
            return result;
        }
        /// <summary>
        /// Returns true for values up to 50: 50 gives true and 51 gives false.
        /// </summary>
        public bool LimitationControls(int value)
        {
            if (value > 50)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public bool DemoPopUp()
        {
            if (License == null)
            {
                return false;
            }
            // With no license there is no demo popup; otherwise the answer comes from
            // KeyHash.ValidateCombinedLicenseKey on the stored key and the customer id.
            return KeyHash.ValidateCombinedLicenseKey(License.LicenseKey, Customer.Id);
        }
        public async Task LicenseCheck()
        {
            var directoryAndFileControlStep = new DirectoryAndFileControlStep();
            var customerInfoInFileStep = new CustomerInfoInFileStep();
            var customerHaveALicenseStep = new CustomerHaveALicenseStep();
            var checkServerLicenseStep = new CheckServerLicenseStep();
            var customerToFileWrite = new CustomerToFileWrite();

            directoryAndFileControlStep.Next(customerInfoInFileStep);
            customerInfoInFileStep.Next(customerHaveALicenseStep);
            customerHaveALicenseStep.Next(checkServerLicenseStep);
            checkServerLicenseStep.Next(customerToFileWrite);

            // The result is discarded, and the first step ignores Customer, so this object is
            // neither used by the chain nor updated by it.
            await directoryAndFileControlStep.Execute(Customer);
        }
    }
}
