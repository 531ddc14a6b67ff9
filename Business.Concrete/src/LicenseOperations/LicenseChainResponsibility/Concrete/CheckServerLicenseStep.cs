/*
 * Checks the stored SD Barkod license with the server when the internet is reachable. With no
 * connection, or an unreachable server (IsValid null), it returns success and stops the chain, so
 * the file is not rewritten. A valid answer replaces the stored key with the hash of the server's
 * key and the customer id. A rejected answer removes the license. Both then forward to
 * CustomerToFileWrite, so the change is written back, and a removed license fails
 * CustomerHaveALicenseStep on the next run.
 */
using Business.Concrete.LicenseOperations.Helpers;
using Business.Concrete.LicenseOperations.LicenseChainResponsibility.Abstract;
using Core.Utilities.Result;
using PartnerTools.Concrete;
using PartnerTools.Entity.SaleAppDto;
using System.Linq;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.LicenseChainResponsibility.Concrete
{
    class CheckServerLicenseStep : CheckLicenseStep
    {
        public override async Task<IResult> Execute(CustomerAppDto customer)
        {
            if (await InternetConnectionChecker.IsInternetAvailableAsync() == false)
            {
                return new SuccessResult();
            }
            var license = customer.SelectBranch.Licenses.FirstOrDefault(l => l.AppName == "SD Barkod");
            if (license == null)
            {
                CheckLog.Write("[CheckServerLicenseStep] Dosyadan lisans gelmedi (SD Barkod)");
            }

            var licenseManager = new LicenseManager();
            // CustomerHaveALicenseStep only let the stored value through when it equals HashValue
            // of its own first 36 characters and the customer id, so those 36 characters are what
            // is sent here as the key.
            var result = await licenseManager.ValidateLicenseAsync(license.LicenseKey.Substring(0, 36), HardwareInformations.MashineNumber, customer.Id);
            CheckLog.Write($"[CheckServerLicenseStep] CustomerId={customer.Id} licenseKey={license.LicenseKey.Substring(0, 36)} MachineNumber={HardwareInformations.MashineNumber}");
            CheckLog.Write($"[CheckServerLicenseStep][ValidateLicenseAsync] result={result.IsValid}");

            if (result.IsValid == null)
            {
                CheckLog.Write("[CheckServerLicenseStep] Sunucu ulaşılamıyor");
                return new SuccessResult();
            }

            if (result.IsValid == true)
            {
                license.LicenseKey = KeyHash.HashValue(result.LicenseData.LicenseKey, customer.Id);
                return await _handle.Execute(customer);
            }
            else
            {
                CheckLog.Write("[CheckServerLicenseStep] Lisans sunucuda doğrulanamadı");
                customer.SelectBranch.Licenses.Remove(license);

                return await _handle.Execute(customer);
            }
        }

    }
}
