/*
 * Loads the customer from the owner file, replacing whatever was passed in
 * (DirectoryAndFileControlStep passes null), and forwards it. If reading or parsing fails, the
 * incoming value is kept, which in this chain means ErrorResult.
 */
using Business.Concrete.LicenseOperations.Helpers;
using Business.Concrete.LicenseOperations.LicenseChainResponsibility.Abstract;
using Core.Utilities.Result;
using Newtonsoft.Json;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.LicenseChainResponsibility.Concrete
{
    public class CustomerInfoInFileStep : CheckLicenseStep
    {
        public override async Task<IResult> Execute(CustomerAppDto customer)
        {
            try
            {
                var json = JsonEncryptor.ReadFromFileAndDecrypt(HardwareInformations.MashineNumber, configFilePath);
                // The customer is assigned before the log line, so an exception while building the
                // message, such as a null SelectBranch, still leaves the loaded customer in place.
                // A file whose JSON is null yields null here.
                customer = JsonConvert.DeserializeObject<CustomerAppDto>(json);
                CheckLog.Write($"[CustomerInfoInFileStep] osyada çözümleme başarılı {customer.SelectBranch.Licenses.Any(x => x.AppName == "SD Barkod")}");
            }
            catch (Exception ex)
            {
                CheckLog.Write($"[CustomerInfoInFileStep][EX]={ex.ToString()} [EX_Message]={ex.Message}");
            }


            if (customer == null)
            {
                CheckLog.Write($"Bilgisayarda Kullanıcı Bilgisi null");
                return new ErrorResult();
            }
            return await _handle.Execute(customer);
        }
    }
}
