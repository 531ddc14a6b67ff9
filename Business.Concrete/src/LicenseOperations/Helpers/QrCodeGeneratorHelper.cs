/*
 * Renders text as a QR code bitmap with error correction level Q, drawing each module as a
 * pixelsPerModule-sized square. The generator and renderer are disposed in finally, while the
 * returned Bitmap belongs to the caller to dispose.
 */
using QRCoder;
using System.Drawing;

namespace Business.Concrete.LicenseOperations.Helpers
{

    public static class QrCodeGeneratorHelper
    {
        public static Bitmap GenerateQrCode(string data, int pixelsPerModule = 10)
        {
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            QRCode qrCode = null;

            try
            {
                QRCodeData qrCodeData = qrGenerator.CreateQrCode(data, QRCodeGenerator.ECCLevel.Q);
                qrCode = new QRCode(qrCodeData);
                return qrCode.GetGraphic(pixelsPerModule);
            }
            finally
            {
                qrCode?.Dispose();
                qrGenerator?.Dispose();
            }
        }
    }

}
