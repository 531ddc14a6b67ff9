/*
 * Runs the screen where a customer registers, logs in or out, adds a license or skips to user
 * login. The constructor starts async loads of cities and sellers and binds the fields to the
 * shared LicenseUIViewModel singleton; choosing a city then loads its districts. Each time the
 * view model raises RefreshBinding, every binding is rebuilt against a new OwnerViewModel that
 * wraps the current Customer.
 */
using PartnerTools.Concrete;
using ObleNo.InterfaceComponents.CustomerAndLicenseUI.EntityViewModel;
using ObleNo.InterfaceComponents.OwnerAndLicenseUI;
using System;
using Business.Concrete.LicenseOperations.ViewModel;
using PartnerTools.Entity.AdminAppDto;
using System.Windows.Forms;
using PartnerTools.Entity.DbTable;

namespace ObleNo.UIControls.CustomerLicense
{
    public partial class CustomerLicenseUCPanel : UserControl
    {
       
        private MainForm _mainForm;
        public CustomerLicenseUCPanel(MainForm mainForm)
        {
            _mainForm = mainForm;
            InitializeComponent();
            GetCities();
            GetSellers();
            OwnerDataBindingRelationShip();
            // Subscribing after the first binding means later refreshes rebind the same controls
            // to whatever Customer the view model then holds.
            LicenseUIViewModel.Instance().RefreshBinding += OwnerDataBindingRelationShip;
           
        }
        
        private async void GetCities()
        {
            try
            {
                CityManager cityManager = new CityManager();
                // Assigning the list selects its first city, which raises
                // cmbCities_SelectedIndexChanged and fills the districts.
                cmbCities.DataSource = await cityManager.GetCitiesAsync();
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }
        
        private async void GetSellers()
        {
            try
            {
                SellerManager sellerManager = new SellerManager();
                // A failed seller load shows its message and leaves the seller list empty; the
                // screen stays usable.
                cmbSeller.DataSource = await sellerManager.GetSellersAsync();
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }
        private void OwnerDataBindingRelationShip()
        {
            // LicenseActivationPage runs before Customer is read, so the wrapper is built from the
            // state it leaves.
            LicenseUIViewModel.Instance().LicenseActivationPage();
            var cusVM = new OwnerViewModel(LicenseUIViewModel.Instance().Customer);
            
            // Each Clear comes before the matching Add, because WinForms throws when a second
            // binding targets the same control property.
            txtFirmaAdi.DataBindings.Clear();
            txtFirmaAdi.DataBindings.Add("Text", cusVM, "Name");
            txtPhoneNumber.DataBindings.Clear();
            txtPhoneNumber.DataBindings.Add("Text", cusVM, "Phone");
            txtEmail.DataBindings.Clear();
            txtEmail.DataBindings.Add("Text", cusVM, "Email");
            txtAddressDetail.DataBindings.Clear();
            txtAddressDetail.DataBindings.Add("Text", cusVM, "AddressDetail");
            cmbCities.DataBindings.Clear();
            cmbCities.DataBindings.Add("Text", cusVM, "CityName");
            cmbDistrict.DataBindings.Clear();
            cmbDistrict.DataBindings.Add("Text", cusVM, "DistrictName");
            cmbSeller.DataBindings.Clear();
            // The seller is bound by SelectedValue, which ValueMember maps to the seller's Id,
            // while city and district bind by their displayed names.
            cmbSeller.DataBindings.Add("SelectedValue", cusVM, "SellerId");
            btnOwnerSingUp.DataBindings.Clear();
            btnOwnerSingUp.DataBindings.Add("Text", LicenseUIViewModel.Instance(),"ButtonText");
            btnOwnerSingUp.DataBindings.Add("Enabled", LicenseUIViewModel.Instance(),"ButtonEnable");
            btnLogin.DataBindings.Clear();
            btnLogin.DataBindings.Add("Text", LicenseUIViewModel.Instance(),"ButtonLoginText");
            lblResultMessage.DataBindings.Clear();
            lblResultMessage.DataBindings.Add("Text", LicenseUIViewModel.Instance(),"ResultMessage");

        }

        private void btnOwnerSingUp_Click(object sender, EventArgs e)
        {
            // After one OK the text becomes LİSANS EKLE and the condition fails, so the loop runs
            // at most once; a cancelled dialog leaves KAYDOL and skips the license step.
            while (btnOwnerSingUp.Text == "KAYDOL" && new FrmOwnerPassword().ShowDialog() == DialogResult.OK)
            {
                btnOwnerSingUp.Text = @"LİSANS EKLE";
            }

            if (btnOwnerSingUp.Text == "LİSANS EKLE")
            {
                FrmLicenseAdd frmLicenseAdd = new FrmLicenseAdd();
                frmLicenseAdd.ShowDialog();
                frmLicenseAdd.Dispose();
                _mainForm.Controls.Clear();
                _mainForm.Controls.Add(new UserLoginUCPanel(_mainForm));
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // An Id above zero marks a customer already loaded, so this button logs out; otherwise
            // it logs in.
            if (LicenseUIViewModel.Instance().Customer.Id > 0)
            {
                FrmCustomerLogOutPassword frmOwnerPassword = new FrmCustomerLogOutPassword();

                if (frmOwnerPassword.ShowDialog() == DialogResult.OK)
                {
                OwnerDataBindingRelationShip();
                txtFirmaAdi.Text = string.Empty;
                txtEmail.Text = string.Empty;
                txtPhoneNumber.Text = string.Empty;
                txtAddressDetail.Text = string.Empty;
                // A combo whose list has not loaded is empty, and index 0 is out of range there.
                if (cmbSeller.Items.Count > 0) cmbSeller.SelectedIndex = 0;
                if (cmbCities.Items.Count > 0) cmbCities.SelectedIndex = 0;
                if (cmbDistrict.Items.Count > 0) cmbDistrict.SelectedIndex = 0;
                }
                frmOwnerPassword.Dispose();
            }
            else
            {
                FrmOwnerLogin frmowLogin = new FrmOwnerLogin();

                if (frmowLogin.ShowDialog() == DialogResult.OK)
                {
                    FrmLicenseAdd frmLicenseAdd = new FrmLicenseAdd();
                    frmLicenseAdd.ShowDialog();
                    frmLicenseAdd.Dispose();
                    // Clearing the main form first leaves the user login panel as its only
                    // control.
                    _mainForm.Controls.Clear();
                    _mainForm.Controls.Add(new UserLoginUCPanel(_mainForm));
                }
                frmowLogin.Dispose();
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            _mainForm.Close();
        }

        private async void cmbCities_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                City city = (City)cmbCities.SelectedItem;
                // SelectedItem is null while the city list has no selection, and then the districts
                // are left unchanged.
                if (city != null)
                {
                    cmbDistrict.DataSource = await new DistrictManager().GetDistrictByCityId(null, null, city.Id);
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }
        /// <summary>
        /// ŞİMDİLİK ATLA
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkipAt_Click(object sender, EventArgs e)
        {
            UserLoginUCPanel panel = new UserLoginUCPanel(_mainForm);
            // Docking is set before adding so the new panel fills the main form from its first
            // layout.
            panel.Dock = DockStyle.Fill;
            _mainForm.Controls.Clear();
            _mainForm.Controls.Add(panel);


        }
    }
}
