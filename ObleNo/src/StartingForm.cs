/*
 * Serves as the splash screen for the whole session. It prepares the database, opens the licence
 * or login panel inside MainForm, and after MainForm closes it backs up the database and exits the
 * application. A timer animates dots on label1 throughout. The migration runs off the UI thread,
 * while the licence check and the backup run on it.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.LicenseOperations.ViewModel;
using DataRepository.Concrete.Context;
using ObleNo.UIControls;
using ObleNo.UIControls.CustomerLicense;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObleNo
{
    public partial class StartingForm : Form
    {
        private Timer timer;
        private int dotCount = 0;
        private string baseText = "";
        public StartingForm()
        {
            InitializeComponent();

            timer = new Timer();
            timer.Interval = 500; // 0.5 saniye
            timer.Tick += Timer_Tick;
            timer.Start();
            
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Cycles through 0, 1, 2 and 3, so the label shows zero to three dots and starts over
            // every two seconds.
            dotCount = (dotCount + 1) % 4; // 0,1,2,3
            label1.Text = baseText + new string('.', dotCount);
        }
        private async void StartingForm_Load(object sender, EventArgs e)
        {
            ConnectionStringConfigurator.UpdateAttachDbPath();

            UserControl mainCarrier = null;

            // Migrations run on a worker thread, so the UI thread keeps pumping messages and the
            // timer keeps animating.
            await Task.Run(() =>
            {
                MigrationService.ApplyMigration();

            });
            MainForm mf = new MainForm();
            // With no saved customer the user sees the licence panel; otherwise the licence is
            // checked before the login panel is shown.
            if (LicenseUIViewModel.Instance().GetCustomerToFile() == null)
            {
                mainCarrier = new CustomerLicenseUCPanel(mf);
            }
            else
            {
                await LicenseUIViewModel.Instance().LicenseCheck();
                mainCarrier = new UserLoginUCPanel(mf);
            }
            this.Hide();
            mainCarrier.Dock = DockStyle.Fill;
            mf.Controls.Add(mainCarrier);
            // ShowDialog blocks until MainForm closes, so everything after it runs only at the end
            // of the session.
            mf.ShowDialog();

            this.Show();
            label1.Text = "VERİLER YEDEKLENİYOR\nLÜTFEN BEKLEYİNİZ";
            // The backup runs on this thread, so the form and its message are painted first
            // (under Mono the paint waits for the window to be mapped, which DoEvents lets in).
            this.Refresh();
            Application.DoEvents();
            BackUpTransaction();

            timer.Stop();
            Application.Exit();
        }
        private void BackUpTransaction()
        {
            string backupDir = new dataAccessLayer.dataAccess().ayarlar().yedekPath;
            try
            {
                if (!Directory.Exists(backupDir))
                {
                    Directory.CreateDirectory(backupDir);
                }

                string dateStr = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                // The timestamp, down to the second, keeps names apart; WITH INIT overwrites any
                // file that already has the same name.
                string filePath = Path.Combine(backupDir, $"ZalriliaBarkod_{dateStr}.bak");

                using (var context = new SdContext())
                {
                    DbConnection conn = context.Database.Connection;
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }                   
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "BACKUP DATABASE ZalriliaBarkod TO DISK = @yedekDosyasi WITH INIT";
                        var pathParam = cmd.CreateParameter();
                        pathParam.ParameterName = "@yedekDosyasi";
                        pathParam.Value = filePath;
                        cmd.Parameters.Add(pathParam);
                        cmd.ExecuteNonQuery();
                    }
                }

                File.AppendAllText(Path.Combine(backupDir, "yedek_log.txt"), $"Yedek alındı: {filePath} - {DateTime.Now}\n");
                // Files are sorted oldest first by creation time and trimmed from the front: with
                // nine backups, the two oldest are deleted and seven are left. Only names matching
                // the backup pattern are counted, so the log file is kept.
                var files = Directory.GetFiles(backupDir, "ZalriliaBarkod_*.bak")
                 .OrderBy(f => File.GetCreationTime(f))
                 .ToList();

                while (files.Count > 7)
                {
                    var oldest = files.First();
                    File.Delete(oldest);
                    files.RemoveAt(0);
                }
            }
            catch (Exception ex)
            {
                // A failure in the directory step, the backup command or the clean-up is only
                // logged, so the load handler still goes on to exit. The log goes into the same
                // folder: when the folder setting is null or the folder cannot be created or
                // written, the log write fails too, and that failure is dropped.
                try
                {
                    File.AppendAllText(Path.Combine(backupDir, "yedek_log.txt"), $"{DateTime.Now}  Yedek işleminde ex {ex.Message} / {ex} \n");
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
