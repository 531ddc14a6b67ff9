/*
 * Declares an admin customer status tag type with no members.
 */
namespace PartnerTools.Entity.AdminAppDto
{
    public class CustomerStatusTagAdminDto
    {
    }
}
