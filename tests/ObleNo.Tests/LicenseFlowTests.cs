/*
 * Walks one shop owner through the licence screen's view model against the partner API. The steps
 * are sign-up, a refused second sign-up with the same e-mail, a wrong then a right password, a
 * licence key the server rejects, and logout. LicenseUIViewModel.Instance hands out a shared
 * instance, so button text, customer and licence carry from one step to the next, and the steps
 * only make sense in this order.
 */
using Business.Concrete.LicenseOperation.JsonAppData;
using Business.Concrete.LicenseOperations.ViewModel;
using PartnerTools.Entity.SaleAppDto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;

namespace ObleNo.Tests
{
    // Runs against the partner API stand-in (standins.sh); the owner file lives in the tests' own home.
    [Collection("program")]
    public class LicenseFlowTests
    {
        /// <summary>
        /// Each call builds a new owner object with a fixed password and branch address, so the
        /// second sign-up does not reuse the first one's object.
        /// </summary>
        private static CustomerAppDto NewOwner(string email) => new CustomerAppDto
        {
            Name = "AHMET YILMAZ", Phone = "5321234567", Email = email, Password = "Gizli.123", SellerId = 1,
            SelectBranch = new BranchAppDto { Address = new AddressAppDto { AddressDetail = "ATATÜRK CAD. 1", CityName = "ANKARA", DistrictName = "ÇANKAYA" } }
        };

        [Fact]
        public async Task SignUpLoginLicenceAndLogout()
        {
            var vm = LicenseUIViewModel.Instance();
            // A no-op handler on RefreshBinding gives the view model a listener when it raises the
            // event.
            vm.RefreshBinding += () => { };
            // A GUID-based address makes each run's owner new to the server.
            string email = Guid.NewGuid().ToString("N") + "@ornek.com";

            vm.Customer = NewOwner(email);
            await vm.SetCustomerServer();
            Assert.Equal("LİSANS EKLE", vm.ButtonText);
            Assert.True(vm.GetCustomerToFile().Id > 0);

            // Signing up again with the same e-mail leaves the button at KAYDOL and fills
            // ResultMessage with the refusal.
            vm.Customer = NewOwner(email);
            vm.ButtonText = "KAYDOL";
            await vm.SetCustomerServer();
            Assert.Equal("KAYDOL", vm.ButtonText);
            Assert.False(string.IsNullOrEmpty(vm.ResultMessage));

            Assert.False(await vm.LoginCustomer(email, "yanlış"));
            Assert.True(await vm.LoginCustomer(email, "Gizli.123"));
            Assert.True(vm.Customer.SelectBranch.Id > 0);
            Assert.Equal("ÇANKAYA", vm.Customer.SelectBranch.Address.DistrictName);

            // A random GUID is no key the server knows. The result is invalid and carries a
            // message, no License is set, and the owner file gains no licence.
            var result = await vm.LicenseCheckServer(Guid.NewGuid().ToString());
            Assert.False(result.IsValid);
            Assert.False(string.IsNullOrEmpty(result.Message));
            Assert.Null(vm.License);
            Assert.Empty(vm.GetCustomerToFile().SelectBranch.Licenses ?? new List<LicenseAppDto>());

            // With an owner logged in, SingUpOrLogin logs out. The app config control then finds
            // nothing, and the button returns to KAYDOL.
            vm.SingUpOrLogin();
            Assert.Null(new AppConfigManager().Control());
            Assert.Equal("KAYDOL", vm.ButtonText);
        }
    }
}
