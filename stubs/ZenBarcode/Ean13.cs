// Stand-in for the Zen.Barcode library (not served by any registry): only the class and constructor
// that dataAccess creates for the weighing label.
namespace Zen.Barcode
{
    public class Ean13
    {
        public Ean13() { }
    }
}
