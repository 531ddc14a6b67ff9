/*
 * Local gate of the chain. It forwards only when the selected branch holds an SD Barkod license
 * whose stored key equals a hash recomputed from that key's first 36 characters and the customer
 * id. A missing list, a missing entry or a mismatch logs a line and returns ErrorResult before the
 * server step is reached.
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
    public class CustomerHaveALicenseStep : CheckLicenseStep
    {
        public override async Task<IResult> Execute(CustomerAppDto customer)
        {
            // SelectBranch itself is not checked, so it must be non-null; a null or empty license
            // list ends the chain here.
            if (customer.SelectBranch.Licenses != null && customer.SelectBranch.Licenses.Count > 0)
            {
                LicenseAppDto license = customer.SelectBranch.Licenses.FirstOrDefault(l => l.AppName == "SD Barkod");
                // A stored key shorter than 36 characters makes the Substring below throw
                // ArgumentOutOfRangeException, which is not caught here and faults the returned
                // task.
                if (license != null)
                {
                    // Lokaldeki lisans doğrulamasını kontrol ediyoruz (Hash).
                    if (license.LicenseKey == KeyHash.HashValue(license.LicenseKey.Substring(0, 36), customer.Id))
                    {
                        return await _handle.Execute(customer);
                    }
                    else
                    {
                        CheckLog.Write("[CustomerHaveALicenseStep]Lokal Lisans doğrulanamadı (Hash geçersiz) ");
                        return new ErrorResult();
                    }
                }
                else
                {
                    CheckLog.Write("[CustomerHaveALicenseStep]Bu uygulama için lisans bulunamadı (SD Barkod)");
                    return new ErrorResult();
                }
            }
            else
            {
                CheckLog.Write("[CustomerHaveALicenseStep] Lisans Bulunamadı");
                return new ErrorResult();
            }
        }
    }
}
