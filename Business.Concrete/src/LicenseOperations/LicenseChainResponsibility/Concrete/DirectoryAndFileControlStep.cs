/*
 * First step of the chain: it returns ErrorResult when the owner folder or file is missing, and
 * forwards otherwise.
 */
using Business.Concrete.LicenseOperations.LicenseChainResponsibility.Abstract;
using Core.Utilities.Result;
using System;
using System.IO;
using PartnerTools.Entity.SaleAppDto;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.LicenseChainResponsibility.Concrete
{
    public class DirectoryAndFileControlStep : CheckLicenseStep
    {
        public override async Task<IResult> Execute(CustomerAppDto customer)
        {
            if (Directory.Exists(appFolderPath) == false)
            {
                CheckLog.Write("Bilgisayarda Lisans Yolu Bulunamadı .");
                return new ErrorResult();
            }

            if (File.Exists(configFilePath) == false)
            {
                CheckLog.Write("Bilgisayarda Lisans Dosyası Bulunamadı.");
                return new ErrorResult();
            }
            // The incoming customer is dropped and null is forwarded; CustomerInfoInFileStep loads
            // the real customer from the file and returns ErrorResult if that load fails.
            return await _handle.Execute(null);
        }
    }
}
