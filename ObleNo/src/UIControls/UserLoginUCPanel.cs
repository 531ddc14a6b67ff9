/*
 * Builds the staff login panel from the view model's user list, with one button per user whose
 * Name holds that user's id. The digit keypad only edits the PIN box. Pressing a user button
 * checks the typed PIN for that user, then reads the view model's SelectUser. On success,
 * sales-only users pass through an optional demo popup and a shift-opening dialog before a modal
 * sales form, while everyone else gets a modal main menu. Both forms receive the user's
 * permissions copied into the data-access type, and the PIN box is cleared when they close.
 */
using Business.Concrete.LicenseOperations.Helpers;
using Business.Concrete.LicenseOperations.ViewModel;
using Business.Concrete.LoginOperations;
using Entity.Concrete.OldTableModels;
using ObleNo.InterfaceComponents.CustomerAndLicenseUI;
using Business.Concrete.DataAccess;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
namespace ObleNo.UIControls
{
    public partial class UserLoginUCPanel : UserControl
    {
        /// <summary>
        /// Supplies Users, which fills the buttons, and SelectUser, which the click handler reads
        /// after PasswordCheck; there is one instance for each panel.
        /// </summary>
        LoginPageViewModel _loginPageViewModel;
        private MainForm _mainForm;
        private string versiyon;
        public UserLoginUCPanel(MainForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;
            versiyon = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyFileVersionAttribute>().Version;
            this.Dock = DockStyle.Fill;
            // Appends to the designer text instead of replacing it, so the label shows the
            // designer prefix ending in "v" followed by the file version read above.
            lblVersiyon.Text += versiyon;
            _loginPageViewModel = new LoginPageViewModel();
            lblDemoUyari.BackColor = Color.FromName(LicenseWarning.Instance().DemoLabelColor);
            InstallDataHelper.WriteInstallDate();
        }

        /// <summary>
        /// Shared by every keypad button; the key comes from the name suffix, so "btnNumeric7"
        /// appends "7". "C" drops the last character and does nothing on an empty box; "G" adds
        /// nothing, because login only starts from a user button.
        /// </summary>
        private void btnNumeric_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Name.Replace("btnNumeric", String.Empty))
            {
                case "C":
                    if (txtPassword.Text.Length > 0)
                        txtPassword.Text = txtPassword.Text.Substring(0, txtPassword.Text.Length - 1);
                    break;
                case "G":
                    break;
                default:
                    txtPassword.Text += btn.Name.Replace("btnNumeric", String.Empty);
                    break;

            }
        }

        /// <summary>
        /// Stores each user's id in the button Name so Btn_Click can parse it back. With more than
        /// three users the height is (panel height − 2) / count: a 396 px panel with 6 users gives
        /// 394 / 6 = 65. Otherwise the height is 396 / 4 = 99, and the width is always the panel
        /// width − 5.
        /// </summary>
        private void SetButtonUsers(ObservableCollection<kullanici> users)
        {
            foreach (var user in users)
            {
                var btn = new Button();
                btn.Name = user.id.ToString();
                btn.Text = user.kullaniciAdi;
                btn.Font = new Font("Palatino Linotype", 12, FontStyle.Bold);
                btn.FlatStyle = FlatStyle.Flat;
                btn.FlatAppearance.BorderSize = 0;
                btn.BackColor = Color.LightSlateGray;
                btn.ForeColor = Color.White;
                btn.Dock = DockStyle.Top;
                btn.Height = flvKullanicilar.Height / 4;
                btn.Margin = new Padding(1);
                if (users.Count > 3)
                    btn.Size = new Size(flvKullanicilar.Width - 5, ((flvKullanicilar.Height - 2) / users.Count));
                else
                    btn.Size = new Size(flvKullanicilar.Width - 5, flvKullanicilar.Height/ 4);
                btn.Click += Btn_Click;
                flvKullanicilar.Controls.Add(btn);
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            // Parsing cannot fail for buttons made by SetButtonUsers, since their Name is an
            // integer id; FirstOrDefault passes null when no user has that id.
            var checkPassword = _loginPageViewModel.PasswordCheck(_loginPageViewModel.Users.FirstOrDefault(k => k.id == int.Parse(btn.Name)), txtPassword.Text);
            yetkiler yt = _loginPageViewModel.SelectUser.yetki;
            if (checkPassword.Success)
            {
                WorkingPeriodService workingPeriodService = new WorkingPeriodService();
                // This permission flag alone picks between the sales route and the main menu.
                if (_loginPageViewModel.SelectUser.yetki.sadeceSatisYap)
                {
                    dataAccessLayer.dataAccess _personelDA = new dataAccessLayer.dataAccess();
                    // The sales count comes back as a string and is parsed to int; the demo popup
                    // shows when WarningPopUp returns false.
                    if (!LicenseWarning.Instance().WarningPopUp(int.Parse(_personelDA.satisSayisi())))
                    {
                        FrmDemoPopup frmDemoPopup = new FrmDemoPopup();
                        frmDemoPopup.ShowDialog();
                    }
                    if (!workingPeriodService.WorkingPeriodOpenControl())
                    {
                        YeniVardiyaForm VardiyaForm = new YeniVardiyaForm()
                        {
                            Text = "ÖNCELİKLE VARDİYA AÇILIŞ İŞLEMİNİ GERÇEKLEŞTİRİNİZ ",
                            button1 = { Text = "VARDİYA AÇ" },
                            label2 = { Visible = true },
                            textBox2 = { Visible = true }
                        };
                        // Cancelling shift opening returns early, so no sales form opens and the
                        // typed PIN stays in the box.
                        if (VardiyaForm.ShowDialog() != DialogResult.OK)
                            return;
                    }
                    
                    SatisForm frmSatis = new SatisForm()
                    {
                        kullanıcıID = _loginPageViewModel.SelectUser.id.ToString(),
                        yt = ToYetkiByDataAccessLayer(yt)
                    };
                    frmSatis.ShowDialog();
                    frmSatis.Dispose();
                }
                else
                {
                    AnaMenuForm frmAnaMenu = new AnaMenuForm()
                    {
                        lblVersiyon = { Text = lblVersiyon.Text },
                        kullaniciID = _loginPageViewModel.SelectUser.id.ToString(),
                        yt = ToYetkiByDataAccessLayer(yt),

                    };
                    frmAnaMenu.ShowDialog();
                    frmAnaMenu.Dispose();
                }
                // Runs only after the modal form closes, readying the panel for the next user.
                txtPassword.Clear();
                txtPassword.Focus();
            }
            
            else
                MessageBox.Show("Şifre Hatalı");
        }
        /// <summary>
        /// Copies the permissions one field at a time into the data-access permission type. The id
        /// becomes a string, and satisYapGiris feeds the differently named satisYapmaGiris.
        /// </summary>
        private dataAccessLayer.yetkiler ToYetkiByDataAccessLayer(yetkiler yetki)
        {
            return new dataAccessLayer.yetkiler()
            {
                id = yetki.id.ToString(),
                sadeceSatisYap = yetki.sadeceSatisYap,
                ayarlarGiris = yetki.ayarlarGiris,
                satinAlmaGiris = yetki.satinAlmaGiris,
                satisBul = yetki.satisBul,
                satisDuzelt = yetki.satisDuzelt,
                satinAlmaYap = yetki.satinAlmaYap,
                satisSil = yetki.satisSil,
                satisYapmaGiris = yetki.satisYapGiris,
                sayimYapGiris = yetki.sayimYapGiris,
                raporlarGiris = yetki.raporlarGiris,
                yetkiAdi = yetki.yetkiAdi,
                urunlereGiris = yetki.urunlereGiris,
                kasaIslemleriGiris = yetki.kasaIslemleriGiris,
                kasaCikis = yetki.kasaCikis,
                kasaGiris = yetki.kasaGiris,
                kasaHareketiDuzelt = yetki.kasaHareketiDuzelt,
                kasaHareketiSil = yetki.kasaHareketiSil,
                fiyatDegistir = yetki.fiyatDegistir,
                firmayaIadeYap = yetki.firmayaIadeYap,
                direkSatis = yetki.direkSatis,
                musteriSec = yetki.musteriSec,
                iskontoYap = yetki.iskontoYap,
                islemiDuzelt = yetki.islemiDuzelt,
                islemiSil = yetki.islemiSil,
                veresiyeSatisYap = yetki.veresiyeSatisYap
            };
        }



        private void lblClose_Click(object sender, EventArgs e)
        {
            _mainForm.Close();
        }

        private void UserLoginUCPanel_SizeChanged(object sender, EventArgs e)
        {
            // Keeps fixed offsets from the bottom-right corner: at 1397×762, panel1 goes to (897,
            // 272) and lblClose to (1282, 687).
            panel1.Location = new Point(this.Width - 500, this.Height - 490);
            lblClose.Location = new Point(this.Width - 115, this.Height - 75);
        }

        private void UserLoginUCPanel_Load(object sender, EventArgs e)
        {
            // The user buttons are built on Load, so their sizes use the list panel's size at that
            // moment.
            SetButtonUsers(_loginPageViewModel.Users);
        }

        private void flvKullanicilar_SizeChanged(object sender, EventArgs e)
        {
            // The cast needs every child to be a Button; otherwise the loop throws. On resize this
            // resets each button to full width and a quarter of the height, replacing the
            // count-based size.
            foreach (Button control in flvKullanicilar.Controls)
            {
                control.Width = flvKullanicilar.Width;
                control.Height = flvKullanicilar.Height / 4;
            }
        }
    }
}
