/*
 * A wait dialog, half transparent at first, that sends the sale data as JSON to a local service on
 * a background thread, then polls with a timer until that thread ends. The static _externalData
 * carries the request out and the reply back; the reply's IslemTipi and RedCode decide whether the
 * form closes with OK, lists each payment request with its returned error code and message, or
 * shows a cancel or status-check button. From the list, staff can cancel the rows with an empty
 * error code or resend one selected row; each send reconnects first, because ServerMessageSend
 * uses the socket opened by the last connect.
 */
using GmpSampleSim;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OKC.Ingenico.DeviceSend
{
    public class OkcResultDataWaitForm : Form
    {
        /// <summary>
        /// Polls the worker thread; started in the Load handler and stopped by the branches that
        /// show a result.
        /// </summary>
        System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
        /// <summary>
        /// Runs OkcSendThread, which is static, so the data it touches lives in the static fields
        /// below.
        /// </summary>
        private System.Threading.Thread threadSend = new System.Threading.Thread(OkcSendThread);
        /// <summary>
        /// Shared by the worker and UI threads: the request going out, replaced by each reply.
        /// </summary>
        private static ExternalDataGet _externalData;
        private static ServiceOkcSend _serviceOkcSend;
        /// <summary>
        /// Copied from the reply's AlinamayanOdemeToplami while the payment list is built; in
        /// hundredths, it is shown on the resend button.
        /// </summary>
        private uint _alinamayanOdemeToplami = 0;
        /// <summary>
        /// The payment requests captured before the first send; list rows and this list share
        /// indexes, which the cancel and resend paths rely on.
        /// </summary>
        private static List<ST_PAYMENT_REQUEST> _paymentRequestList;
        /// <summary>
        /// Index of the clicked row; it stays -1 until a row is clicked, and while it is -1
        /// btnCartCancel_Click does nothing.
        /// </summary>
        private int seciliSatirIndex = -1;
        private dataAccessLayer.dataAccess da;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnBack;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Button btnCartCancel;
        private ListView listView1;
        private ColumnHeader bankName;
        private ColumnHeader tutar;
        private ColumnHeader hataKodu;
        private ColumnHeader hataMesaj;
        private ColumnHeader bankId;



        public OkcResultDataWaitForm(ExternalDataGet externalData)
        {
            InitializeComponent();
            tmr.Tick += new EventHandler(Tmr_Tick1);
            _externalData = externalData;
            // Preset to non-zero, so the success check in BasariliIslemSonrasıFormuKapat passes
            // only when a reply sets RedCode to 0.
            _externalData.RedCode = 1;
            _serviceOkcSend = new ServiceOkcSend();
            // The worker thread sends on this socket, so the connection has to be opened before
            // the thread starts. Without a connection nothing is sent and staff can only cancel.
            if (OkcConnect())
                threadSend.Start();
            else
            {
                btnBack.Text = "İPTAL";
                btnBack.Visible = true;
                Opacity = 100;
            }
        }
        /// <summary>
        /// Opens a new connection through ServisConnect. On failure it shows an error, aborts the
        /// worker thread, stops the timer and returns false, so callers skip the send.
        /// </summary>
        private bool OkcConnect()
        {
            if (!_serviceOkcSend.ServisConnect())
            {
                MessageBox.Show("OKC CİHAZI İLE BAĞLANTI HATASI...");
                threadSend.Abort();
                tmr.Stop();
                return false;
            }
            return true;
        }
        private void Tmr_Tick1(object sender, EventArgs e)
        {
            // The worker thread writes the reply into the shared _externalData, so the timer reads
            // it only once the worker has finished.
            if (threadSend.IsAlive)
                return;
            // The payment list or cancel screen is built first; the close check and reply handling
            // then run on the same reply.
            TamamlanmayanIslemdeDonenOdemeler();
            BasariliIslemSonrasıFormuKapat();
        }
        /// <summary>
        /// Closes with OK when the reply is type 0 with RedCode 0; the reply is passed to
        /// ExternalDataControl afterwards either way.
        /// </summary>
        private void BasariliIslemSonrasıFormuKapat()
        {
            if ((_externalData.RedCode == 0) && (_externalData.IslemTipi == 0))
            {
                tmr.Stop();
                DialogResult = DialogResult.OK;
                Close();
            }
            ExternalDataControl(_externalData);
        }
        /// <summary>
        /// When the reply carries payments and is not type 5, rebuilds the list with one row per
        /// original request: the bank name looked up from bankBkmId, or NAKİT for id 0, the amount,
        /// then the error code and message of the reply payment at the same index. A type 0 reply
        /// with a non-zero RedCode instead shows only the cancel button.
        /// </summary>
        private void TamamlanmayanIslemdeDonenOdemeler()
        {
            if ((_externalData.Payment != null) && (_externalData.IslemTipi != 5))
            {
                da = new dataAccessLayer.dataAccess();

                listView1.Items.Clear();
                int i = 0;
                foreach (ST_PAYMENT_REQUEST request in _paymentRequestList)
                {
                    ListViewItem itm = new ListViewItem();
                    if (request.bankBkmId != 0)
                        itm.Text = da.BkmIdyeGoreBankaAdiGetir((int)request.bankBkmId);
                    else
                        itm.Text = "NAKİT";

                    // Amounts are in hundredths, so 12550 is shown as 125.50.
                    itm.SubItems.Add(string.Format("{0:N}", request.payAmount / 100m));


                    // With 3 requests and 2 reply payments, rows 0 and 1 take the reply values and
                    // row 2 shows code 0 with ZAMAN AŞIMI, as does any row whose reply entry is
                    // null.
                    if (i <= _externalData.Payment.Count() - 1 && _externalData.Payment[i] != null)
                    {
                        itm.SubItems.Add(_externalData.Payment[i].stBankPayment.stPaymentErrMessage.ErrorCode);
                        itm.SubItems.Add(_externalData.Payment[i].stBankPayment.stPaymentErrMessage.ErrorMsg);
                    }
                    else
                    {
                        itm.SubItems.Add("0");
                        itm.SubItems.Add("ZAMAN AŞIMI");
                    }

                    itm.SubItems.Add(request.bankBkmId.ToString());
                    listView1.Items.Add(itm);
                    btnCartCancel.Visible = true;
                    listView1.Visible = true;

                    // Set inside the loop, so with no requests it keeps its previous value.
                    _alinamayanOdemeToplami = _externalData.AlinamayanOdemeToplami;
                    i++;
                }
                Opacity = 100;
                tmr.Stop();
            }
            else if ((_externalData.IslemTipi == 0)
                && (_externalData.RedCode != 0))
            {
                btnBack.Text = "İPTAL";
                btnBack.Visible = true;
                Opacity = 100;
                tmr.Stop();
            }
        }

        /// <summary>
        /// Runs on the worker thread: keeps the original requests, marks the data as a request and
        /// replaces _externalData with the service reply, which Tmr_Tick1 reads once the thread has
        /// ended.
        /// </summary>
        private static void OkcSendThread()
        {

            _paymentRequestList = _externalData.paymentRequest;
            _externalData.IslemTipi = (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_REQUEST;
            _externalData = _serviceOkcSend.ServerMessageSend(_externalData);

        }

        /// <summary>
        /// Polling begins when the form loads; the worker was already started in the constructor.
        /// </summary>
        private void OkcResultDataWaitForm_Load(object sender, EventArgs e)
        {
            tmr.Start();
        }

        /// <summary>
        /// With more than one row, relabels btnCartCancel from the clicked row: a non-empty error
        /// code offers TEKRAR GÖNDER with the unpaid total, an empty one offers İPTAL GÖNDER with
        /// that row's amount. With a single row the label stays as it was, but the row index is
        /// still recorded.
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
            if (listView1.Items.Count > 1)
            {
            if (listView1.SelectedItems[0].SubItems[2].Text != "")
                btnCartCancel.Text = "TEKRAR GÖNDER  " + String.Format("({0:N})", _alinamayanOdemeToplami / 100m);

            else
                btnCartCancel.Text = "İPTAL GÖNDER  " + String.Format("({0})", listView1.SelectedItems[0].SubItems[1].Text);
            }
            seciliSatirIndex = listView1.SelectedItems[0].Index;
        }
        private void btnCartCancel_Click(object sender, EventArgs e)
        {
            if (seciliSatirIndex >= 0)
            {
                // The labels set in listView1_Click and the initial label start with İ for İPTAL
                // GÖNDER and with T for TEKRAR GÖNDER, so this one letter picks the action.
                if (btnCartCancel.Text.Substring(0, 1) == "İ")
                {
                    List<ST_PAYMENT> itemsToRemove = new List<ST_PAYMENT>();
                    for (int i = 0; i < listView1.Items.Count; i++)
                    {
                        // Rows with an empty error code are cancelled, each with the amount of its
                        // request in hundredths, so a row shown as "125,50" cancels 12550.
                        if (listView1.Items[i].SubItems[2].Text == "")
                        {
                            itemsToRemove.Add(new ST_PAYMENT { payAmount = _paymentRequestList[i].payAmount });
                        }
                    }
                    // The cancel is sent as type IPTAL, carrying one ST_PAYMENT for each row that
                    // has an empty error code; the reply goes through ExternalDataControl.
                    _externalData.IslemTipi = (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_IPTAL;
                    if (!OkcConnect())
                        return;
                    _externalData.Payment = itemsToRemove.ToArray();
                    ExternalDataControl(_serviceOkcSend.ServerMessageSend(_externalData));
                }
                else
                {
                    // A resend carries only the selected request, found by row index in
                    // _paymentRequestList, as type IPTAL_SINGLE; the reply also updates that row.
                    _externalData.paymentRequest = new List<ST_PAYMENT_REQUEST>();
                    _externalData.paymentRequest.Add(_paymentRequestList[seciliSatirIndex]);
                    _externalData.IslemTipi = (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_IPTAL_SINGLE;
                    if (!OkcConnect())
                        return;
                    var receivedData = _serviceOkcSend.ServerMessageSend(_externalData);
                    ExternalDataControl(receivedData);
                    TekrarGonderilenOdemeninSonucu(receivedData);
                }
            }
        }

        /// <summary>
        /// The reply type decides the screen. Type 5 offers cancel, 4 hides Back, 12 offers a
        /// status check, and finalize closes with OK. Type 0 with RedCode 0 sends a finalize
        /// request and closes only if the reply comes back as finalize.
        /// </summary>
        private void ExternalDataControl(ExternalDataGet externalData)
        {
            // Stores the reply so later sends and button handlers reuse it.
            _externalData = externalData;
            switch (externalData.IslemTipi)
            {
                case 5:
                    btnBack.Text = "İPTAL";
                    btnBack.Visible = true;
                    Opacity = 100;
                    break;

                case 4:
                    btnBack.Visible = false;
                    break;

                case 0:
                    // A non-zero RedCode means the device rejected the sale: it is not finalized.
                    if (externalData.RedCode != 0)
                        break;
                    // The finalize request reuses the reply as its body, with only IslemTipi
                    // changed.
                    _externalData.IslemTipi = (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_FINALIZE_TRANSACTION;
                    if (!OkcConnect())
                        break;
                    _externalData = _serviceOkcSend.ServerMessageSend(_externalData);

                    // If the answer to finalize is not itself finalize, the form stays open.
                    if (_externalData.IslemTipi == (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_FINALIZE_TRANSACTION)
                    {
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    break;

                case 12:
                    btnBack.Visible = true;
                    label1.Text = "BELİRSİZ HATA OLUŞTU...";
                    btnBack.Text = "DURUM KONTROLÜ";
                    Opacity = 100;
                    break;
                case (int)ExternalDataType.IslemTipleri.ISLEM_TIPI_FINALIZE_TRANSACTION:
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // The button's action follows its label, which ExternalDataControl and
            // TamamlanmayanIslemdeDonenOdemeler set.
            if (btnBack.Text == "İPTAL")
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (btnBack.Text == "DURUM KONTROLÜ")
            {
                // A status check asks with type 12 and rebuilds the list from the reply.
                _externalData.IslemTipi = 12;
                if (!OkcConnect())
                    return;
                _externalData = _serviceOkcSend.ServerMessageSend(_externalData);
                TamamlanmayanIslemdeDonenOdemeler();
            }
            else
            {
                // Any other label, such as the initial KAPAT, closes with OK.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Writes the error code and message of the last payment in the resend reply into columns 2
        /// and 3 of the selected row; with a null Payment the row is left unchanged.
        /// </summary>
        private void TekrarGonderilenOdemeninSonucu(ExternalDataGet exData)
        {
            if (exData.Payment != null)
            {
                int lastIndex = exData.Payment.Count() - 1;
                listView1.Items[seciliSatirIndex].SubItems[2].Text = exData.Payment[lastIndex].stBankPayment.stPaymentErrMessage.ErrorCode;
                listView1.Items[seciliSatirIndex].SubItems[3].Text = exData.Payment[lastIndex].stBankPayment.stPaymentErrMessage.ErrorMsg;
            }
        }


        /// <summary>
        /// Lays out a 3x3 grid: the message label across the top row, the list over two columns
        /// with the cancel button beside it, and the back button centred at the bottom. The list
        /// and both buttons start hidden, and the form starts at half opacity.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCartCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.bankName = new System.Windows.Forms.ColumnHeader();
            this.tutar = new System.Windows.Forms.ColumnHeader();
            this.hataKodu = new System.Windows.Forms.ColumnHeader();
            this.hataMesaj = new System.Windows.Forms.ColumnHeader();
            this.bankId = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Controls.Add(this.btnCartCancel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnBack, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(965, 491);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnCartCancel
            // 
            this.btnCartCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCartCancel.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCartCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCartCancel.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCartCancel.ForeColor = System.Drawing.Color.White;
            this.btnCartCancel.Location = new System.Drawing.Point(645, 209);
            this.btnCartCancel.Name = "btnCartCancel";
            this.btnCartCancel.Size = new System.Drawing.Size(317, 51);
            this.btnCartCancel.TabIndex = 3;
            this.btnCartCancel.Text = "İPTAL GÖNDER";
            this.btnCartCancel.UseVisualStyleBackColor = false;
            this.btnCartCancel.Visible = false;
            this.btnCartCancel.Click += new System.EventHandler(this.btnCartCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Red;
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(324, 415);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(315, 73);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "KAPAT";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.bankName,
            this.tutar,
            this.hataKodu,
            this.hataMesaj,
            this.bankId});
            this.tableLayoutPanel1.SetColumnSpan(this.listView1, 2);
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(3, 209);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(636, 200);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Visible = false;
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            // 
            // bankName
            // 
            this.bankName.Text = "BANKA ADI";
            this.bankName.Width = 200;
            // 
            // tutar
            // 
            this.tutar.Text = "TUTAR";
            this.tutar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tutar.Width = 125;
            // 
            // hataKodu
            // 
            this.hataKodu.Text = "HATA KODU";
            this.hataKodu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.hataKodu.Width = 117;
            // 
            // hataMesaj
            // 
            this.hataMesaj.Text = "HATA MESAJI";
            this.hataMesaj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.hataMesaj.Width = 187;
            // 
            // bankId
            // 
            this.bankId.Text = "BANKA ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Palatino Linotype", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(959, 206);
            this.label1.TabIndex = 2;
            this.label1.Text = "OKC CİHAZINA GÖNDERİLİYOR";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OkcResultDataWaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(965, 491);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OkcResultDataWaitForm";
            this.Opacity = 0.5D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.OkcResultDataWaitForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
