/*
 * Reads and saves sellers through the remote Seller API. The read builds a list for a picker: a
 * placeholder entry with Id 0 always comes first, followed by whatever the server returns. Any
 * failure leaves just the placeholder. The save posts the seller with a token and turns exceptions
 * into a failed result instead of throwing.
 */
using Newtonsoft.Json;
using PartnerTools.Abstract;
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Server;
using PartnerTools.Utilities.Result;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace PartnerTools.Concrete
{
    public class SellerManager
    {
        private readonly WebApiClient _webApiClient;

        public SellerManager()
        {
            _webApiClient = new WebApiClient();
        }
         
        public async Task<List<SellerAdminDto>> GetSellersAsync(string userName = null, string password = null)
        {
            var sellers = new List<SellerAdminDto>();

            // The placeholder is added before the request, so callers get at least one item even
            // when the call throws or returns non-2xx.
            sellers.Add(new SellerAdminDto
            {
                Id = 0,
                Name = "SEÇİNİZ"
            });

            try
            {
                // Explicit arguments win. A null argument falls back to the PartnerApiUserName or
                // PartnerApiPassword app setting and then to empty, and sellerId is always sent as
                // 0.
                var response = await _webApiClient.GetAsync("Seller/GetSeller?userName=" + Uri.EscapeDataString(userName ?? ConfigurationManager.AppSettings["PartnerApiUserName"] ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? ConfigurationManager.AppSettings["PartnerApiPassword"] ?? string.Empty) + "&sellerId=" + 0);

                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    var apiSellers = JsonConvert.DeserializeObject<List<SellerAdminDto>>(json);

                    if (apiSellers != null)
                    {
                        sellers.AddRange(apiSellers);
                    }
                }
            }
            catch (Exception)
            {
                // Hata durumunda, mevcut durumu koruyoruz
            }

            return sellers;
        }

        public async Task<IResult> AddAndUpdateSeller(SellerAdminDto seller, string token)
        {
            try
            {
                var response = await _webApiClient.PostAsync("Seller/SetSeller?token=" + Uri.EscapeDataString(token ?? string.Empty), seller);

                if (response.IsSuccessStatusCode)
                {
                    return new SuccessResult();
                }

                // Every non-2xx status gives this same fixed message, and the response body is not
                // read.
                return new Result(false, "Failed to add/update seller.");
            }
            catch (Exception ex)
            {
                return new Result(false, $"An error occurred: {ex.Message}");
            }
        }      
    }
}
