/*
 * Calls the partner web API's customer endpoints and turns each HTTP reply into a result object.
 * AddCustomer posts the customer as JSON, and LoginCustomer sends the email and password in the
 * query. Both hand the reply to CustomerResult, and any exception from those calls becomes an
 * error result with a fixed connection message. GetCustomersAdmin reads one page of customers and
 * has no catch, so its exceptions reach the caller. Every error text comes from ErrorMessage,
 * which prefers the body's message field.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Entity.SaleAppDto;
using PartnerTools.Server;
using PartnerTools.Utilities.Result;
using SyviRo.Abstract;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace PartnerTools.Concrete
{
    public class CustomerManager : ICustomerService
    {
        private readonly WebApiClient _webApiClient;

        public CustomerManager()
        {
            _webApiClient = new WebApiClient();
        }

        public async Task<IDataResult<CustomerAppDto>> AddCustomer(CustomerAppDto customer)
        {
            try
            {
                var response = await _webApiClient.PostAsync("Customer/AddCustomer", customer);
                return await CustomerResult(response);
            }
            catch (Exception)
            {
                return new ErrorDataResult<CustomerAppDto>("Sunucuya ulaşılamadı. Lütfen internet bağlantınızı kontrol edin.");
            }
        }

        public async Task<IDataResult<CustomerAppDto>> LoginCustomer(string email, string password)
        {
            try
            {
                // A null email or password is sent as an empty query value rather than being left
                // out.
                var response = await _webApiClient.GetAsync("Customer/LoginCustomer?email=" + Uri.EscapeDataString(email ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty));
                return await CustomerResult(response);
            }
            catch (Exception)
            {
                return new ErrorDataResult<CustomerAppDto>("Sunucuya ulaşılamadı. Lütfen internet bağlantınızı kontrol edin.");
            }
        }

        public async Task<PaginatedResult<List<CustomerAdminDto>>> GetCustomersAdmin(string token, string customerName, string email, int sellerId, int statusId, int pageNumber, int pagesize)
        {
            var response = await _webApiClient.GetAsync($"Customer/GetCustomersAdmin?token={Uri.EscapeDataString(token ?? string.Empty)}&customerName={Uri.EscapeDataString(customerName ?? string.Empty)}&email={Uri.EscapeDataString(email ?? string.Empty)}&sellerId={sellerId}&statusId={statusId}&pageNumber={pageNumber}&pageSize={pagesize}");
            var json = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                // The JSON constructor of PaginatedResult sets success to true, so any
                // success-status body yields a successful page whatever fields it holds.
                return JsonConvert.DeserializeObject<PaginatedResult<List<CustomerAdminDto>>>(json);
            }
            return new PaginatedResult<List<CustomerAdminDto>>(ErrorMessage(json));
        }

        private static async Task<IDataResult<CustomerAppDto>> CustomerResult(HttpResponseMessage response)
        {
            var json = await response.Content.ReadAsStringAsync();
            if (response.IsSuccessStatusCode)
            {
                // A success status whose body deserializes to null, such as the literal null,
                // falls through to the error result, and that result's message is the body text.
                var customer = JsonConvert.DeserializeObject<CustomerAppDto>(json);
                if (customer != null)
                {
                    return new SuccessDataResult<CustomerAppDto>(customer);
                }
            }
            return new ErrorDataResult<CustomerAppDto>(ErrorMessage(json));
        }

        // Gövdede "message" varsa o, yoksa gövdenin kendisi döner.
        private static string ErrorMessage(string body)
        {
            try
            {
                // JObject.Parse throws on a body that is not a JSON object, such as plain text, an
                // array or an empty body, and the catch then returns the raw body. The key match
                // ignores case, so Message or MESSAGE also count, and an empty message falls back
                // to the body.
                var message = JObject.Parse(body).GetValue("message", StringComparison.OrdinalIgnoreCase)?.ToString();
                if (!string.IsNullOrEmpty(message))
                {
                    return message;
                }
            }
            catch (Exception)
            {
            }
            return body;
        }
    }
}
