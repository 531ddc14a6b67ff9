/*
 * Shows the weighing-scale product slots in a grid and turns that grid into export files and
 * printed pages. On load, dtGridDuzenle fills the grid from the data layer. Clicking a
 * product-name cell records the row and opens StokEkleForm, whose stokAktarOlayı callback writes
 * the chosen product into that row and saves the slot. The grid is the only source for printing
 * and for the three export files, so unsaved edits elsewhere never reach them. Sending to the
 * scales writes the files first and then starts the program path from the settings.
 */
using dataAccessLayer;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using _Excel = Microsoft.Office.Interop.Excel;

namespace ObleNo
{
	public class pluNoForm : Form
	{
		private dataAccess da;

		/// <summary>
		/// Settings are loaded once in the constructor, so changes made while this form is open are
		/// not seen.
		/// </summary>
		private ayarlarNesnesi ayr;

		/// <summary>
		/// Row whose product-name cell was last clicked; stokAktardanGelen writes into this row.
		/// </summary>
		private int seciliSatirIndex;

		/// <summary>
		/// Print cursor that persists across PrintPage calls; it is reset to 0 before each print
		/// job.
		/// </summary>
		private int i;

		private IContainer components;

		private TableLayoutPanel tblZemin;

		private DataGridView dtgListe;

		public Button btnCikis;

		public Button btnYazdir;

		public Button btnTeraziProgramı;

		private DataGridViewTextBoxColumn pluNo;

		private DataGridViewTextBoxColumn barkod;

		private DataGridViewButtonColumn stokAdi;

		private DataGridViewTextBoxColumn satisFiyati;

		private DataGridViewTextBoxColumn urunOmru;

		private DataGridViewTextBoxColumn stokId;

		private PrintDocument printDocument1;

		public Button btnYeniPlular;

		/// <summary>
		/// Rebuilds every row from da.pluListesi(), mapping satisFiyati_1 to the price column,
		/// teraziUrunOmru to shelf life, and id to the hidden stokId column.
		/// </summary>
		private void dtGridDuzenle()
		{
			dtgListe.Rows.Clear();
			DataTable dataTable = da.pluListesi();
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				dtgListe.Rows.Add();
				dtgListe["pluNo", i].Value = dataTable.Rows[i]["pluNo"].ToString();
				dtgListe["barkod", i].Value = dataTable.Rows[i]["barkod"].ToString();
				dtgListe["stokAdi", i].Value = dataTable.Rows[i]["stokAdi"].ToString();
				dtgListe["satisFiyati", i].Value = dataTable.Rows[i]["satisFiyati_1"].ToString();
				dtgListe["urunOmru", i].Value = dataTable.Rows[i]["teraziUrunOmru"].ToString();
				dtgListe["stokId", i].Value = dataTable.Rows[i]["id"].ToString();
			}
		}

		public pluNoForm()
		{
			InitializeComponent();
			da = new dataAccess();
			ayr = da.ayarlar();
		}

		private void btnCikis_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void pluNoForm_Load(object sender, EventArgs e)
		{
			dtGridDuzenle();
		}

		/// <summary>
		/// Accepts a product only if its barcode is 7 characters long and starts with the
		/// two-character scale flag from the settings, since the files and the printout take the
		/// five characters after the flag. With flag 27, "2712345" passes, while a shorter barcode
		/// or a 13-character retail barcode is rejected and the row is left unchanged.
		/// </summary>
		private void stokAktardanGelen(string barkod, string stokAdi, string birim, string fiyat, string kdv, string satisFiyati, string id, string urunOmru, string _satisMaliyet)
		{
			if (barkod.Length == 7 && barkod.Substring(0, 2) == ayr.teraziBayrakKodu)
			{
				dtgListe["stokAdi", seciliSatirIndex].Value = stokAdi;
				dtgListe["satisFiyati", seciliSatirIndex].Value = satisFiyati;
				dtgListe["barkod", seciliSatirIndex].Value = barkod;
				dtgListe["stokId", seciliSatirIndex].Value = id;
				dtgListe["urunOmru", seciliSatirIndex].Value = urunOmru;
				// Saves the slot-to-product link right away; the grid is not reloaded.
				da.pluTablosuGuncelle(dtgListe["pluNo", seciliSatirIndex].Value.ToString(), id);
			}
			else
			{
				MessageBox.Show("ÜRÜN BARKODU TERAZİ İÇİN UYGUN GÖRÜNMÜYOR...");
			}
		}

		private void dtgListe_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Column 2 is the stokAdi button column, given the AddRange order in
			// InitializeComponent.
			if (e.ColumnIndex == 2 && e.RowIndex >= 0)
			{
				// Stored before the dialog opens, because the callback has no row argument. The
				// dialog is modal, so the index cannot change before the callback runs.
				seciliSatirIndex = e.RowIndex;
				StokEkleForm stokEkleForm = new StokEkleForm();
				stokEkleForm.stokAktarOlayı += stokAktardanGelen;
				stokEkleForm.ShowDialog();
				stokEkleForm.Dispose();
			}
		}

		private void btnTeraziProgramı_Click(object sender, EventArgs e)
		{
			// The files must exist before the scale program starts so that it can read them.
			DosyaOluştur();
			teraziProgrami();
		}

		private void teraziProgrami()
		{
			if (!string.IsNullOrEmpty(ayr.teraziProgramYolu))
			{
				Process.Start(ayr.teraziProgramYolu);
			}
			else
			{
				MessageBox.Show("AYARLARDAN TERAZİ PROGRAM YOLUNU GİRİNİZ...");
			}
		}

		private void DosyaOluştur()
		{
			if (!Directory.Exists("C:\\PLU"))
			{
				Directory.CreateDirectory("C:\\PLU");
			}
			Microsoft.Office.Interop.Excel.Application application = null;
			try
			{
				application = new Microsoft.Office.Interop.Excel.Application();
				Microsoft.Office.Interop.Excel.Workbook workbook = application.Workbooks.Add();
				Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Sheets[1];
				Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[1, 1];
				range.Cells[1, 1] = "ID";
				range.Cells[1, 2] = "PLUNO";
				range.Cells[1, 3] = "ITEMCODE";
				range.Cells[1, 4] = "NAME1";
				range.Cells[1, 5] = "U/PRICE";
				range.Cells[1, 6] = "KISIMNO";
				range.Cells[1, 7] = "STK";
				// The sheet row advances for every grid row. A row skipped for an empty PLU number
				// therefore leaves a blank sheet row.
				int sheetRow = 2;
				for (int i = 0; i < dtgListe.Rows.Count; i++)
				{
					if (!string.IsNullOrEmpty(dtgListe["pluNo", i].Value.ToString()))
					{
						range.Cells[sheetRow, 1] = dtgListe["stokId", i].Value.ToString();
						range.Cells[sheetRow, 2] = dtgListe["pluNo", i].Value.ToString();
						// Drops the two flag characters and keeps the next five, so F12345 becomes
						// 12345.
						range.Cells[sheetRow, 3] = dtgListe["barkod", i].Value.ToString().Substring(2, 5);
						range.Cells[sheetRow, 4] = dtgListe["stokAdi", i].Value.ToString();
						// Only the commas are removed from the price text, so "12,50" becomes
						// "1250".
						range.Cells[sheetRow, 5] = string.Format("{0:D5}", dtgListe["satisFiyati", i].Value.ToString()).Replace(",", string.Empty);
						range.Cells[sheetRow, 6] = "1";
						range.Cells[sheetRow, 7] = dtgListe["urunOmru", i].Value.ToString();
					}
					sheetRow++;
				}
				workbook.SaveAs("C:\\PLU\\PLUFILE.xls", _Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, false, false, _Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				application?.Quit();
			}
			// Fixed-width lines in the Turkish Latin-5 code page. Padding happens before the
			// commas are removed, so "   12,50" (8 wide) becomes "   1250" (7 wide).
			using (StreamWriter streamWriter = new StreamWriter("C:\\PLU\\PLUFILE.txt", false, Encoding.GetEncoding("iso-8859-9")))
			for (int j = 0; j < dtgListe.Rows.Count; j++)
			{
				if (!string.IsNullOrEmpty(dtgListe["pluNo", j].Value.ToString()))
				{
					streamWriter.WriteLine(dtgListe["stokId", j].Value.ToString().PadRight(5, ' ') + dtgListe["pluNo", j].Value.ToString().PadLeft(5, ' ') + "       " + dtgListe["barkod", j].Value.ToString().Substring(2, 5).PadRight(10, ' ') + dtgListe["stokAdi", j].Value.ToString().PadRight(50, ' ') + "      " + dtgListe["satisFiyati", j].Value.ToString().PadLeft(8, ' ')
						.Replace(",", string.Empty) + "         " + dtgListe["urunOmru", j].Value.ToString().PadLeft(8, ' '));
				}
			}
			using (StreamWriter streamWriter2 = new StreamWriter("C:\\PLU\\PLUFILE_DIGI.txt", false, Encoding.GetEncoding("iso-8859-9")))
			for (int k = 0; k < dtgListe.Rows.Count; k++)
			{
				if (!string.IsNullOrEmpty(dtgListe["pluNo", k].Value.ToString()))
				{
					// The PLU number is parsed and zero-padded to at least three digits, so "7"
					// becomes "007". Unlike the other file, the full barcode is written without
					// removing the flag.
					streamWriter2.WriteLine(dtgListe["stokId", k].Value.ToString().PadRight(5, ' ') + $"{Convert.ToInt64(dtgListe["pluNo", k].Value.ToString().PadLeft(5, ' ')):D3}" + "       " + dtgListe["barkod", k].Value.ToString().PadRight(10, ' ') + dtgListe["stokAdi", k].Value.ToString().PadRight(50, ' ') + "      " + dtgListe["satisFiyati", k].Value.ToString().PadLeft(8, ' ')
						.Replace(",", string.Empty) + "         " + dtgListe["urunOmru", k].Value.ToString().PadRight(5, ' ') + "           1");
				}
			}
		}

		private void btnYazdir_Click(object sender, EventArgs e)
		{
			i = 0;
			printDocument1.Print();
		}

		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			using SolidBrush solidBrush = new SolidBrush(Color.Black);
			using Pen pen = new Pen(Color.Black);
			using Font font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular);
			// Fixed margin added to the running offset. Rows are 20 units apart, starting at
			// y=100.
			int margin = 135;
			System.Drawing.Printing.PageSettings defaultPageSettings = printDocument1.DefaultPageSettings;
			int offset = 0;
			while (i < dtgListe.Rows.Count)
			{
				e.Graphics.DrawString(dtgListe["pluNo", i].Value.ToString(), font, solidBrush, 0f, 100 + offset);
				e.Graphics.DrawString(dtgListe["barkod", i].Value.ToString().Substring(2, 5), font, solidBrush, 25f, 100 + offset);
				e.Graphics.DrawString(dtgListe["stokAdi", i].Value.ToString(), font, solidBrush, 100f, 100 + offset);
				// The row is drawn before this check. On a 1100-high Letter page, the check trips
				// when offset reaches 680, which gives 35 rows per page. Printing then resumes from
				// i on the next page.
				if (offset + margin + 300 > defaultPageSettings.PaperSize.Height)
				{
					i++;
					e.HasMorePages = true;
					break;
				}
				i++;
				offset += 20;
			}
		}

		private void btnYeniPlular_Click(object sender, EventArgs e)
		{
			btnYeniPlular.Text = "TARANIYOR";
			btnYeniPlular.BackColor = Color.DarkOrange;
			// Runs on the UI thread, then reloads the grid so that any slots it added appear.
			da.yeniPlular();
			dtGridDuzenle();
			btnYeniPlular.Text = "EKSİK ÜRÜNLER";
			btnYeniPlular.BackColor = Color.CadetBlue;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the grid spans the top two rows, and the four buttons share the bottom
		/// row in equal quarters. The column order and the hidden stokId column are what the index
		/// and name lookups above rely on.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ObleNo.pluNoForm));
			tblZemin = new System.Windows.Forms.TableLayoutPanel();
			dtgListe = new System.Windows.Forms.DataGridView();
			pluNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			barkod = new System.Windows.Forms.DataGridViewTextBoxColumn();
			stokAdi = new System.Windows.Forms.DataGridViewButtonColumn();
			satisFiyati = new System.Windows.Forms.DataGridViewTextBoxColumn();
			urunOmru = new System.Windows.Forms.DataGridViewTextBoxColumn();
			stokId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			btnCikis = new System.Windows.Forms.Button();
			btnTeraziProgramı = new System.Windows.Forms.Button();
			btnYazdir = new System.Windows.Forms.Button();
			printDocument1 = new System.Drawing.Printing.PrintDocument();
			btnYeniPlular = new System.Windows.Forms.Button();
			tblZemin.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dtgListe).BeginInit();
			SuspendLayout();
			tblZemin.ColumnCount = 4;
			tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
			tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
			tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
			tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25f));
			tblZemin.Controls.Add(btnYeniPlular, 0, 2);
			tblZemin.Controls.Add(dtgListe, 0, 0);
			tblZemin.Controls.Add(btnCikis, 3, 2);
			tblZemin.Controls.Add(btnTeraziProgramı, 2, 2);
			tblZemin.Controls.Add(btnYazdir, 1, 2);
			tblZemin.Dock = System.Windows.Forms.DockStyle.Fill;
			tblZemin.Location = new System.Drawing.Point(0, 0);
			tblZemin.Name = "tblZemin";
			tblZemin.RowCount = 3;
			tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75f));
			tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75f));
			tblZemin.Size = new System.Drawing.Size(986, 486);
			tblZemin.TabIndex = 0;
			dtgListe.AllowUserToAddRows = false;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dtgListe.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			dtgListe.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dtgListe.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			dtgListe.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Palatino Linotype", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			dtgListe.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			dtgListe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dtgListe.Columns.AddRange(pluNo, barkod, stokAdi, satisFiyati, urunOmru, stokId);
			tblZemin.SetColumnSpan(dtgListe, 4);
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Palatino Linotype", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dtgListe.DefaultCellStyle = dataGridViewCellStyle3;
			dtgListe.Dock = System.Windows.Forms.DockStyle.Fill;
			dtgListe.Location = new System.Drawing.Point(3, 3);
			dtgListe.MultiSelect = false;
			dtgListe.Name = "dtgListe";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			dtgListe.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			dtgListe.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			tblZemin.SetRowSpan(dtgListe, 2);
			dtgListe.Size = new System.Drawing.Size(980, 405);
			dtgListe.TabIndex = 0;
			dtgListe.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dtgListe_CellClick);
			pluNo.FillWeight = 116.9543f;
			pluNo.HeaderText = "PLU NO";
			pluNo.Name = "pluNo";
			pluNo.ReadOnly = true;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			barkod.DefaultCellStyle = dataGridViewCellStyle5;
			barkod.FillWeight = 116.9543f;
			barkod.HeaderText = "BARKOD";
			barkod.Name = "barkod";
			barkod.ReadOnly = true;
			stokAdi.FillWeight = 116.9543f;
			stokAdi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			stokAdi.HeaderText = "ÜRÜN ADI";
			stokAdi.Name = "stokAdi";
			stokAdi.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			stokAdi.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.Format = "C2";
			dataGridViewCellStyle6.NullValue = null;
			satisFiyati.DefaultCellStyle = dataGridViewCellStyle6;
			satisFiyati.FillWeight = 116.9543f;
			satisFiyati.HeaderText = "SATIŞ FİYATI";
			satisFiyati.Name = "satisFiyati";
			satisFiyati.ReadOnly = true;
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			urunOmru.DefaultCellStyle = dataGridViewCellStyle7;
			urunOmru.FillWeight = 116.9543f;
			urunOmru.HeaderText = "ÜRÜN ÖMRÜ";
			urunOmru.Name = "urunOmru";
			urunOmru.ReadOnly = true;
			stokId.HeaderText = "";
			stokId.Name = "stokId";
			stokId.ReadOnly = true;
			stokId.Visible = false;
			btnCikis.BackColor = System.Drawing.Color.Red;
			btnCikis.Dock = System.Windows.Forms.DockStyle.Fill;
			btnCikis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnCikis.Font = new System.Drawing.Font("Palatino Linotype", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			btnCikis.ForeColor = System.Drawing.Color.White;
			btnCikis.Location = new System.Drawing.Point(741, 414);
			btnCikis.Name = "btnCikis";
			btnCikis.Size = new System.Drawing.Size(242, 69);
			btnCikis.TabIndex = 14;
			btnCikis.Text = "ÇIKIŞ";
			btnCikis.UseVisualStyleBackColor = false;
			btnCikis.Click += new System.EventHandler(btnCikis_Click);
			btnTeraziProgramı.BackColor = System.Drawing.Color.DarkOrange;
			btnTeraziProgramı.Dock = System.Windows.Forms.DockStyle.Fill;
			btnTeraziProgramı.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnTeraziProgramı.Font = new System.Drawing.Font("Palatino Linotype", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			btnTeraziProgramı.ForeColor = System.Drawing.Color.White;
			btnTeraziProgramı.Location = new System.Drawing.Point(495, 414);
			btnTeraziProgramı.Name = "btnTeraziProgramı";
			btnTeraziProgramı.Size = new System.Drawing.Size(240, 69);
			btnTeraziProgramı.TabIndex = 16;
			btnTeraziProgramı.Text = "TERAZİLERE GÖNDER";
			btnTeraziProgramı.UseVisualStyleBackColor = false;
			btnTeraziProgramı.Click += new System.EventHandler(btnTeraziProgramı_Click);
			btnYazdir.BackColor = System.Drawing.Color.SteelBlue;
			btnYazdir.Dock = System.Windows.Forms.DockStyle.Fill;
			btnYazdir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnYazdir.Font = new System.Drawing.Font("Palatino Linotype", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			btnYazdir.ForeColor = System.Drawing.Color.White;
			btnYazdir.Location = new System.Drawing.Point(249, 414);
			btnYazdir.Name = "btnYazdir";
			btnYazdir.Size = new System.Drawing.Size(240, 69);
			btnYazdir.TabIndex = 15;
			btnYazdir.Text = "YAZDIR";
			btnYazdir.UseVisualStyleBackColor = false;
			btnYazdir.Click += new System.EventHandler(btnYazdir_Click);
			printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument1_PrintPage);
			btnYeniPlular.BackColor = System.Drawing.Color.CadetBlue;
			btnYeniPlular.Dock = System.Windows.Forms.DockStyle.Fill;
			btnYeniPlular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			btnYeniPlular.Font = new System.Drawing.Font("Palatino Linotype", 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
			btnYeniPlular.ForeColor = System.Drawing.Color.White;
			btnYeniPlular.Location = new System.Drawing.Point(3, 414);
			btnYeniPlular.Name = "btnYeniPlular";
			btnYeniPlular.Size = new System.Drawing.Size(240, 69);
			btnYeniPlular.TabIndex = 17;
			btnYeniPlular.Text = "EKSİK ÜRÜNLER";
			btnYeniPlular.UseVisualStyleBackColor = false;
			btnYeniPlular.Click += new System.EventHandler(btnYeniPlular_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(986, 486);
			base.ControlBox = false;
			base.Controls.Add(tblZemin);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "pluNoForm";
			Text = "PLU TABLOSU";
			base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			base.Load += new System.EventHandler(pluNoForm_Load);
			tblZemin.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dtgListe).EndInit();
			ResumeLayout(false);
		}
	}
}
