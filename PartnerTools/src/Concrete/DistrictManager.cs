/*
 * Fetches one city's districts from the partner web API, in the same shape as the city list. The
 * list starts with a placeholder entry whose Id is 0, followed by the server's rows. A non-success
 * status, a null body or any exception leaves only the placeholder, so callers always get at least
 * one entry.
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
    public class DistrictManager
    {
        private readonly WebApiClient _webApiClient;

        public DistrictManager()
        {
            _webApiClient = new WebApiClient();
        }

        public async Task<List<District>> GetDistrictByCityId(string userName, string password, int cityId)
        {
            var districts = new List<District>();

            districts.Add(new District
            {
                Id = 0,
                Name = "SEÇİNİZ"
            });

            try
            {
                // cityId goes into the query unchanged, so selecting the placeholder city sends 0.
                // Null credentials fall back to appSettings and then to empty text.
                var response = await _webApiClient.GetAsync("District/GetDistrictByCityId?userName=" + Uri.EscapeDataString(userName ?? ConfigurationManager.AppSettings["PartnerApiUserName"] ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? ConfigurationManager.AppSettings["PartnerApiPassword"] ?? string.Empty) + "&cityId=" + cityId);

                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var apiDistricts = JsonConvert.DeserializeObject<List<District>>(json);

                    if (apiDistricts != null)
                    {
                        districts.AddRange(apiDistricts);
                    }
                }
            }
            catch (Exception)
            {
                // Hata durumunda yalnızca "SEÇİNİZ" kalır
            }

            return districts;
        }
    }
}
