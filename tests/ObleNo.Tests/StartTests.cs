/*
 * Checks program start and exit against the shared "program" database: the first start creates and
 * seeds it with Turkish collation, a repeated migration keeps edited rows, login checks the PIN,
 * the shift dialog opens and closes a shift, and the exit backup keeps seven copies without
 * failing on a bad folder. Tests that change shared data set it back, the menu name in place and
 * the backup path in finally. Vardiya drives the shift dialog's click handler and is also used by
 * TsmOrderTests.
 */
using Business.Concrete.DataAccess;
using Business.Concrete.LicenseOperations.ViewModel;
using Business.Concrete.LoginOperations;
using DataRepository.Concrete.Context;
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ObleNo.Tests
{
    [Collection("program")]
    public class StartTests
    {
        private readonly ProgramDatabase db;
        /// <summary>
        /// The fixture is kept only for its Created flag.
        /// </summary>
        public StartTests(ProgramDatabase db) { this.db = db; }

        [Fact]
        public void FirstStartCreatesAndSeedsTheDatabase()
        {
            Assert.True(db.Created);
            using (var c = new SdContext())
            {
                Assert.Equal("YÖNETİCİ", c.yetkiler.Single(y => y.id == 1).yetkiAdi);
                Assert.Equal("", c.kullanici.Single(k => k.kullaniciAdi == "KULLANICI").sifre);
                Assert.Equal("MUHTELİF CARİ", c.cari.Single(x => x.id == 1).cariAdi);
                Assert.True(c.cariGrup.Any(g => g.grupAdi == "GENEL"));
                Assert.True(c.bilgisayar.Any(b => b.bilgisayarAdi == "B1"));
                Assert.True(c.PrintDesing.Any(p => p.DesingName == "Fiş"));
                Assert.True(c.fatura.Any(f => f.faturano == "00001"));
                Assert.True(c.stokGrup.Any(g => g.grupAdi == "GENEL"));
                Assert.True(c.menu.Any(m => m.menuAdi == "GENEL"));
                Assert.Equal(4, c.OrderStatuses.Count());
            }
            // DATABASEPROPERTYEX reads the collation of the connected database itself, not of a
            // seeded row.
            Assert.Equal("Turkish_CI_AS", ProgramDatabase.Scalar("SELECT DATABASEPROPERTYEX(DB_NAME(), 'Collation')"));
        }

        [Fact]
        public void ASecondStartKeepsChangedData()
        {
            using (var c = new SdContext())
            {
                c.menu.Single(m => m.id == 1).menuAdi = "İÇECEK";
                c.SaveChanges();
            }
            // Running the migration again must not reseed over the edited menu name.
            MigrationService.ApplyMigration();
            using (var c = new SdContext())
            {
                Assert.Equal("İÇECEK", c.menu.Single(m => m.id == 1).menuAdi);
                // Restores the seeded name that FirstStartCreatesAndSeedsTheDatabase expects,
                // since the order of tests is not fixed.
                c.menu.Single(m => m.id == 1).menuAdi = "GENEL";
                c.SaveChanges();
            }
        }

        [Fact]
        public void WithoutAnOwnerFileTheLicencePanelIsChosen()
        {
            Assert.Null(LicenseUIViewModel.Instance().GetCustomerToFile());
        }

        [Fact]
        public void StaffLoginChecksThePin()
        {
            var vm = new LoginPageViewModel();
            var user = vm.Users.Single(k => k.kullaniciAdi == "KULLANICI");
            Assert.False(vm.PasswordCheck(user, "1234").Success);
            // The seeded KULLANICI has an empty password, so only an empty PIN passes.
            Assert.True(vm.PasswordCheck(user, "").Success);
            Assert.True(vm.SelectUser.yetki.ayarlarGiris);
        }

        [Fact]
        public void ShiftDialogOpensAndClosesTheShift()
        {
            var service = new WorkingPeriodService();
            // Closes any shift left open by another test, so the open step below starts from a
            // closed state.
            if (service.WorkingPeriodOpenControl())
                Vardiya("VARDİYA KAPAT");
            Assert.True(Vardiya("VARDİYA AÇ", "150"));
            Assert.True(service.WorkingPeriodOpenControl());
            // The carry-over typed into the dialog is stored as 150 on the current working period.
            Assert.Equal(150m, new DataRepository.Concrete.EfDal.EfWorkingPeriodDal().GetWorkingPeriod().kasaDevir);
            Assert.True(Vardiya("VARDİYA KAPAT"));
            Assert.False(service.WorkingPeriodOpenControl());
        }

        [Fact]
        public void ClosingBacksTheDatabaseUpAndKeepsSevenCopies()
        {
            var da = new dataAccessLayer.dataAccess();
            var ayr = da.ayarlar();
            string eski = ayr.yedekPath, klasor = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(klasor);
            // Eight empty files stamped 20200100 to 20200107; with the new backup that makes nine,
            // and seven must remain.
            for (int i = 0; i < 8; i++)
                System.IO.File.WriteAllText(System.IO.Path.Combine(klasor, $"ZalriliaBarkod_2020010{i}_000000.bak"), "");
            ayr.yedekPath = klasor;
            da.ayarlariKaydet(ayr);
            try
            {
                using (var form = new StartingForm())
                    typeof(StartingForm).GetMethod("BackUpTransaction", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                var yedekler = System.IO.Directory.GetFiles(klasor, "ZalriliaBarkod_*.bak");
                Assert.Equal(7, yedekler.Length);
                // A non-empty file without the 2020 stamp can only be the backup just written.
                Assert.Contains(yedekler, f => new System.IO.FileInfo(f).Length > 0 && !f.Contains("_2020"));
            }
            finally
            {
                ayr.yedekPath = eski;
                da.ayarlariKaydet(ayr);
            }
        }

        [Fact]
        public void ABackupFolderThatCannotBeCreatedDoesNotStopTheExit()
        {
            var da = new dataAccessLayer.dataAccess();
            var ayr = da.ayarlar();
            string eski = ayr.yedekPath, dosya = System.IO.Path.GetTempFileName();
            // GetTempFileName creates a real file, so a folder under it cannot be created; the
            // test passes if BackUpTransaction returns without throwing.
            ayr.yedekPath = System.IO.Path.Combine(dosya, "yedek");
            da.ayarlariKaydet(ayr);
            try
            {
                using (var form = new StartingForm())
                    typeof(StartingForm).GetMethod("BackUpTransaction", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
            finally
            {
                ayr.yedekPath = eski;
                da.ayarlariKaydet(ayr);
                System.IO.File.Delete(dosya);
            }
        }

        /// <summary>
        /// The button text tells button1_Click whether to open or close and textBox2 holds the
        /// carry-over; returns true when the dialog ends with OK.
        /// </summary>
        internal static bool Vardiya(string mode, string kasaDevir = "0")
        {
            using (var form = new YeniVardiyaForm())
            {
                form.button1.Text = mode;
                form.textBox2.Text = kasaDevir;
                typeof(YeniVardiyaForm).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form.button1, EventArgs.Empty });
                return form.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
