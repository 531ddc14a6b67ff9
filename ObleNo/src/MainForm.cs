/*
 * The session window: it hosts one docked panel at a time (licence panel, staff login). Closing it
 * ends the session; StartingForm then backs the database up and exits. While it is open it keeps
 * the TSM hub connection for the registers whose protocol is TSM and shows its colour.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.TSMOperations.Services;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObleNo
{
    public class MainForm : Form
    {
        private Label lblTsmDurum = new Label { Dock = DockStyle.Bottom, Height = 6, BackColor = Color.Red, Visible = false };
        private bool tsmBagli;

        public MainForm()
        {
            Text = "ObleNo";
            WindowState = FormWindowState.Maximized;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(1397, 762);
            Controls.Add(lblTsmDurum);
            Load += MainForm_Load;
            FormClosed += (s, e) => { if (tsmBagli) TsmService.Instance.StopConnect(); };
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            var okcList = new OkcService().GetAll(o => o.OkcProtokolTypeId == 1);
            var cihazlar = okcList.Success ? okcList.Data.Select(d => d.DeviceNo).ToList() : null;
            if (cihazlar == null || cihazlar.Count == 0)
                return;
            lblTsmDurum.Visible = true;
            TsmService.Instance.ConnectStatusChange += renk => { if (!IsDisposed) BeginInvoke((Action)(() => lblTsmDurum.BackColor = Color.FromName(renk))); };
            TsmService.Instance.StartAsync(cihazlar);
            tsmBagli = true;
        }
    }
}
