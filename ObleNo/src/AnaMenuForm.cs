/*
 * Main menu for staff who are not sales-only: one button for each screen of this program that the
 * user's permissions allow, each opened modally, and an exit.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.LicenseOperations.ViewModel;
using ObleNo.InterfaceComponents.CustomerAndLicenseUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    public class AnaMenuForm : Form
    {
        public Label lblVersiyon = new Label();
        public string kullaniciID;
        public dataAccessLayer.yetkiler yt;
        private FlowLayoutPanel pnlMenu = new FlowLayoutPanel();

        public AnaMenuForm()
        {
            Text = "ANA MENÜ";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(860, 420);
            BackColor = Color.DimGray;
            pnlMenu.Dock = DockStyle.Fill;
            pnlMenu.Padding = new Padding(10);
            lblVersiyon.Dock = DockStyle.Bottom;
            lblVersiyon.ForeColor = Color.White;
            Controls.Add(pnlMenu);
            Controls.Add(lblVersiyon);
            Load += AnaMenuForm_Load;
        }

        private void AnaMenuForm_Load(object sender, EventArgs e)
        {
            if (yt.satisYapmaGiris) MenuButonu("SATIŞ", SatisAc);
            if (yt.ayarlarGiris) MenuButonu("AYARLAR", () => new AyarlarForm { yt = yt, versiyonBilgisi = lblVersiyon.Text }.ShowDialog());
            if (yt.raporlarGiris) MenuButonu("ÜRÜN SATIŞ RAPORU", () => new urunSatisRaporu().ShowDialog());
            if (yt.sayimYapGiris) MenuButonu("SAYIM", () => new sayimForm().ShowDialog());
            if (yt.urunlereGiris) MenuButonu("TERAZİ PLU", () => new pluNoForm().ShowDialog());
            MenuButonu("ÇIKIŞ", Close);
        }

        private void MenuButonu(string text, Action ac)
        {
            var btn = new Button { Text = text, Size = new Size(200, 120), Font = new Font("Tahoma", 12F, FontStyle.Bold), BackColor = Color.LightSlateGray, ForeColor = Color.White, FlatStyle = FlatStyle.Flat, Name = "btn" + text };
            btn.Click += (s, e) => ac();
            pnlMenu.Controls.Add(btn);
        }

        /// <summary>
        /// Shows the demo warning and opens a shift first when none is open, as the staff login
        /// does for sales-only users.
        /// </summary>
        private void SatisAc()
        {
            if (!LicenseWarning.Instance().WarningPopUp(int.Parse(new dataAccessLayer.dataAccess().satisSayisi())))
                new FrmDemoPopup().ShowDialog();
            if (!new WorkingPeriodService().WorkingPeriodOpenControl())
            {
                var vardiyaForm = new YeniVardiyaForm { Text = "ÖNCELİKLE VARDİYA AÇILIŞ İŞLEMİNİ GERÇEKLEŞTİRİNİZ " };
                vardiyaForm.button1.Text = "VARDİYA AÇ";
                vardiyaForm.label2.Visible = true;
                vardiyaForm.textBox2.Visible = true;
                if (vardiyaForm.ShowDialog() != DialogResult.OK)
                    return;
            }
            new SatisForm { kullanıcıID = kullaniciID, yt = yt }.ShowDialog();
        }
    }
}
