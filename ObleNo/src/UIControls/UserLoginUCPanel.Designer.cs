namespace ObleNo.UIControls
{
    partial class UserLoginUCPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDemoUyari = new System.Windows.Forms.Label();
            this.lblKullaniciAdi = new System.Windows.Forms.Label();
            this.tblKullaniciSecim = new System.Windows.Forms.TableLayoutPanel();
            this.flvKullanicilar = new System.Windows.Forms.FlowLayoutPanel();
            this.tblZemin = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblVersiyon = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnNumeric1 = new System.Windows.Forms.Button();
            this.btnNumericG = new System.Windows.Forms.Button();
            this.btnNumeric2 = new System.Windows.Forms.Button();
            this.btnNumeric0 = new System.Windows.Forms.Button();
            this.btnNumericC = new System.Windows.Forms.Button();
            this.btnNumeric3 = new System.Windows.Forms.Button();
            this.btnNumeric4 = new System.Windows.Forms.Button();
            this.btnNumeric9 = new System.Windows.Forms.Button();
            this.btnNumeric5 = new System.Windows.Forms.Button();
            this.btnNumeric8 = new System.Windows.Forms.Button();
            this.btnNumeric6 = new System.Windows.Forms.Button();
            this.btnNumeric7 = new System.Windows.Forms.Button();
            this.tblKullaniciSecim.SuspendLayout();
            this.tblZemin.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDemoUyari
            // 
            this.lblDemoUyari.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblDemoUyari.AutoSize = true;
            this.lblDemoUyari.BackColor = System.Drawing.Color.Transparent;
            this.tblZemin.SetColumnSpan(this.lblDemoUyari, 2);
            this.lblDemoUyari.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblDemoUyari.ForeColor = System.Drawing.Color.White;
            this.lblDemoUyari.Location = new System.Drawing.Point(5, 0);
            this.lblDemoUyari.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblDemoUyari.Name = "lblDemoUyari";
            this.lblDemoUyari.Size = new System.Drawing.Size(625, 27);
            this.lblDemoUyari.TabIndex = 57;
            this.lblDemoUyari.Text = "DEMO KULLANIM";
            this.lblDemoUyari.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKullaniciAdi
            // 
            this.lblKullaniciAdi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKullaniciAdi.AutoSize = true;
            this.lblKullaniciAdi.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblKullaniciAdi.Location = new System.Drawing.Point(5, 0);
            this.lblKullaniciAdi.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblKullaniciAdi.Name = "lblKullaniciAdi";
            this.lblKullaniciAdi.Size = new System.Drawing.Size(267, 99);
            this.lblKullaniciAdi.TabIndex = 0;
            this.lblKullaniciAdi.Text = "KULLANICI SEÇİN";
            this.lblKullaniciAdi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tblKullaniciSecim
            // 
            this.tblKullaniciSecim.ColumnCount = 1;
            this.tblKullaniciSecim.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblKullaniciSecim.Controls.Add(this.lblKullaniciAdi, 0, 0);
            this.tblKullaniciSecim.Controls.Add(this.flvKullanicilar, 0, 1);
            this.tblKullaniciSecim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblKullaniciSecim.Location = new System.Drawing.Point(437, 0);
            this.tblKullaniciSecim.Margin = new System.Windows.Forms.Padding(0);
            this.tblKullaniciSecim.Name = "tblKullaniciSecim";
            this.tblKullaniciSecim.RowCount = 5;
            this.tblKullaniciSecim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblKullaniciSecim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblKullaniciSecim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblKullaniciSecim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblKullaniciSecim.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblKullaniciSecim.Size = new System.Drawing.Size(277, 495);
            this.tblKullaniciSecim.TabIndex = 28;
            // 
            // flvKullanicilar
            // 
            this.flvKullanicilar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flvKullanicilar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flvKullanicilar.Location = new System.Drawing.Point(0, 99);
            this.flvKullanicilar.Margin = new System.Windows.Forms.Padding(0);
            this.flvKullanicilar.Name = "flvKullanicilar";
            this.tblKullaniciSecim.SetRowSpan(this.flvKullanicilar, 4);
            this.flvKullanicilar.Size = new System.Drawing.Size(277, 396);
            this.flvKullanicilar.TabIndex = 1;
            this.flvKullanicilar.SizeChanged += new System.EventHandler(this.flvKullanicilar_SizeChanged);
            // 
            // tblZemin
            // 
            this.tblZemin.BackColor = System.Drawing.Color.White;
            this.tblZemin.ColumnCount = 4;
            this.tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.062003F));
            this.tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.49602F));
            this.tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.14246F));
            this.tblZemin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.299513F));
            this.tblZemin.Controls.Add(this.panel2, 1, 1);
            this.tblZemin.Controls.Add(this.lblVersiyon, 0, 3);
            this.tblZemin.Controls.Add(this.lblClose, 2, 3);
            this.tblZemin.Controls.Add(this.tableLayoutPanel2, 2, 1);
            this.tblZemin.Controls.Add(this.lblDemoUyari, 0, 0);
            this.tblZemin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblZemin.Location = new System.Drawing.Point(0, 0);
            this.tblZemin.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.tblZemin.Name = "tblZemin";
            this.tblZemin.RowCount = 4;
            this.tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblZemin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblZemin.Size = new System.Drawing.Size(1397, 762);
            this.tblZemin.TabIndex = 57;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel2.BackgroundImage = global::ObleNo.Properties.Resources.obleno_logo;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Location = new System.Drawing.Point(75, 201);
            this.panel2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(515, 321);
            this.panel2.TabIndex = 0;
            // 
            // lblVersiyon
            // 
            this.lblVersiyon.AutoSize = true;
            this.lblVersiyon.BackColor = System.Drawing.Color.Transparent;
            this.tblZemin.SetColumnSpan(this.lblVersiyon, 2);
            this.lblVersiyon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblVersiyon.Font = new System.Drawing.Font("Palatino Linotype", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblVersiyon.Location = new System.Drawing.Point(5, 725);
            this.lblVersiyon.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblVersiyon.Name = "lblVersiyon";
            this.lblVersiyon.Size = new System.Drawing.Size(625, 37);
            this.lblVersiyon.TabIndex = 55;
            this.lblVersiyon.Text = "GalleVo Zalrilia Yazılım / BRINENOR Barkod v";
            this.lblVersiyon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = System.Drawing.Color.Red;
            this.lblClose.Font = new System.Drawing.Font("Palatino Linotype", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblClose.ForeColor = System.Drawing.Color.White;
            this.lblClose.Location = new System.Drawing.Point(640, 691);
            this.lblClose.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(704, 65);
            this.lblClose.TabIndex = 50;
            this.lblClose.Text = "ÇIKIŞ";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 437F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tblKullaniciSecim, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(635, 114);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 495F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(714, 495);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.tableLayoutPanel3);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 495);
            this.panel1.TabIndex = 27;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel3.Controls.Add(this.txtPassword, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric1, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnNumericG, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric2, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric0, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.btnNumericC, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric3, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric9, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric5, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric8, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric6, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.btnNumeric7, 0, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(434, 493);
            this.tableLayoutPanel3.TabIndex = 26;
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.SetColumnSpan(this.txtPassword, 3);
            this.txtPassword.Font = new System.Drawing.Font("Palatino Linotype", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.txtPassword.Location = new System.Drawing.Point(5, 27);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(424, 43);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnNumeric1
            // 
            this.btnNumeric1.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric1.FlatAppearance.BorderSize = 0;
            this.btnNumeric1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric1.ForeColor = System.Drawing.Color.White;
            this.btnNumeric1.Location = new System.Drawing.Point(1, 99);
            this.btnNumeric1.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric1.Name = "btnNumeric1";
            this.btnNumeric1.Size = new System.Drawing.Size(142, 96);
            this.btnNumeric1.TabIndex = 25;
            this.btnNumeric1.Text = "1";
            this.btnNumeric1.UseVisualStyleBackColor = false;
            this.btnNumeric1.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumericG
            // 
            this.btnNumericG.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumericG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumericG.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumericG.FlatAppearance.BorderSize = 0;
            this.btnNumericG.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumericG.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumericG.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumericG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumericG.ForeColor = System.Drawing.Color.White;
            this.btnNumericG.Location = new System.Drawing.Point(289, 393);
            this.btnNumericG.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumericG.Name = "btnNumericG";
            this.btnNumericG.Size = new System.Drawing.Size(144, 99);
            this.btnNumericG.TabIndex = 11;
            this.btnNumericG.Text = "GİRİS";
            this.btnNumericG.UseVisualStyleBackColor = false;
            this.btnNumericG.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric2
            // 
            this.btnNumeric2.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric2.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric2.FlatAppearance.BorderSize = 0;
            this.btnNumeric2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric2.ForeColor = System.Drawing.Color.White;
            this.btnNumeric2.Location = new System.Drawing.Point(145, 99);
            this.btnNumeric2.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric2.Name = "btnNumeric2";
            this.btnNumeric2.Size = new System.Drawing.Size(142, 96);
            this.btnNumeric2.TabIndex = 2;
            this.btnNumeric2.Text = "2";
            this.btnNumeric2.UseVisualStyleBackColor = false;
            this.btnNumeric2.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric0
            // 
            this.btnNumeric0.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric0.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric0.FlatAppearance.BorderSize = 0;
            this.btnNumeric0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric0.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric0.ForeColor = System.Drawing.Color.White;
            this.btnNumeric0.Location = new System.Drawing.Point(145, 393);
            this.btnNumeric0.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric0.Name = "btnNumeric0";
            this.btnNumeric0.Size = new System.Drawing.Size(142, 99);
            this.btnNumeric0.TabIndex = 10;
            this.btnNumeric0.Text = "0";
            this.btnNumeric0.UseVisualStyleBackColor = false;
            this.btnNumeric0.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumericC
            // 
            this.btnNumericC.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumericC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumericC.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumericC.FlatAppearance.BorderSize = 0;
            this.btnNumericC.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumericC.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumericC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumericC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumericC.ForeColor = System.Drawing.Color.White;
            this.btnNumericC.Location = new System.Drawing.Point(1, 393);
            this.btnNumericC.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumericC.Name = "btnNumericC";
            this.btnNumericC.Size = new System.Drawing.Size(142, 99);
            this.btnNumericC.TabIndex = 12;
            this.btnNumericC.Text = "SİL";
            this.btnNumericC.UseVisualStyleBackColor = false;
            this.btnNumericC.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric3
            // 
            this.btnNumeric3.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric3.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric3.FlatAppearance.BorderSize = 0;
            this.btnNumeric3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric3.ForeColor = System.Drawing.Color.White;
            this.btnNumeric3.Location = new System.Drawing.Point(289, 99);
            this.btnNumeric3.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric3.Name = "btnNumeric3";
            this.btnNumeric3.Size = new System.Drawing.Size(144, 96);
            this.btnNumeric3.TabIndex = 3;
            this.btnNumeric3.Text = "3";
            this.btnNumeric3.UseVisualStyleBackColor = false;
            this.btnNumeric3.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric4
            // 
            this.btnNumeric4.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric4.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric4.FlatAppearance.BorderSize = 0;
            this.btnNumeric4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric4.ForeColor = System.Drawing.Color.White;
            this.btnNumeric4.Location = new System.Drawing.Point(1, 197);
            this.btnNumeric4.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric4.Name = "btnNumeric4";
            this.btnNumeric4.Size = new System.Drawing.Size(142, 96);
            this.btnNumeric4.TabIndex = 4;
            this.btnNumeric4.Text = "4";
            this.btnNumeric4.UseVisualStyleBackColor = false;
            this.btnNumeric4.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric9
            // 
            this.btnNumeric9.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric9.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric9.FlatAppearance.BorderSize = 0;
            this.btnNumeric9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric9.ForeColor = System.Drawing.Color.White;
            this.btnNumeric9.Location = new System.Drawing.Point(289, 295);
            this.btnNumeric9.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric9.Name = "btnNumeric9";
            this.btnNumeric9.Size = new System.Drawing.Size(144, 96);
            this.btnNumeric9.TabIndex = 9;
            this.btnNumeric9.Text = "9";
            this.btnNumeric9.UseVisualStyleBackColor = false;
            this.btnNumeric9.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric5
            // 
            this.btnNumeric5.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric5.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric5.FlatAppearance.BorderSize = 0;
            this.btnNumeric5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric5.ForeColor = System.Drawing.Color.White;
            this.btnNumeric5.Location = new System.Drawing.Point(145, 197);
            this.btnNumeric5.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric5.Name = "btnNumeric5";
            this.btnNumeric5.Size = new System.Drawing.Size(142, 96);
            this.btnNumeric5.TabIndex = 5;
            this.btnNumeric5.Text = "5";
            this.btnNumeric5.UseVisualStyleBackColor = false;
            this.btnNumeric5.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric8
            // 
            this.btnNumeric8.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric8.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric8.FlatAppearance.BorderSize = 0;
            this.btnNumeric8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric8.ForeColor = System.Drawing.Color.White;
            this.btnNumeric8.Location = new System.Drawing.Point(145, 295);
            this.btnNumeric8.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric8.Name = "btnNumeric8";
            this.btnNumeric8.Size = new System.Drawing.Size(142, 96);
            this.btnNumeric8.TabIndex = 8;
            this.btnNumeric8.Text = "8";
            this.btnNumeric8.UseVisualStyleBackColor = false;
            this.btnNumeric8.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric6
            // 
            this.btnNumeric6.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric6.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric6.FlatAppearance.BorderSize = 0;
            this.btnNumeric6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric6.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric6.ForeColor = System.Drawing.Color.White;
            this.btnNumeric6.Location = new System.Drawing.Point(289, 197);
            this.btnNumeric6.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric6.Name = "btnNumeric6";
            this.btnNumeric6.Size = new System.Drawing.Size(144, 96);
            this.btnNumeric6.TabIndex = 6;
            this.btnNumeric6.Text = "6";
            this.btnNumeric6.UseVisualStyleBackColor = false;
            this.btnNumeric6.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // btnNumeric7
            // 
            this.btnNumeric7.BackColor = System.Drawing.Color.SlateGray;
            this.btnNumeric7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNumeric7.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNumeric7.FlatAppearance.BorderSize = 0;
            this.btnNumeric7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnNumeric7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnNumeric7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNumeric7.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnNumeric7.ForeColor = System.Drawing.Color.White;
            this.btnNumeric7.Location = new System.Drawing.Point(1, 295);
            this.btnNumeric7.Margin = new System.Windows.Forms.Padding(1);
            this.btnNumeric7.Name = "btnNumeric7";
            this.btnNumeric7.Size = new System.Drawing.Size(142, 96);
            this.btnNumeric7.TabIndex = 7;
            this.btnNumeric7.Text = "7";
            this.btnNumeric7.UseVisualStyleBackColor = false;
            this.btnNumeric7.Click += new System.EventHandler(this.btnNumeric_Click);
            // 
            // UserLoginUCPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblZemin);
            this.Name = "UserLoginUCPanel";
            this.Size = new System.Drawing.Size(1397, 762);
            this.Load += new System.EventHandler(this.UserLoginUCPanel_Load);
            this.SizeChanged += new System.EventHandler(this.UserLoginUCPanel_SizeChanged);
            this.tblKullaniciSecim.ResumeLayout(false);
            this.tblKullaniciSecim.PerformLayout();
            this.tblZemin.ResumeLayout(false);
            this.tblZemin.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblDemoUyari;
        private System.Windows.Forms.TableLayoutPanel tblZemin;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblVersiyon;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnNumeric1;
        private System.Windows.Forms.Button btnNumericG;
        private System.Windows.Forms.Button btnNumeric2;
        private System.Windows.Forms.Button btnNumeric0;
        private System.Windows.Forms.Button btnNumericC;
        private System.Windows.Forms.Button btnNumeric3;
        private System.Windows.Forms.Button btnNumeric4;
        private System.Windows.Forms.Button btnNumeric9;
        private System.Windows.Forms.Button btnNumeric5;
        private System.Windows.Forms.Button btnNumeric8;
        private System.Windows.Forms.Button btnNumeric6;
        private System.Windows.Forms.Button btnNumeric7;
        private System.Windows.Forms.TableLayoutPanel tblKullaniciSecim;
        private System.Windows.Forms.Label lblKullaniciAdi;
        private System.Windows.Forms.FlowLayoutPanel flvKullanicilar;
    }
}
