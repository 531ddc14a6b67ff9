/*
 * District record; the manager adds an Id 0 placeholder before the server's rows.
 */
namespace PartnerTools.Entity.DbTable
{
    public class District
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
