/*
 * Reports connectivity by sending a GET to the address in the InternetCheckAddress setting through
 * one shared HttpClient.
 * Any exception, such as no network or a timeout, yields false, and so does a non-success status.
 */
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Business.Concrete.LicenseOperations.Helpers
{
    public static class InternetConnectionChecker
    {
        private static readonly HttpClient client = new HttpClient();

        public static async Task<bool> IsInternetAvailableAsync()
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(System.Configuration.ConfigurationManager.AppSettings["InternetCheckAddress"]);
                return response.IsSuccessStatusCode;
            }
            catch
            {
                return false;
            }
        }
    }
}
