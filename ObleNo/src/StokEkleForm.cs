/*
 * Product picker: lists the stok rows whose barcode or name contains the search text. A
 * double-click, Enter or SEÇ on a row raises stokAktarOlayı with that product's fields as strings
 * and closes the form.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace ObleNo
{
    /// <summary>
    /// Built entirely in code and fed by one SQL query. Each change to the search text reruns
    /// urunAra, which refills the list and preselects the first row, so Enter in the search box
    /// picks the top match without focusing the list. All three pick paths go through
    /// seciliUrunuAktar to urunAktar, which fires the event and closes the form. Handlers must be
    /// attached before the form is shown, because the first fill runs on Load and a pick can follow
    /// at once.
    /// </summary>
    public class StokEkleForm : Form
    {
        /// <summary>
        /// Every value arrives as the list cell's text, with no parsing here, so the subscriber has
        /// to convert numbers itself.
        /// </summary>
        public delegate void stokAktarDelegem(string barkod, string stokAdi, string birim, string fiyat, string kdv, string satisFiyati, string id, string urunOmru, string _satisMaliyet);
        public event stokAktarDelegem stokAktarOlayı;

        public TextBox txtAra = new TextBox();
        public ListView lstUrunler = new ListView();
        public Button btnSec = new Button();
        public Button btnCikis = new Button();
        /// <summary>
        /// Holds the one SqlConnection that every search reuses; urunAra opens it through baglanti
        /// and closes it once the reader is done.
        /// </summary>
        sadesMetodClass sınıfım = new sadesMetodClass();

        public StokEkleForm()
        {
            Text = "ÜRÜN SEÇ";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(760, 480);
            Font = new Font("Tahoma", 11F);
            BackColor = Color.White;
            txtAra.SetBounds(10, 10, 740, 26);
            txtAra.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // Each keystroke runs a fresh query and rebuilds the whole list.
            txtAra.TextChanged += (s, e) => urunAra(txtAra.Text);
            txtAra.KeyDown += listedenSec_KeyDown;
            lstUrunler.SetBounds(10, 45, 740, 370);
            lstUrunler.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lstUrunler.View = View.Details;
            lstUrunler.FullRowSelect = true;
            lstUrunler.MultiSelect = false;
            // Keeps the preselected row highlighted while focus stays in the search box, where
            // Enter acts on it.
            lstUrunler.HideSelection = false;
            lstUrunler.Columns.Add("BARKOD", 140);
            lstUrunler.Columns.Add("ÜRÜN ADI", 300);
            lstUrunler.Columns.Add("BİRİM", 70);
            lstUrunler.Columns.Add("MALİYET", 90, HorizontalAlignment.Right);
            lstUrunler.Columns.Add("KDV", 50, HorizontalAlignment.Right);
            lstUrunler.Columns.Add("SATIŞ FİYATI", 90, HorizontalAlignment.Right);
            lstUrunler.DoubleClick += (s, e) => seciliUrunuAktar();
            lstUrunler.KeyDown += listedenSec_KeyDown;
            btnSec.Text = "SEÇ";
            btnSec.SetBounds(440, 425, 150, 45);
            btnSec.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSec.BackColor = Color.SteelBlue;
            btnSec.ForeColor = Color.White;
            btnSec.FlatStyle = FlatStyle.Flat;
            btnSec.Click += (s, e) => seciliUrunuAktar();
            btnCikis.Text = "ÇIKIŞ";
            btnCikis.SetBounds(600, 425, 150, 45);
            btnCikis.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCikis.BackColor = Color.Red;
            btnCikis.ForeColor = Color.White;
            btnCikis.FlatStyle = FlatStyle.Flat;
            btnCikis.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { txtAra, lstUrunler, btnSec, btnCikis });
            // The first fill uses an empty search, whose pattern is just "%%", so it lists every
            // product with a non-null barcode or name.
            Load += (s, e) => urunAra("");
        }

        /// <summary>
        /// Columns 0-5 are shown; id and shelf life ride along as hidden subitems 6 and 7.
        /// </summary>
        public void urunAra(string aranan)
        {
            lstUrunler.Items.Clear();
            SqlCommand komut = new SqlCommand("SELECT id, barkod, stokAdi, birim, kdv, maliyet, satisFiyati_1, teraziUrunOmru FROM stok WHERE barkod LIKE @ara OR stokAdi LIKE @ara ORDER BY stokAdi", sınıfım.Baglan);
            // The text is wrapped in % signs so it matches anywhere in either column; for example,
            // "süt" becomes "%süt%".
            komut.Parameters.AddWithValue("ara", "%" + aranan + "%");
            // baglanti opens the connection only when it is closed, so a connection left open is
            // reused rather than opened a second time.
            sınıfım.baglanti();
            SqlDataReader dr = komut.ExecuteReader();
            while (dr.Read())
            {
                ListViewItem urun = new ListViewItem(dr["barkod"].ToString());
                urun.SubItems.Add(dr["stokAdi"].ToString());
                urun.SubItems.Add(dr["birim"].ToString());
                urun.SubItems.Add(dr["maliyet"].ToString());
                urun.SubItems.Add(dr["kdv"].ToString());
                urun.SubItems.Add(dr["satisFiyati_1"].ToString());
                urun.SubItems.Add(dr["id"].ToString());
                urun.SubItems.Add(dr["teraziUrunOmru"].ToString());
                lstUrunler.Items.Add(urun);
            }
            dr.Close();
            sınıfım.Baglan.Close();
            // With no results nothing is selected, and a later pick shows the ÜRÜN SEÇİNİZ message
            // instead of raising the event.
            if (lstUrunler.Items.Count > 0)
                lstUrunler.Items[0].Selected = true;
        }

        /// <summary>
        /// Hands the row on: fiyat and _satisMaliyet carry the cost, satisFiyati the first sale
        /// price.
        /// </summary>
        public void urunAktar(int index)
        {
            ListViewItem.ListViewSubItemCollection s = lstUrunler.Items[index].SubItems;
            // The cost text s[3] goes out twice, in fourth and in last position. With no
            // subscriber the call is skipped and the form still closes.
            stokAktarOlayı?.Invoke(s[0].Text, s[1].Text, s[2].Text, s[3].Text, s[4].Text, s[5].Text, s[6].Text, s[7].Text, s[3].Text);
            Close();
        }

        private void seciliUrunuAktar()
        {
            // MultiSelect is off, so at most one index is selected here.
            if (lstUrunler.SelectedIndices.Count > 0)
                urunAktar(lstUrunler.SelectedIndices[0]);
            else
                MessageBox.Show("ÜRÜN SEÇİNİZ...");
        }

        private void listedenSec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marks the Enter as handled so it is not passed on as a keypress to the text box
                // or the list.
                e.SuppressKeyPress = true;
                seciliUrunuAktar();
            }
        }
    }
}
