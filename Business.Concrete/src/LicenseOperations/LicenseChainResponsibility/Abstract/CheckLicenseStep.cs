/*
 * Base of the license-check chain. Each step's Execute either returns a result or forwards the
 * customer to the successor set by Next. The static paths point the steps at the owner file that
 * AppConfigManager writes.
 */
using Core.Utilities.Result;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.IO;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.LicenseChainResponsibility.Abstract
{
    public abstract class CheckLicenseStep
    {
        protected CheckLicenseStep _handle;
        public abstract Task<IResult> Execute(CustomerAppDto customer);
        /// <summary>
        /// Call this before Execute on any step that forwards, because forwarding calls _handle
        /// without a null check.
        /// </summary>
        public void Next(CheckLicenseStep handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// Static fields initialize in textual order, so localAppData must stay above the two paths
        /// built from it.
        /// </summary>
        public static string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        public static string appFolderPath = Path.Combine(localAppData, "GalleVo_AppOwner");
        public static string configFilePath = Path.Combine(appFolderPath, "Owner.json");
    }
}
