/*
 * Loads customer status tags from StatusTag/GetStatus through its own WebApiClient. The list is
 * wrapped in a success result on 2xx and in an empty error result otherwise.
 */
using Newtonsoft.Json;
using PartnerTools.Abstract;
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Server;
using PartnerTools.Utilities.Result;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PartnerTools.Concrete
{
    public class StatusTagManager : IStatusTagService
    {
        private readonly WebApiClient _webApiClient;

        public StatusTagManager()
        {
            _webApiClient = new WebApiClient();
        }

        public IDataResult<CustomerStatusTagAdminDto> Add(CustomerStatusTagAdminDto status)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// There is no try/catch here, unlike the license and seller calls, so any exception from
        /// the client reaches the caller, and a JSON null body yields a success whose Data is null.
        /// </summary>
        public async Task<IDataResult<List<CustomerStatusTagAdminDto>>> GetStatusTags()
        {
            var response = await _webApiClient.GetAsync("StatusTag/GetStatus");

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();
                var statusTag = JsonConvert.DeserializeObject<List<CustomerStatusTagAdminDto>>(json);
                return new SuccessDataResult<List<CustomerStatusTagAdminDto>>(statusTag);
            }

            return new ErrorDataResult<List<CustomerStatusTagAdminDto>>();
        }
    }
}
