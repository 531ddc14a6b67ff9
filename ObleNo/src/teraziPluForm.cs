/*
 * Lists the stock items whose barcode begins with 2 in a details list view, then writes them from
 * that view into three price lookup files under C:\PLU: an Excel workbook, a fixed-width text file
 * and a second fixed-width layout. Every export reads the list view, not the database, so the
 * files match the last refresh. On load the list is filled from the stok table first, and the
 * settings object is fetched after it. Those settings supply the path for the launch button. Apart
 * from the exit label, the controls are built in the constructor and re-laid out on every resize.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;


namespace ObleNo
{
    /// <summary>
    /// Maximized form with no control box, so the red ÇIKIŞ label is its only close action; the
    /// seven list columns hold id, PLU number, barcode, name, cost, price and shelf life in that
    /// order, and the exports index them as SubItems 0 to 6.
    /// </summary>
    public class teraziPluForm : Form
    {
        ListView lstView;
        FlowLayoutPanel flwLayout;
        Button btnYenile, btnDuzelt, btnDosyaOluştur, btnProgramAc, btnYazdır;
        /// <summary>
        /// Settings are read once through da in ayarlariGetir; ayr stays null until Load has run
        /// it.
        /// </summary>
        dataAccessLayer.dataAccess da;
        dataAccessLayer.ayarlarNesnesi ayr;

        private IContainer components = null;
        private Label label13;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;

        /// <summary>
        /// Called from Load after the list is filled; btnProgramAc_Click depends on ayr being set
        /// here.
        /// </summary>
        private void ayarlariGetir()
        {
            da = new dataAccessLayer.dataAccess();
            ayr = da.ayarlar();
        }
        /// <summary>
        /// Rebuilds the list from every stok row whose barcode starts with 2, ordered by id;
        /// clearing first lets sayac serve both as the index of the row just added and as the
        /// running row count.
        /// </summary>
        private void TeraziUrunleri()
        {

            lstView.Items.Clear();
            // The command is bound to sınıfım.Baglan, and sınıfım.baglanti() is called before
            // ExecuteReader runs it.
            System.Data.SqlClient.SqlCommand komut = new System.Data.SqlClient.SqlCommand("SELECT * FROM stok WHERE barkod LIKE '2%' ORDER BY id", sınıfım.Baglan);
            sınıfım.baglanti();
            System.Data.SqlClient.SqlDataReader dr = komut.ExecuteReader();
            int sayac = 0;
            while (dr.Read())
            {
                // When the row with id 356 is reached, a fixed extra row is added just before it,
                // filling all seven columns with constant values; sayac is advanced so the real
                // row follows at the next index.
                if (dr["id"].ToString() == "356")
                {
                    lstView.Items.Add("356");
                    lstView.Items[sayac].SubItems.Add("356");
                    lstView.Items[sayac].SubItems.Add("2700000");
                    lstView.Items[sayac].SubItems.Add("0,00");
                    lstView.Items[sayac].SubItems.Add("0,00");
                    lstView.Items[sayac].SubItems.Add("0");
                    lstView.Items[sayac].SubItems.Add("0");
                    sayac++;
                }

                lstView.Items.Add(dr["id"].ToString());
                // The PLU number is the row position plus one, so it counts the inserted fixed row
                // too; if id 356 is the third row read, the fixed row sits at index 2 and the real
                // row gets index 3 and PLU 4.
                lstView.Items[sayac].SubItems.Add((sayac + 1).ToString());                    // SIRA
                lstView.Items[sayac].SubItems.Add(dr["barkod"].ToString());                    // BARKOD
                lstView.Items[sayac].SubItems.Add(dr["stokAdi"].ToString());                   // STOK ADI
                lstView.Items[sayac].SubItems.Add(dr["maliyet"].ToString());               // MALİYET
                lstView.Items[sayac].SubItems.Add(dr["satisFiyati_1"].ToString());   // FİYAT
                lstView.Items[sayac].SubItems.Add(dr["teraziUrunOmru"].ToString());           // URUN OMRU
                sayac++;
            }
        }

        /// <summary>
        /// Supplies the SQL connection used by TeraziUrunleri.
        /// </summary>
        sadesMetodClass sınıfım = new sadesMetodClass();
        public teraziPluForm()
        {

            InitializeComponent();

            #region Liste Ayarları
            lstView = new ListView();
            lstView.FullRowSelect = true;
            lstView.View = System.Windows.Forms.View.Details;
            // Font size scales with form width by integer division; a width of 880 gives size 16.
            lstView.Font = new Font("Palatino Linotype", this.Width / 55, FontStyle.Regular);
            lstView.Size = new Size(this.Width, this.Height - 250);
            this.Controls.Add(lstView);

            #region Kolonlar
            lstView.Columns.Add("ID", 45, HorizontalAlignment.Left);
            lstView.Columns.Add("PLU NO", 45, HorizontalAlignment.Left);
            lstView.Columns.Add("BARKOD", 60, HorizontalAlignment.Left);
            lstView.Columns.Add("STOK ADI", 150, HorizontalAlignment.Left);
            lstView.Columns.Add("MALİYET", 60, HorizontalAlignment.Right);
            lstView.Columns.Add("FİYAT", 60, HorizontalAlignment.Right);
            lstView.Columns.Add("URUN OMRU", 60, HorizontalAlignment.Right);
            #endregion
            #endregion

            #region Düğmeler
            flwLayout = new FlowLayoutPanel();
            flwLayout.BackColor = Color.AliceBlue;
            // Starting size only; teraziPluForm_SizeChanged replaces the panel's size and position
            // and every button's size on each resize.
            flwLayout.Size = new Size(this.Height / 10, this.Width / 2);
            flwLayout.Location = new Point(0, lstView.Top + lstView.Height);
            this.Controls.Add(flwLayout);

            btnYenile = new Button();
            btnYenile.Height = flwLayout.Height;
            // A sixth of the panel width per button keeps the five buttons on one row of the flow
            // panel.
            btnYenile.Width = flwLayout.Width / 6;
            btnYenile.Text = "YENİLE";
            btnYenile.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);
            btnYenile.Click += btnYenile_Click;
            flwLayout.Controls.Add(btnYenile);

            btnDuzelt = new Button();
            btnDuzelt.Height = flwLayout.Height;
            btnDuzelt.Width = flwLayout.Width / 6;
            btnDuzelt.Text = "DÜZELT";
            btnDuzelt.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);
            flwLayout.Controls.Add(btnDuzelt);

            btnDosyaOluştur = new Button();
            btnDosyaOluştur.Height = flwLayout.Height;
            btnDosyaOluştur.Width = flwLayout.Width / 6;
            btnDosyaOluştur.Text = "DOSYA OLUŞTUR";
            btnDosyaOluştur.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);
            btnDosyaOluştur.Click += btnDosyaOluştur_Click;
            flwLayout.Controls.Add(btnDosyaOluştur);

            btnProgramAc = new Button();
            btnProgramAc.Height = flwLayout.Height;
            btnProgramAc.Width = flwLayout.Width / 6;
            btnProgramAc.Text = "PROGRAMI AÇ";
            btnProgramAc.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);
            btnProgramAc.Click += btnProgramAc_Click;
            flwLayout.Controls.Add(btnProgramAc);

            btnYazdır = new Button();
            btnYazdır.Height = flwLayout.Height;
            btnYazdır.Width = flwLayout.Width / 6;
            btnYazdır.Text = "LİSTE YAZDIR";
            btnYazdır.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);
            btnYazdır.Click += btnYazdır_Click;
            flwLayout.Controls.Add(btnYazdır);




            #endregion

        }

        private void btnYenile_Click(object sender, EventArgs e)
        {
            TeraziUrunleri();
        }

        private void btnProgramAc_Click(object sender, EventArgs e)
        {
            // Process.Start opens the stored path through the shell, so it can name an executable
            // or a document; an empty or missing setting only shows a prompt.
            if (!string.IsNullOrEmpty(ayr.teraziProgramYolu))
            {
                Process.Start(ayr.teraziProgramYolu);
            }
            else { MessageBox.Show("AYARLARDAN TERAZİ PROGRAM YOLUNU GİRİNİZ..."); }
            
        }

        /// <summary>
        /// Page counter kept across PrintPage calls; it is reset before each print run.
        /// </summary>
        int i;
        private void btnYazdır_Click(object sender, EventArgs e)
        {
            i = 0;
            // Prints straight to the default printer; printPreviewDialog1 is wired to the same
            // document but not shown here.
            printDocument1.Print();
        }

        /// <summary>
        /// Writes the three export files in sequence; each overwrites its previous file, and a
        /// failure in the Excel part is only shown, so the two text files are still written.
        /// </summary>
        private void btnDosyaOluştur_Click(object sender, EventArgs e)
        {
            // Every export path below assumes this folder exists.
            if (!Directory.Exists(@"C:\PLU"))
            {
                Directory.CreateDirectory(@"C:\PLU");
            }

            #region Sharp Excel
            Microsoft.Office.Interop.Excel.Application xlsApp = null;
            try
            {
                xlsApp = new Microsoft.Office.Interop.Excel.Application();
                Excel.Workbook xlsWBook = xlsApp.Workbooks.Add(Type.Missing);
                Excel.Worksheet sheet = (Excel.Worksheet)xlsWBook.Sheets[1];
                // dimension is cell A1, so Cells[row, col] on it addresses the same cells as on
                // the sheet; row 1 holds headers and data starts at row 2.
                Excel.Range dimension = (Excel.Range)sheet.Cells[1, 1];

                dimension.Cells[1, 1] = "ID";
                dimension.Cells[1, 2] = "PLUNO";
                dimension.Cells[1, 3] = "ITEMCODE";
                dimension.Cells[1, 4] = "NAME1";
                dimension.Cells[1, 5] = "U/PRICE";
                dimension.Cells[1, 6] = "KISIMNO";

                int kod = 2;
                for (int i = 0; i < lstView.Items.Count; i++)
                {
                    dimension.Cells[kod, 1] = lstView.Items[i].SubItems[0].Text;
                    dimension.Cells[kod, 2] = lstView.Items[i].SubItems[1].Text;
                    // ITEMCODE is five characters starting at index 2 of the barcode, e.g.
                    // 2712345000001 gives 12345; a barcode shorter than seven characters throws,
                    // and the catch below reports it.
                    dimension.Cells[kod, 3] = lstView.Items[i].SubItems[2].Text.Substring(2, 5);
                    dimension.Cells[kod, 4] = lstView.Items[i].SubItems[3].Text;
                    // The argument is a string, so the D5 specifier leaves it unchanged; only the
                    // comma removal changes it, e.g. 12,50 becomes 1250.
                    string fiyat = String.Format("{0:D5}", lstView.Items[i].SubItems[5].Text).Replace(",",string.Empty);
                    dimension.Cells[kod, 5] = fiyat;
                    dimension.Cells[kod, 6] = "1";
                    kod++;
                }



                // Saved in the classic .xls workbook format, then Excel is quit so its process
                // does not stay open.
                xlsWBook.SaveAs(@"C:\PLU\PLUFILE.xls", Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception hata)
            {
                MessageBox.Show(hata.Message);
            }
            finally
            {
                xlsApp?.Quit();
            }
            #endregion

            #region TEXT DOSYASI
            // ISO-8859-9 is the Turkish Latin code page, so Turkish letters in names are written
            // as single bytes.
            using (StreamWriter writer = new StreamWriter(@"C:\PLU\PLUFILE.txt", false, Encoding.GetEncoding("iso-8859-9")))
            for (int i = 0; i < lstView.Items.Count; i++)
            {
                // Fixed-width record: id left-aligned in 5, PLU right-aligned in 5, 7 spaces,
                // five-character item code in 10, name in 50, 6 spaces, price right-aligned in 8,
                // 9 spaces, shelf life right-aligned in 8. Padding never truncates, and the price
                // loses one column when its comma is removed, e.g. "   12,50" becomes "   1250".
                writer.WriteLine(lstView.Items[i].SubItems[0].Text.PadRight(5, ' ') +
                                 lstView.Items[i].SubItems[1].Text.PadLeft(5, ' ') + "       " +
                                 lstView.Items[i].SubItems[2].Text.Substring(2, 5).PadRight(10, ' ') +
                                 lstView.Items[i].SubItems[3].Text.PadRight(50, ' ') + "      " +
                                 lstView.Items[i].SubItems[5].Text.PadLeft(8, ' ').Replace(",", string.Empty) + "         " + //FIYAT
                                 lstView.Items[i].SubItems[6].Text.PadLeft(8, ' '));
            }
            #endregion

            #region DIGI TEXT
            StreamWriter digiWriter;
            digiWriter = new StreamWriter(@"C:\PLU\PLUFILE_DIGI.txt", false, Encoding.GetEncoding("iso-8859-9"));
            for (int i = 0; i < lstView.Items.Count; i++)
            {
                // Same record as the plain text file, except the PLU is zero-padded to at least
                // three digits (7 becomes 007, 1234 stays), the full barcode is used, and shelf
                // life is left-aligned in 5. Convert.ToInt64 accepts the leading spaces, but a
                // non-numeric PLU throws a FormatException that no catch here handles.
                digiWriter.WriteLine(lstView.Items[i].SubItems[0].Text.PadRight(5, ' ') +
                                 string.Format("{0:D3}", Convert.ToInt64(lstView.Items[i].SubItems[1].Text.PadLeft(5, ' '))) + "       " +
                                 lstView.Items[i].SubItems[2].Text.PadRight(10, ' ') +
                                 lstView.Items[i].SubItems[3].Text.PadRight(50, ' ') + "      " +
                                 lstView.Items[i].SubItems[5].Text.PadLeft(8, ' ').Replace(",", string.Empty) + "         " + //FIYAT
                                 lstView.Items[i].SubItems[6].Text.PadRight(5, ' '));
            }
            digiWriter.Flush();
            digiWriter.Close();
            #endregion


            try
            {
                System.Windows.Forms.MessageBox.Show("İŞLEM TAMAMLANDI...");
            }
            catch (Exception hata)
            {
                // Messages whose text exactly matches this string are not shown; every other
                // exception message is.
                if (hata.Message != "HRESULT özel durum döndürdü: 0x800A03EC")
                {
                    MessageBox.Show(hata.Message);
                }

            }
        }

        /// <summary>
        /// Keeps the layout proportional: the exit label sits 115 and 75 pixels in from the right
        /// and bottom edges, and the list takes about 80 percent of the height. The division is
        /// done first, so a height of 431 gives 4 * 80 = 320. Columns 0 to 5 are resized and the
        /// shelf-life column keeps its width.
        /// </summary>
        private void teraziPluForm_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                label13.Location = new Point(this.Width - 115, this.Height - 75);
                lstView.Size = new Size(this.Width, this.Height / 100 * 80);
                #region Kolonlar
                lstView.Columns[0].Width = lstView.Width / 10;
                lstView.Columns[1].Width = lstView.Width / 8;
                lstView.Columns[2].Width = lstView.Width / 8;
                lstView.Columns[3].Width = lstView.Width / 3;
                lstView.Columns[4].Width = lstView.Width / 10;
                lstView.Columns[5].Width = lstView.Width / 10;
                #endregion


                // The button panel fills the space under the list, less 50 pixels, and each button
                // is 10 pixels shorter than the panel.
                flwLayout.Size = new Size(this.Width, this.Height - lstView.Height - 50);
                flwLayout.Location = new Point(0, lstView.Top + lstView.Height);

                btnYenile.Height = flwLayout.Height - 10;
                btnYenile.Width = flwLayout.Width / 6;
                btnYenile.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);


                btnDuzelt.Height = flwLayout.Height - 10;
                btnDuzelt.Width = flwLayout.Width / 6;
                btnDuzelt.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);


                btnDosyaOluştur.Height = flwLayout.Height - 10;
                btnDosyaOluştur.Width = flwLayout.Width / 6;
                btnDosyaOluştur.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);

                btnProgramAc.Height = flwLayout.Height - 10;
                btnProgramAc.Width = flwLayout.Width / 6;
                btnProgramAc.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);
                
                btnYazdır.Height = flwLayout.Height - 10;
                btnYazdır.Width = flwLayout.Width / 6;
                btnYazdır.Font = new Font("Palatino Linotype", this.Width / 80, FontStyle.Regular);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The list is filled before the settings load, so an error in TeraziUrunleri leaves ayr
        /// unset.
        /// </summary>
        private void teraziPluForm_Load(object sender, EventArgs e)
        {
            TeraziUrunleri();
            ayarlariGetir();
        }

        private void label13_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hover swaps the exit label's colours; MouseLeave restores the red-on-white scheme from
        /// InitializeComponent.
        /// </summary>
        private void label13_MouseMove(object sender, MouseEventArgs e)
        {
            label13.BackColor = Color.White;
            label13.ForeColor = Color.Red;
        }

        private void label13_MouseLeave(object sender, EventArgs e)
        {
            label13.BackColor = Color.Red;
            label13.ForeColor = Color.White;
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the exit label, the print document and its preview dialog, sets the form
        /// maximized without a control box, and wires Load and SizeChanged; the other controls are
        /// added later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(teraziPluForm));
            this.label13 = new Label();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Red;
            this.label13.Font = new Font("Microsoft Sans Serif", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(764, 396);
            this.label13.Name = "label13";
            this.label13.Size = new Size(95, 33);
            this.label13.TabIndex = 52;
            this.label13.Text = "ÇIKIŞ";
            this.label13.MouseLeave += new EventHandler(this.label13_MouseLeave);
            this.label13.MouseMove += new MouseEventHandler(this.label13_MouseMove);
            this.label13.Click += new EventHandler(this.label13_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // teraziPluForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(861, 431);
            this.ControlBox = false;
            this.Controls.Add(this.label13);
            this.Name = "teraziPluForm";
            this.Text = "TERAZİ ÜRÜN LİSTESİ";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.teraziPluForm_Load);
            this.SizeChanged += new EventHandler(this.teraziPluForm_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
