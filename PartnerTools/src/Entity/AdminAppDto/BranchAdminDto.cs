/*
 * Declares an admin-side branch data type with no members.
 */
namespace PartnerTools.Entity.AdminAppDto
{
    public class BranchAdminDto
    {
    }
}
