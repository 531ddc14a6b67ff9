/*
 * Checks stokAdetUyari's display data: red only when the quantity is below the critical level (4
 * of 5 red, 5 of 5 green), and a long name cut to ten characters.
 */
using dataAccessLayer;
using System.Drawing;
using Xunit;

namespace ObleNo.Tests
{
    public class StockAlertTests
    {
        [Theory]
        [InlineData("4", "5", "Red")]
        [InlineData("5", "5", "Green")]
        public void stokAdetUyari_IsRedOnlyBelowTheCriticalLevel(string miktar, string kritik, string renk)
        {
            var uyari = new stokAdetUyari { stokAdi = "SÜT", stokMiktari = miktar, kritikSeviye = kritik };
            uyari.stokGorselBilgisi();
            Assert.Equal(Color.FromName(renk), uyari.renk);
        }

        [Fact]
        public void stokAdetUyari_TruncatesLongNamesToTenCharacters()
        {
            var uyari = new stokAdetUyari { stokAdi = "TAM YAĞLI SÜT 1 LT", stokMiktari = "1", kritikSeviye = "0" };
            uyari.stokGorselBilgisi();
            // A second call leaves the already-cut name "TAM YAĞLI " (tenth character a space)
            // unchanged.
            uyari.stokGorselBilgisi();
            Assert.Equal("TAM YAĞLI ", uyari.stokAdi);
        }
    }
}
