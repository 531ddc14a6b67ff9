/*
 * Wraps one static HttpClient that every WebApiClient instance shares, so creating many managers
 * still uses a single client. The base address is read once, when that static field is first
 * initialized, so later config changes have no effect. If the setting is missing, no BaseAddress
 * is set, and sending a relative path then throws. POST bodies are serialized to JSON with
 * Newtonsoft.
 */
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PartnerTools.Server
{
    /// <summary>
    /// Partner web API istemcisi. Adres appSettings "PartnerApiBaseAddress" anahtarından okunur;
    /// yollar "/" ile başlamadığından adres "/" ile biter.
    /// </summary>
    public class WebApiClient
    {
        private static readonly HttpClient _httpClient = CreateClient();

        private static HttpClient CreateClient()
        {
            var client = new HttpClient();
            var address = ConfigurationManager.AppSettings["PartnerApiBaseAddress"];
            if (!string.IsNullOrEmpty(address))
            {
                // Example: with host/api, the path City/GetCities would replace api. With
                // host/api/ it resolves to host/api/City/GetCities.
                client.BaseAddress = new Uri(address.EndsWith("/") ? address : address + "/");
            }
            return client;
        }

        public WebApiClient()
        {
        }

        public Task<HttpResponseMessage> GetAsync(string relativeUrl)
        {
            return _httpClient.GetAsync(relativeUrl);
        }

        public Task<HttpResponseMessage> PostAsync(string relativeUrl, object body)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            return _httpClient.PostAsync(relativeUrl, content);
        }

        public Task<HttpResponseMessage> DeleteAsync(string relativeUrl)
        {
            return _httpClient.DeleteAsync(relativeUrl);
        }
    }
}
