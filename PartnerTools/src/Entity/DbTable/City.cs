/*
 * City record from the partner API; the manager's placeholder entry uses Id 0.
 */
namespace PartnerTools.Entity.DbTable
{
    public class City
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
