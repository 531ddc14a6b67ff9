/*
 * Contract for checking a license key against a machine serial and customer, and for saving a
 * license under a token.
 */
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Entity.SaleAppDto;
using PartnerTools.Utilities.Result;
using System.Threading.Tasks;

namespace PartnerTools.Abstract
{
    public interface ILicenseService
    {
        Task<LicenseValidationResult> ValidateLicenseAsync(string licenseKey, string machineSerialNumber, int customerId);
        Task<IDataResult<LicenseAdminDto>> SetLicense(LicenseAdminDto license, string token);
    }
}
