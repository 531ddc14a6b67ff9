/*
 * Contract for reading customer status tags asynchronously and adding a tag synchronously, both
 * wrapped in data results.
 */
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Utilities.Result;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PartnerTools.Abstract
{
    public interface IStatusTagService
    {
        Task<IDataResult<List<CustomerStatusTagAdminDto>>> GetStatusTags();
        IDataResult<CustomerStatusTagAdminDto> Add(CustomerStatusTagAdminDto status);
    }
}
