using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace OKC.Ingenico.DeviceSend
{
    public static class FileGetTaxRateReading
    {
        public static List<TaxRate> TaxRateListGet()
        {
            List<TaxRate> itemListTaxRate = new List<TaxRate>();

            var dosyaPath = "C:\\ObleNo V2\\OkcResult\\JsonTaxRateData.json";

            // A missing file or folder throws here; nothing catches it.
            string jsonStrTaxRate = File.ReadAllText(dosyaPath);
            // This replaces the empty list made above, so a JSON document holding null returns
            // null.
            itemListTaxRate = JsonConvert.DeserializeObject<List<TaxRate>>(jsonStrTaxRate);

            return itemListTaxRate;
        }
    }
}
