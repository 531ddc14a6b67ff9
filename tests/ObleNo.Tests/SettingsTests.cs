/*
 * Drives the settings screen AyarlarForm and a few data-layer calls against the shared "program"
 * database. It checks that settings survive a save and a reload, that an empty numeric box and
 * lowercase city input are handled, and that duplicate, indebted, first and last-administrator
 * records are refused. Ekran does the screen work: Ac shows a form, Alan and Cagir reach private
 * controls and handlers by name, and Kutular runs a handler while a timer answers each message box
 * it raises and returns their texts. Tests that change stored settings read them first and write
 * them back in finally.
 */
using Business.Concrete.DataAccess;
using dataAccessLayer;
using Entity.Concrete.Dtos;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObleNo.Tests
{
    // The settings screen (AyarlarForm) run through its own handlers; its message boxes are answered by Ekran.Kutular.
    [Collection("program")]
    public class SettingsTests
    {
        /// <summary>
        /// xUnit passes the "program" collection's shared ProgramDatabase here and the body ignores
        /// it; being in that collection keeps these tests from running in parallel with the other
        /// classes that share the database.
        /// </summary>
        public SettingsTests(ProgramDatabase db) { }

        /// <summary>
        /// Sets text, check, radio and combo controls in one save through button25_Click, then
        /// compares every value on a second form after a fresh read.
        /// </summary>
        [Fact]
        public void SettingsSavedOnTheScreenAreReadBackEqual()
        {
            // Snapshot of the stored settings, written back in finally so this test leaves the
            // settings as it found them.
            ayarlarNesnesi eski = new dataAccess().ayarlar();
            // The six hex characters make the name differ on each run, so the later check cannot
            // pass on a value left by an earlier run.
            string firma = "ZALVİ MARKET " + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                using (var form = Ekran.Ac(new AyarlarForm()))
                {
                    Ekran.Alan<TextBox>(form, "textBox10").Text = firma;
                    Ekran.Alan<TextBox>(form, "textBox15").Text = "28";
                    Ekran.Alan<CheckBox>(form, "checkBox12").Checked = true;
                    Ekran.Alan<CheckBox>(form, "chcCekmece").Checked = true;
                    Ekran.Alan<RadioButton>(form, "rdUsbBaglanti").Checked = true;
                    Ekran.Alan<TextBox>(form, "txtCekmeceKomutu").Text = "27,112,0,25,250";
                    Ekran.Alan<ComboBox>(form, "cmbSatisEkraniDizayn").SelectedValue = "1";
                    Ekran.Alan<TextBox>(form, "txtKisayolButon").Text = "24";
                    Ekran.Alan<TextBox>(form, "txtOkcAppPort").Text = "6001";
                    Ekran.Alan<CheckBox>(form, "chcMutfakYaziciAktif").Checked = true;
                    Ekran.Alan<ComboBox>(form, "cmbKitchenPrinter").Text = "MUTFAK";
                    // An empty list means the save raised no message box at all, neither an error
                    // nor a confirmation.
                    Assert.Empty(Ekran.Kutular(() => Ekran.Cagir(form, "button25_Click")));
                }
                // Read again from user.config, as a new start would.
                ((ApplicationSettingsBase)typeof(dataAccess).Assembly.GetType("dataAccessLayer.Properties.Settings").GetProperty("Default").GetValue(null)).Reload();
                // A new form instance fills its controls from the reloaded settings, so each
                // assertion below checks what was stored rather than what the first form held.
                using (var form = Ekran.Ac(new AyarlarForm()))
                {
                    Assert.Equal(firma, Ekran.Alan<TextBox>(form, "textBox10").Text);
                    Assert.Equal("28", Ekran.Alan<TextBox>(form, "textBox15").Text);
                    Assert.True(Ekran.Alan<CheckBox>(form, "checkBox12").Checked);
                    Assert.True(Ekran.Alan<CheckBox>(form, "chcCekmece").Checked);
                    Assert.True(Ekran.Alan<RadioButton>(form, "rdUsbBaglanti").Checked);
                    Assert.Equal("27,112,0,25,250", Ekran.Alan<TextBox>(form, "txtCekmeceKomutu").Text);
                    Assert.Equal("1", Ekran.Alan<ComboBox>(form, "cmbSatisEkraniDizayn").SelectedValue);
                    Assert.Equal("24", Ekran.Alan<TextBox>(form, "txtKisayolButon").Text);
                    Assert.Equal("6001", Ekran.Alan<TextBox>(form, "txtOkcAppPort").Text);
                    Assert.True(Ekran.Alan<CheckBox>(form, "chcMutfakYaziciAktif").Checked);
                    Assert.Equal("MUTFAK", Ekran.Alan<ComboBox>(form, "cmbKitchenPrinter").Text);
                }
            }
            finally
            {
                // Runs even when an assertion fails, restoring the snapshot taken at the start.
                new dataAccess().ayarlariKaydet(eski);
            }
        }

        /// <summary>
        /// A blank txtPort must not stop the save: the firm name still changes while PortNumber
        /// stays as it was, read back through dataAccess rather than the screen.
        /// </summary>
        [Fact]
        public void AnEmptyNumericBoxKeepsItsValueAndTheRestIsSaved()
        {
            ayarlarNesnesi eski = new dataAccess().ayarlar();
            string firma = "ZALVİ MARKET " + Guid.NewGuid().ToString("N").Substring(0, 6);
            try
            {
                using (var form = Ekran.Ac(new AyarlarForm()))
                {
                    Ekran.Alan<TextBox>(form, "textBox10").Text = firma;
                    Ekran.Alan<TextBox>(form, "txtPort").Text = "";
                    Assert.Empty(Ekran.Kutular(() => Ekran.Cagir(form, "button25_Click")));
                }
                Assert.Equal(firma, new dataAccess().ayarlar().firmaAdi);
                // Equal to the snapshot value, so the blank box neither cleared nor zeroed the
                // stored port.
                Assert.Equal(eski.PortNumber, new dataAccess().ayarlar().PortNumber);
            }
            finally
            {
                new dataAccess().ayarlariKaydet(eski);
            }
        }

        /// <summary>
        /// Letters go in one at a time through SelectedText; the expected ANKARA means each comes
        /// out upper-case and in the order typed.
        /// </summary>
        [Fact]
        public void LowerCaseTypedIntoTheCityBoxStaysInOrder()
        {
            using (var form = Ekran.Ac(new AyarlarForm()))
            {
                var il = Ekran.Alan<ComboBox>(form, "cmbCities");
                il.Text = "";
                foreach (char harf in "ankara")
                    il.SelectedText = harf.ToString();
                Assert.Equal("ANKARA", il.Text);
            }
        }

        /// <summary>
        /// Saves the same name and phone twice through the customer tab, then checks the data-layer
        /// path and the row count.
        /// </summary>
        [Fact]
        public void ASecondCustomerWithTheSamePhoneIsRefused()
        {
            // A fresh random phone, so rows from other runs cannot trip the duplicate check on the
            // first save.
            string telefon = Telefon();
            using (var form = Ekran.Ac(new AyarlarForm()))
            {
                Ekran.Alan<TabControl>(form, "tabControl1").SelectedIndex = 7;
                var kutular = new List<string>();
                for (int i = 0; i < 2; i++)
                {
                    Ekran.Alan<TextBox>(form, "textBox6").Text = "AYŞE DEMİR";
                    Ekran.Alan<TextBox>(form, "textBox7").Text = telefon;
                    // Texts from both clicks are gathered in order, so the assertion checks which
                    // messages appeared and in which sequence.
                    kutular.AddRange(Ekran.Kutular(() => Ekran.Cagir(form, "button12_Click_1")));
                }
                Assert.Equal(new[] { "KAYIT BAŞARILI...", "TELEFON NUMARASI DAHA ÖNCE KAYDEDİLMİŞ..." }, kutular);
            }
            // The customer dialog's own path (cariKayıtForm) refuses it too.
            Assert.Null(new dataAccess().cariKayit(new CariDto { Name = "AYŞE DEMİR", Phone = telefon, Group = "GENEL" }));
            // Exactly one row with this phone shows that neither the second screen save nor the
            // cariKayit call inserted anything.
            Assert.Equal(1, Convert.ToInt32(ProgramDatabase.Scalar("SELECT COUNT(*) FROM cari WHERE telefon = @t", new SqlParameter("t", telefon))));
        }

        /// <summary>
        /// Three delete attempts: a customer with a cash movement, the fixed customer with id 1,
        /// and a new one with no movements; only the last may go.
        /// </summary>
        [Fact]
        public void OnlyACustomerAtZeroBalanceIsDeletedAndNeverCustomerOne()
        {
            var da = new dataAccess();
            CariDto borclu = da.cariKayit(new CariDto { Name = "BORÇLU CARİ", Phone = Telefon(), Group = "GENEL" });
            CariDto temiz = new dataAccess().cariKayit(new CariDto { Name = "SIFIR CARİ", Phone = Telefon(), Group = "GENEL" });
            // A 50 cash-out booked against borclu gives it a non-zero balance, so its deletion
            // must be refused.
            new dataAccess().kasaHareketiKaydet(new kasaHareketi { faturaNo = "", cariNo = borclu.id.ToString(), cariAdi = borclu.Name, tarih = DateTime.Now.ToShortDateString(), saat = DateTime.Now.ToShortTimeString(), bankaNo = "0", kasaCikis = 50, odemeTipi = "NAKİT", hareketTipi = false });
            using (var form = Ekran.Ac(new AyarlarForm()))
            {
                Ekran.Alan<TabControl>(form, "tabControl1").SelectedIndex = 7;
                var grid = Ekran.Alan<DataGridView>(form, "dataGridView1");
                Func<int, List<string>> sil = id =>
                {
                    // Single throws if the id is missing from the grid or appears twice, failing
                    // the test before the handler runs.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == id.ToString()).Cells[0];
                    return Ekran.Kutular(() => Ekran.Cagir(form, "button17_Click_1"));
                };
                // Each refusal must raise exactly one message box; the zero-balance delete must
                // raise none.
                Assert.StartsWith("BU KAYIT SİLİNEMEZ", sil(borclu.id).Single());
                Assert.Equal("BU CARİ SİLİNEMEZ...", sil(1).Single());
                Assert.Empty(sil(temiz.id));
            }
            Assert.NotNull(da.CariGetirId(borclu.id.ToString()));
            Assert.NotNull(new dataAccess().CariGetirId("1"));
            Assert.Equal(0, Convert.ToInt32(ProgramDatabase.Scalar("SELECT COUNT(*) FROM cari WHERE id = @id", new SqlParameter("id", temiz.id))));
        }

        /// <summary>
        /// Adds a second administrator and deletes it silently, then tries to delete the one
        /// administrator left; kullaniciSilmeDenetimi must return 1 before and after that attempt.
        /// </summary>
        [Fact]
        public void TheLastAdministratorIsKept()
        {
            // Eight hex characters keep the new user name unique, so the Single lookups in sil
            // match only this user.
            string ad = "YÖNETİCİ " + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var form = Ekran.Ac(new AyarlarForm()))
            {
                Ekran.Alan<TabControl>(form, "tabControl1").SelectedIndex = 5;
                var liste = Ekran.Alan<ListView>(form, "listView4");
                Func<string, List<string>> sil = kullanici =>
                {
                    // Clearing first leaves only the chosen user selected; items are matched on
                    // their second column, the user name.
                    liste.SelectedItems.Clear();
                    liste.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == kullanici).Selected = true;
                    return Ekran.Kutular(() => Ekran.Cagir(form, "button7_Click_1"));
                };
                Ekran.Alan<TextBox>(form, "txtKullaniciAdi").Text = ad;
                // Authority "1" is the one seeded as YÖNETİCİ, so the new user is a second
                // administrator.
                Ekran.Alan<ComboBox>(form, "cmbYetkiler").SelectedValue = "1";
                Ekran.Cagir(form, "button8_Click_1");
                Assert.Empty(sil(ad));
                Assert.DoesNotContain(liste.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == ad);

                Assert.Equal(1, new dataAccess().kullaniciSilmeDenetimi());
                // The fifth column holds the authority id; exactly one row with "1" must remain,
                // and its user name is the one the next call tries to delete.
                string sonYonetici = liste.Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == "1").SubItems[1].Text;
                Assert.StartsWith("SİSTEMDE BAŞKA BİR YÖNETİCİ", sil(sonYonetici).Single());
            }
            Assert.Equal(1, new dataAccess().kullaniciSilmeDenetimi());
        }

        /// <summary>
        /// Each call leaves out one required field, DeviceNo or Name, and must fail; the final
        /// query shows nothing was stored under the generated device number.
        /// </summary>
        [Fact]
        public void AFiscalRegisterWithoutDeviceNumberOrNameIsRefused()
        {
            // The missing protocol is EfServiceTests' case.
            string cihaz = Guid.NewGuid().ToString("N").Substring(0, 12);
            var service = new OkcService();
            Assert.False(service.AddOrUpdate(new OkcDto { Name = "KASA 1", ProtokolTypeId = 2 }).Success);
            Assert.False(service.AddOrUpdate(new OkcDto { DeviceNo = cihaz, ProtokolTypeId = 2 }).Success);
            Assert.Empty(service.GetAll(o => o.DeviceNo == cihaz).Data);
        }

        /// <summary>
        /// A ten-digit number starting with 5, e.g. Next returning 123456789 gives "5123456789";
        /// the upper bound is exclusive, so the digits run from 100000000 to 999999998. Seeding
        /// each Random from a new Guid keeps two quick calls from sharing a seed.
        /// </summary>
        static string Telefon() => "5" + new Random(Guid.NewGuid().GetHashCode()).Next(100000000, 999999999);
    }

    /// <summary>
    /// Opens forms, reaches their private controls and handlers, and answers the message boxes they
    /// show (Mono's MessageBox blocks), giving back the texts shown.
    /// </summary>
    internal static class Ekran
    {
        public static T Ac<T>(T form) where T : Form
        {
            // Show fires the form's load handlers and DoEvents runs pending messages, so controls
            // hold their loaded values before the test reads them.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// A wrong field name makes GetField return null and the call throw, so a renamed control
        /// fails the test at once.
        /// </summary>
        public static T Alan<T>(object o, string ad) => (T)o.GetType().GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        public static object Cagir(object o, string ad, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance);
            // Handlers take (sender, EventArgs), so a two-parameter method called without
            // arguments gets null and EventArgs.Empty; otherwise args pass unchanged.
            return m.Invoke(o, m.GetParameters().Length == 2 && args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        public static List<string> Kutular(Action islem, DialogResult cevap = DialogResult.OK)
        {
            var metinler = new List<string>();
            // A WinForms Timer ticks on the UI thread only while a message loop runs; a blocking
            // message box runs its own loop, so ticks arrive while islem waits on it.
            using (var t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    // ToList copies the matches first, because closing a box changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        metinler.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // Setting DialogResult closes the box, letting islem continue; cevap is
                        // the answer, OK by default.
                        f.DialogResult = cevap;
                    }
                };
                t.Start();
                islem();
            }
            return metinler;
        }
    }
}
