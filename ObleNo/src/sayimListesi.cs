/*
 * Shows the count headers dated between two pickers in a four-column list, and lets the user
 * delete one or pass one on through idTasiEvent. sayimlariGetir rebuilds the list on load, after
 * either date changes and after a successful delete. Both buttons act only on the first selected
 * row.
 */
using dataAccessLayer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObleNo
{
    public partial class sayimListesi : Form
    {
        /// <summary>
        /// Listeners receive a sayimBaslik rebuilt from the selected row's displayed text, not one
        /// read again from the data layer.
        /// </summary>
        public delegate void idTasimaDelegem(sayimBaslik symBaslik);
        public event idTasimaDelegem idTasiEvent;
        dataAccess acc;

        public sayimListesi()
        {
            InitializeComponent();

            acc = new dataAccess();
            

        }
        /// <summary>
        /// The list is cleared first so that each new row sits at index i, which makes Items[i] the
        /// row just added. The subitem order tarih, eksikFiyatFarki, fazlaFiyatFarki is the order
        /// btnDuzelt_Click reads back at SubItems 1 to 3.
        /// </summary>
        private void sayimlariGetir()
        {
            lstSayimlar.Items.Clear();

            
            List<sayimBaslik> gelenTablo = new List<sayimBaslik>();


            // Only the date parts are passed, as yyyy.MM.dd strings, so the time of day on either
            // picker has no effect.
            gelenTablo = acc.sayimListesi(dtIlkTarih.Value.Date.ToString("yyyy.MM.dd"), dtSonTarih.Value.Date.ToString("yyyy.MM.dd"));

            for (int i = 0; i < gelenTablo.Count; i++)
            {
                lstSayimlar.Items.Add(gelenTablo[i].id);
                lstSayimlar.Items[i].SubItems.Add(gelenTablo[i].tarih);
                lstSayimlar.Items[i].SubItems.Add(gelenTablo[i].eksikFiyatFarki);
                lstSayimlar.Items[i].SubItems.Add(gelenTablo[i].fazlaFiyatFarki);
            }

        }

        private void sayimListesi_Load(object sender, EventArgs e)
        {//form acthiginda gelsin diye

 
            sayimlariGetir();

        }

        private void btnIptal_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnDuzelt_Click(object sender, EventArgs e)
        {
            if (lstSayimlar.SelectedItems.Count>0)
            {
                sayimBaslik gndrlcekSym= new sayimBaslik();
                gndrlcekSym.id = lstSayimlar.SelectedItems[0].Text;
                gndrlcekSym.tarih = lstSayimlar.SelectedItems[0].SubItems[1].Text;
                gndrlcekSym.eksikFiyatFarki = lstSayimlar.SelectedItems[0].SubItems[2].Text;
                gndrlcekSym.fazlaFiyatFarki = lstSayimlar.SelectedItems[0].SubItems[3].Text;
                // Raised before Close, so the listener gets the record while this form is still
                // open.
                idTasiEvent(gndrlcekSym);
                
                Close();
            }
            else
            {
                MessageBox.Show("DÜZELTMEK İSTEDİĞİNİZ SAYIM İŞLEMİNİ SEÇİNİZ...");
            }
           

        }

        private void btnSil_Click(object sender, EventArgs e)
        {
            if (lstSayimlar.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("BU İŞLEMİ SİLMEK İSTYEDİĞİNİZE EMİN MİSİNİZ....", "DİKKAT SAYIM İŞLEMİ SİLİNECEK...", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The message and reload happen only for a result above zero; any other result
                    // leaves the list as it was and shows nothing.
                    if (acc.sayimSil(lstSayimlar.SelectedItems[0].Text)>0)
                    {
                        MessageBox.Show("SAYIM SİLİNDİ...");
                        
                        sayimlariGetir();
                    }
                }

            }
            else
            {
                MessageBox.Show("SİLİNECEK SAYIM İŞLEMİNİ SEÇİNİZ...");
            }
        }

        private void dtIlkTarih_ValueChanged(object sender, EventArgs e)
        {
            sayimlariGetir();
        }

        private void dtSonTarih_ValueChanged(object sender, EventArgs e)
        {
            sayimlariGetir();
        }
    }
}
