using System.Data.SqlClient;
using System;
using System.Net;
using System.Windows.Forms;
using System.IO;

namespace lisansDataLayer
{
    public class serverConnection
    {
        SqlCommand sqlKomut;

        public void lsnKntr(SqlConnection conn, SqlConnection Baglan)
        {
            sqlKomut = new SqlCommand("SELECT COALESCE(COUNT(lisansKey), 0) FROM userData", conn);
            try
            {
                conn.Open();
                int sqlcount = Convert.ToInt16(sqlKomut.ExecuteScalar());
                conn.Close();

                if (sqlcount == 0)
                {
                    lisansKontrol(Baglan);
                }
            }
            catch (Exception)
            {
                conn.Close();
                lisansKontrol(Baglan);
            }
        }
        private void lisansKontrol(SqlConnection Baglan)
        {
            sqlKomut = new SqlCommand("SELECT COALESCE(MAX(id), 0) FROM fatura", Baglan);

            Baglan.Open();
            int rowCount = Convert.ToInt32(sqlKomut.ExecuteScalar());
            Baglan.Close();

            if (rowCount > 50)
            {
                demoPopup dpup = new demoPopup();
                dpup.ShowDialog();

#if !DEBUG
                try
                {
                    Environment.Exit(0);
                }
                catch (Exception e)
                {
                    Log.LogSet(e.Message);
                }
#endif
            }
        }
        public lisansNesnesi sqlLisansCek(SqlConnection conn)
        {
            lisansNesnesi LS = new lisansNesnesi();
            sqlKomut = new SqlCommand("SELECT * FROM userData", conn);
            conn.Open();

            try
            {
                SqlDataReader reader = sqlKomut.ExecuteReader();

                if (reader.Read())
                {
                    LS.firmaAdi = reader["firmaAdi"].ToString();
                    LS.email = reader["email"].ToString();
                    LS.sifre = reader["sifre"].ToString();
                    LS.bayiNo = reader["bayiNo"].ToString();
                    LS.kullaniciKodu = reader["kullaniciKodu"].ToString();
                    LS.lisansKey = reader["lisansKey"].ToString();

                    reader.Close();
                    conn.Close();
                    return LS;
                }
                else
                {
                    reader.Close();
                    conn.Close();
                    return null;
                }
            }
            catch (Exception e)
            {
                if (e.Message == "Invalid object name 'userData'.")
                {
                    conn.Close();
                    return null;
                }

                MessageBox.Show(e.Message);
                conn.Close();
                return null;
            }
        }
        public bool updateControl(String versiyon)
        {
            try
            {
                WebRequest gelenIstek = WebRequest.Create(new Uri("http://www.vendor-updates.example/UpdateVersiyon/updateVersiyon"));
                WebResponse gelenCevap = gelenIstek.GetResponse();

                StreamReader reader = new StreamReader(gelenCevap.GetResponseStream());
                String vrs = reader.ReadLine();
                gelenCevap.Close();

                if (versiyon.Contains(vrs))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
