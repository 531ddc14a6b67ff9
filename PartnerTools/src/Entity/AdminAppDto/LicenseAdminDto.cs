/*
 * Declares an admin-side license data type with no members.
 */
namespace PartnerTools.Entity.AdminAppDto
{
    public class LicenseAdminDto
    {
    }
}
