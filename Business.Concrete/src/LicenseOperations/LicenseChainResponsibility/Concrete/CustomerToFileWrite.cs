/*
 * Last step of the chain. It writes the customer back to the owner file and returns SuccessResult
 * without forwarding, since no successor is set.
 */
using Business.Concrete.LicenseOperation.JsonAppData;
using Business.Concrete.LicenseOperations.LicenseChainResponsibility.Abstract;
using Core.Utilities.Result;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.LicenseChainResponsibility.Concrete
{
    public class CustomerToFileWrite : CheckLicenseStep
    {
        public override async Task<IResult> Execute(CustomerAppDto customer)
        {
            try
            {
                var configManager = new AppConfigManager();
                // SaveOwner logs and absorbs its own exceptions, so a failed write still reaches
                // SuccessResult; this catch only sees errors thrown outside it.
                configManager.SaveOwner(customer);
                return new SuccessResult();
            }
            catch (Exception ex)
            {
                CheckLog.Write($"[CustomerToFileWrite][EX]={ex.ToString()} [EX_MESSAGE]={ex.Message}");
                return new ErrorResult();
            }
        }
    }
}
