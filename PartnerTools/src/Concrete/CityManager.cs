/*
 * Fetches the city list from the partner web API for a selection combo. The returned list always
 * starts with a placeholder entry whose Id is 0, followed by whatever cities the server returned.
 * A non-success status, a null body or any exception leaves only that placeholder, so callers
 * never get an empty list or an exception.
 */
using Newtonsoft.Json;
using PartnerTools.Entity.DbTable;
using PartnerTools.Server;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace PartnerTools.Concrete
{
    public class CityManager
    {
        private readonly WebApiClient _webApiClient;

        public CityManager()
        {
            _webApiClient = new WebApiClient();
        }

        public async Task<List<City>> GetCitiesAsync(string userName = null, string password = null)
        {
            var cities = new List<City>();

            cities.Add(new City
            {
                Id = 0,
                Name = "SEÇİNİZ"
            });

            try
            {
                // Each null argument falls back to its appSettings key and then to empty text.
                // EscapeDataString keeps characters such as & or + inside a value from splitting
                // or changing the query.
                var response = await _webApiClient.GetAsync("City/GetCities?userName=" + Uri.EscapeDataString(userName ?? ConfigurationManager.AppSettings["PartnerApiUserName"] ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? ConfigurationManager.AppSettings["PartnerApiPassword"] ?? string.Empty));

                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var apiCities = JsonConvert.DeserializeObject<List<City>>(json);

                    if (apiCities != null)
                    {
                        cities.AddRange(apiCities);
                    }
                }
            }
            catch (Exception)
            {
                // Hata durumunda yalnızca "SEÇİNİZ" kalır
            }

            return cities;
        }
    }
}
