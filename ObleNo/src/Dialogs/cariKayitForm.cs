/*
 * Edits one customer. The opener sets cr and calls cariGuncelleme() before ShowDialog; the record
 * is saved through dataAccess.cariKayit (insert when id is 0, otherwise update), which refuses a
 * new customer whose phone is already registered.
 */
using dataAccessLayer;
using Entity.Concrete.Dtos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Lays out six labelled fields for a CariDto and saves them as a new CariDto carrying cr's id.
    /// If cariGuncelleme was not called, cr stays a fresh CariDto, the fields start empty and the
    /// save goes out as an insert. A null result from cariKayit keeps the dialog open, with a
    /// message chosen by whether the id was 0. On success cr holds the returned record for the
    /// opener to read after OK.
    /// </summary>
    public class cariKayıtForm : Form
    {
        public CariDto cr = new CariDto();
        public TextBox txtCariAdi = new TextBox();
        public TextBox txtTelefon = new TextBox();
        public TextBox txtAdres = new TextBox();
        public TextBox txtVergiNo = new TextBox();
        public TextBox txtVergiDairesi = new TextBox();
        public ComboBox cmbGrup = new ComboBox();
        public Button btnKaydet = new Button();
        dataAccess da = new dataAccess();

        public cariKayıtForm()
        {
            Text = "CARİ KAYIT";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 330);
            Font = new Font("Tahoma", 11F);
            string[] basliklar = { "ADI", "TELEFON", "ADRES", "GRUP", "VERGİ NO", "VERGİ DAİRESİ" };
            Control[] alanlar = { txtCariAdi, txtTelefon, txtAdres, cmbGrup, txtVergiNo, txtVergiDairesi };
            // Rows are 40 pixels apart: the sixth row, i = 5, has its label at y 218 and its field
            // at 215, leaving room for the button at 260.
            for (int i = 0; i < alanlar.Length; i++)
            {
                Controls.Add(new Label { Text = basliklar[i], Location = new Point(15, 18 + i * 40), AutoSize = true });
                alanlar[i].SetBounds(150, 15 + i * 40, 255, 26);
                Controls.Add(alanlar[i]);
            }
            // Typing lets through only digits and control keys such as Backspace.
            txtTelefon.KeyPress += (s, e) => e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            cmbGrup.DataSource = da.cmbCariGruplari();
            cmbGrup.DisplayMember = "grupAdi";
            // ValueMember is the name, not the id, because the group is saved as cmbGrup.Text; the
            // default editable style also lets Text hold a name that is not in the list.
            cmbGrup.ValueMember = "grupAdi";
            btnKaydet.Text = "KAYDET";
            btnKaydet.SetBounds(15, 260, 390, 55);
            btnKaydet.Click += btnKaydet_Click;
            Controls.Add(btnKaydet);
        }

        /// <summary>
        /// Loads cr into the fields; the tax fields come from the stored row, since the list does
        /// not carry them.
        /// </summary>
        public void cariGuncelleme()
        {
            // There is no lookup for an id of 0, so a new customer keeps the values already set on
            // cr.
            CariDto kayit = cr.id > 0 ? da.CariGetirId(cr.id.ToString()) : null;
            if (kayit != null)
            {
                cr.TaxNumber = kayit.TaxNumber;
                cr.TaxOffice = kayit.TaxOffice;
            }
            txtCariAdi.Text = cr.Name;
            txtTelefon.Text = cr.Phone;
            txtAdres.Text = cr.Address;
            cmbGrup.Text = cr.Group;
            txtVergiNo.Text = cr.TaxNumber;
            txtVergiDairesi.Text = cr.TaxOffice;
            // This changes only the caption; when saving, the choice between insert and update
            // still rests on cr.id.
            btnKaydet.Text = "GÜNCELLE";
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Only the phone is checked here; an empty name, address or tax field is sent as it
            // is.
            if (txtTelefon.Text == "")
            {
                MessageBox.Show("TELEFON NUMARASI BOŞ BIRAKILAMAZ...");
                return;
            }
            CariDto yeni = new CariDto { id = cr.id, Name = txtCariAdi.Text, Phone = txtTelefon.Text, Address = txtAdres.Text, Group = cmbGrup.Text, TaxNumber = txtVergiNo.Text, TaxOffice = txtVergiDairesi.Text };
            try
            {
                // A fresh dataAccess: a failed call leaves its connection toggle out of step.
                CariDto sonuc = new dataAccess().cariKayit(yeni);
                if (sonuc == null)
                {
                    MessageBox.Show(yeni.id == 0 ? "TELEFON NUMARASI DAHA ÖNCE KAYDEDİLMİŞ..." : "KAYIT BULUNAMADI...");
                    return;
                }
                cr = sonuc;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
        }
    }
}
