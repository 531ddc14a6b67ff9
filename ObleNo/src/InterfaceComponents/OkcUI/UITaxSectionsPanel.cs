/*
 * Tax sections of the fiscal register: lists, saves and deletes them through OkcTaxSectionService,
 * which refuses a section id that another row already has.
 */
using Business.Concrete.DataAccess;
using Core.Utilities.Result;
using Entity.Concrete.DbModels;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo.InterfaceComponents.OkcUI
{
    /// <summary>
    /// Set as the panel of MainContainerForm, which takes its window title from this control's
    /// Text.
    /// </summary>
    public class UITaxSectionsPanel : UserControl
    {
        public ListView lstBolumler = new ListView();
        public TextBox txtBolumNo = new TextBox();
        public TextBox txtKdvOrani = new TextBox();
        public TextBox txtBolumAdi = new TextBox();
        public Button btnYeni = new Button();
        public Button btnKaydet = new Button();
        public Button btnSil = new Button();
        /// <summary>
        /// One service instance serves every list, save and delete for the panel's lifetime.
        /// </summary>
        OkcTaxSectionService taxSectionService = new OkcTaxSectionService();

        public UITaxSectionsPanel()
        {
            Text = "KDV BÖLÜMLERİ";
            lstBolumler.SetBounds(15, 15, 460, 520);
            lstBolumler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstBolumler.View = View.Details;
            lstBolumler.FullRowSelect = true;
            lstBolumler.MultiSelect = false;
            lstBolumler.Columns.Add("BÖLÜM", 80);
            lstBolumler.Columns.Add("KDV %", 80);
            lstBolumler.Columns.Add("ADI", 280);
            string[] basliklar = { "BÖLÜM NO", "KDV ORANI", "BÖLÜM ADI" };
            Control[] alanlar = { txtBolumNo, txtKdvOrani, txtBolumAdi };
            // Each label sits 22 px above its box and rows are 60 px apart; for i = 2 the label is
            // at y 135 and the box at 157, above the buttons at 200.
            for (int i = 0; i < alanlar.Length; i++)
            {
                Controls.Add(new Label { Text = basliklar[i], Location = new Point(490, 15 + i * 60), AutoSize = true });
                alanlar[i].SetBounds(490, 37 + i * 60, 290, 26);
                Controls.Add(alanlar[i]);
            }
            btnYeni.Text = "YENİ";
            btnYeni.SetBounds(490, 200, 90, 50);
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(590, 200, 90, 50);
            btnSil.Text = "SİL";
            btnSil.SetBounds(690, 200, 90, 50);
            // When the selection moves, ListView raises this once with nothing selected and again
            // with the new row, so the editors clear and then fill.
            lstBolumler.SelectedIndexChanged += (s, e) => Goster(Secili());
            // With no selection Secili() returns null, so the next save sends Id 0.
            btnYeni.Click += (s, e) => { lstBolumler.SelectedItems.Clear(); Goster(null); };
            btnKaydet.Click += btnKaydet_Click;
            btnSil.Click += btnSil_Click;
            Controls.AddRange(new Control[] { lstBolumler, btnYeni, btnKaydet, btnSil });
            Listele();
        }

        OkcTaxSection Secili()
        {
            // The Tag holds the OkcTaxSection that Listele stored, so no new query is needed.
            return lstBolumler.SelectedItems.Count > 0 ? (OkcTaxSection)lstBolumler.SelectedItems[0].Tag : null;
        }

        void Listele()
        {
            lstBolumler.Items.Clear();
            foreach (OkcTaxSection t in taxSectionService.GetAll())
                lstBolumler.Items.Add(new ListViewItem(new[] { t.SectionId.ToString(), t.TaxRate.ToString(), t.SectionName }) { Tag = t });
            // A reload loses the selection, so the editors are cleared to match.
            Goster(null);
        }

        void Goster(OkcTaxSection t)
        {
            // The ?. covers the whole chain, so a null section gives "" and not the string of a
            // default.
            txtBolumNo.Text = t?.SectionId.ToString() ?? "";
            txtKdvOrani.Text = t?.TaxRate.ToString() ?? "";
            txtBolumAdi.Text = t?.SectionName ?? "";
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Both numbers must parse as whole ints, so "18" passes but "18.5" or an empty box
            // does not; the name is not checked.
            if (!int.TryParse(txtBolumNo.Text, out int bolumNo) || !int.TryParse(txtKdvOrani.Text, out int kdv))
            {
                MessageBox.Show("BÖLÜM NO VE KDV ORANI SAYI OLMALIDIR");
                return;
            }
            // Id is the selected row's Id or 0 with none selected; a refusal, such as a duplicate
            // section id, shows the service's message and keeps the typed values.
            IResult sonuc = taxSectionService.StateControl(new OkcTaxSection { Id = Secili()?.Id ?? 0, SectionId = bolumNo, TaxRate = kdv, SectionName = txtBolumAdi.Text });
            if (!sonuc.Success)
            {
                MessageBox.Show(sonuc.Message);
                return;
            }
            Listele();
        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (Secili() == null)
                return;
            // Only a generic message is shown on failure; the list reloads either way and clears
            // the editors.
            IResult sonuc = taxSectionService.Delete(Secili());
            if (!sonuc.Success)
                MessageBox.Show("SİLİNEMEDİ");
            Listele();
        }
    }
}
