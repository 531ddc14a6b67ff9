/*
 * Reads a JSON file at a fixed path into a list of TaxRate values; a missing file or malformed
 * JSON throws from the read or the parse.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace OKC.Ingenico.DeviceSend
{
    public static class FileGetTaxRateReading
    {
        public static List<TaxRate> TaxRateListGet()
        {
            var dosyaPath = "C:\\ObleNo V2\\OkcResult\\JsonTaxRateData.json";

            string jsonStrTaxRate = File.ReadAllText(dosyaPath);
            // A JSON document holding null returns null.
            return JsonConvert.DeserializeObject<List<TaxRate>>(jsonStrTaxRate);
        }
    }
}
