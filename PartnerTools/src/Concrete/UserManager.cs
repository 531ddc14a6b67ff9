/*
 * Logs a user in by sending the email and password as escaped query parameters to User/UserLogin.
 * On success it stores the returned token in OnlineUser.Instance for later token-based calls.
 */
using Newtonsoft.Json;
using PartnerTools.Abstract;
using PartnerTools.Server;
using PartnerTools.Utilities.Result;
using System;
using System.Threading.Tasks;

namespace PartnerTools.Concrete
{
    public class UserManager
    {
        private readonly WebApiClient _webApiClient;
        public UserManager()
        {
            _webApiClient = new WebApiClient();
        }
        public async Task<IResult> UserLogin(string userEmail, string password)
        {
            var result = await _webApiClient.GetAsync("User/UserLogin?email=" + Uri.EscapeDataString(userEmail ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty));

            if (result.IsSuccessStatusCode)
            {
                var responseJson = await result.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(responseJson))
                {
                    // The body is a JSON-encoded string such as "abc" with quotes, so it is
                    // deserialized to strip them rather than stored raw.
                    OnlineUser.Instance.Token = JsonConvert.DeserializeObject<string>(responseJson);
                    return new SuccessResult();
                }
            }
            // Reached for non-2xx and for an empty 2xx body, which gives an error with an empty
            // message.
            return new ErrorResult(await result.Content.ReadAsStringAsync());
        }
    }
}
