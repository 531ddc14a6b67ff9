using Newtonsoft.Json;
using PartnerTools.Entity.DbTable;
using PartnerTools.Server;
using System;
using System.Collections.Generic;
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

        public async Task<List<City>> GetCitiesAsync(string userName, string password)
        {
            var cities = new List<City>();

            cities.Add(new City
            {
                Id = 0,
                Name = "SEÇİNİZ"
            });

            try
            {
                var response = await _webApiClient.GetAsync("City/GetCities?userName=" + Uri.EscapeDataString(userName ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty));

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
