/*
 * Talks to the remote License API through a WebApiClient it creates itself, to validate a key for
 * a machine and customer and to save, list per branch and delete licenses. Validation maps the
 * HTTP outcome onto a three-way result: IsValid true with license data, false with a server
 * message, or null when the server could not be reached or failed. The admin calls pass the token
 * as an escaped query parameter and wrap the response body in success or error results. The client
 * instance is the only state shared between calls.
 */
using Newtonsoft.Json;
using PartnerTools.Abstract;
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Entity.SaleAppDto;
using PartnerTools.Server;
using PartnerTools.Utilities.Result;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace PartnerTools.Concrete
{
    public class LicenseManager : ILicenseService
    {
        private readonly WebApiClient _webApiClient;

        public LicenseManager()
        {
            _webApiClient = new WebApiClient();
        }

        public async Task<LicenseValidationResult> ValidateLicenseAsync(string licenseKey, string machineSerialNumber, int customerId)
        {
            // Any exception from the request or the reads below, such as a connection failure or
            // timeout, ends in the catch's null-IsValid result, the same outcome as a 5xx
            // response.
            try
            {
                // Lisans doğrulama endpoint'i için customerId parametresi eklendi
                var endpoint = $"License/ValidateLicense?licenseKey={Uri.EscapeDataString(licenseKey)}&machineSerialNumber={Uri.EscapeDataString(machineSerialNumber)}&customerId={customerId}";
                // The key and serial go through Uri.EscapeDataString so characters such as & or =
                // cannot split the query, while customerId is an int and is inserted as is.
                var response = await _webApiClient.GetAsync(endpoint);

                // Sunucu hatası (500), servis mevcut değil (503/504) veya zaman aşımı (408)
                if (response.StatusCode >= HttpStatusCode.InternalServerError ||
                    response.StatusCode == HttpStatusCode.ServiceUnavailable ||
                    response.StatusCode == HttpStatusCode.GatewayTimeout ||
                    response.StatusCode == HttpStatusCode.RequestTimeout)
                {
                    // Reached for any status of 500 or above and for 408 Request Timeout. IsValid
                    // null tells callers the license state is unknown, not that the key was
                    // rejected.
                    return new LicenseValidationResult
                    {
                        IsValid = null,  // null = sunucuya ulaşılamadı
                        IsSuccess = false,
                        Message = "Lütfen daha sonra tekrar deneyin."
                    };
                }

                // Only a 2xx whose body deserializes to a non-null LicenseAppDto counts as valid.
                // A 2xx with an empty body or the JSON literal null falls through to the rejected
                // path below.
                if (response.IsSuccessStatusCode)
                {
                    var jsonResponse = await response.Content.ReadAsStringAsync();

                    var result = JsonConvert.DeserializeObject<LicenseAppDto>(jsonResponse);

                    if (result != null)
                    {
                        return new LicenseValidationResult
                        {
                            IsValid = true,
                            IsSuccess = true,
                            LicenseData = result,
                        };
                    }
                }

                // Lisans geçersiz mesajı - sunucuya ulaşıldı
                var errorContent = await response.Content.ReadAsStringAsync();
                // This default is kept unless the body is a JSON object with a non-empty "message"
                // key. For example, a 404 with {"message":"Expired"} yields "Expired".
                string message = "Lisans geçersiz.";
                try
                {
                    // This parse uses System.Text.Json, so values arrive as JsonElement, whose
                    // ToString returns the text of a string value. A non-JSON body such as plain
                    // text throws and is swallowed by the empty catch.
                    var errorObj = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(errorContent);
                    if (errorObj != null && errorObj.ContainsKey("message") && !string.IsNullOrEmpty(errorObj["message"]?.ToString()))
                        message = errorObj["message"].ToString();
                }
                catch
                {
                    // Parse hatası olursa default mesajı kullan
                }

                // The server answered but did not accept the key, so IsValid is false rather than
                // null.
                return new LicenseValidationResult
                {
                    IsValid = false,
                    IsSuccess = false,
                    Message = message
                };
            }
            catch (Exception)
            {
                // Bağlantı hatası (HttpRequestException, timeout vb.) - sunucuya ulaşılamadı
                return new LicenseValidationResult
                {
                    IsValid = null,  // null = sunucuya ulaşılamadı
                    IsSuccess = false,
                    Message = "Sunucuya ulaşılamadı. Lütfen internet bağlantınızı kontrol edin."
                };
            }
        }

        public async Task<LicenseAdminDto> Add(LicenseAdminDto license)
        {
            var result = _webApiClient.PostAsync("License/SetLicense",license);
            return null;
        }

        /// <summary>
        /// A null token is sent as empty. On 2xx the body is deserialized as the stored license,
        /// and otherwise the raw body text becomes the error message.
        /// </summary>
        public async Task<IDataResult<LicenseAdminDto>> SetLicense(LicenseAdminDto license, string token)
        {
            var result = await _webApiClient.PostAsync("License/SetLicense?token=" + Uri.EscapeDataString(token ?? string.Empty), license);
            if (result.IsSuccessStatusCode)
            {
                var successContent = await result.Content.ReadAsStringAsync();
                var responseLicense = JsonConvert.DeserializeObject<LicenseAdminDto>(successContent);
                return new SuccessDataResult<LicenseAdminDto>(responseLicense);
            }
            var errorContent = await result.Content.ReadAsStringAsync();
            return new ErrorDataResult<LicenseAdminDto>(errorContent);
        }

        /// <summary>
        /// Lists licenses for one customer's branch. Any non-2xx response gives an ErrorDataResult
        /// with no message, and the body is not read.
        /// </summary>
        public async Task<IDataResult<List<LicenseAdminDto>>> GetLicenseToBranch(string token, int customerId, int branchId)
        {
            var result = await _webApiClient.GetAsync($"License/GetBranchLicenses?token={Uri.EscapeDataString(token ?? string.Empty)}&customerId={customerId}&branchId={branchId}");
            if (result.IsSuccessStatusCode)
            {
                var content = await result.Content.ReadAsStringAsync();
                var licenses = JsonConvert.DeserializeObject<List<LicenseAdminDto>>(content);
                return new SuccessDataResult<List<LicenseAdminDto>>(licenses);
            }
            return new ErrorDataResult<List<LicenseAdminDto>>();
        }

        /// <summary>
        /// Deletes by id with HTTP DELETE. Success carries no data, and failure carries the
        /// response body text as its message.
        /// </summary>
        public async Task<IResult> DeleteLicense(string token, int licenseId)
        {
            var result = await _webApiClient.DeleteAsync($"License/DeleteLicense?token={Uri.EscapeDataString(token ?? string.Empty)}&licenseId={licenseId}");
            if (result.IsSuccessStatusCode)
            {
                return new SuccessResult();
            }
            var errorContent = await result.Content.ReadAsStringAsync();
            return new ErrorResult(errorContent);
        }
    }
}
