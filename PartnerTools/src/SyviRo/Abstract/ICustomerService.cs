/*
 * Contract that CustomerManager implements, covering adding a customer and the paged admin
 * listing. CustomerManager's LoginCustomer is not part of it.
 */
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Entity.SaleAppDto;
using PartnerTools.Utilities.Result;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyviRo.Abstract
{
    public interface ICustomerService
    {
        Task<IDataResult<CustomerAppDto>> AddCustomer(CustomerAppDto customer);
        Task<PaginatedResult<List<CustomerAdminDto>>> GetCustomersAdmin(string token, string customerName, string email, int sellerId, int statusId, int pageNumber, int pagesize);

    }
}
