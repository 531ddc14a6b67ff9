/*
 * Admin seller record that holds only an identifier and a name.
 */
namespace PartnerTools.Entity.AdminAppDto
{
    public class SellerAdminDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
