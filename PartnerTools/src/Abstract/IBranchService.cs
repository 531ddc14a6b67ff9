/*
 * Contract for creating, changing and removing branches, where each call passes a token string and
 * awaits a result object.
 */
using PartnerTools.Entity.AdminAppDto;
using PartnerTools.Utilities.Result;
using System.Threading.Tasks;

namespace PartnerTools.Abstract
{
    public interface IBranchService
    {
        Task<IDataResult<BranchAdminDto>> AddBranch(string token, BranchAdminDto branch);
        Task<IResult> UpdateBranch(string token, BranchAdminDto branch);
        Task<IResult> DeleteBranch(string token,int id);
    }
}
