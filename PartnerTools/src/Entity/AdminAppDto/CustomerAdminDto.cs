/*
 * Admin customer type that GetCustomersAdmin pages deserialize into; it declares no properties.
 */
namespace PartnerTools.Entity.AdminAppDto
{
    public class CustomerAdminDto
    {
    }
}
