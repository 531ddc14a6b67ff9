/*
 * Flattens an Okc: ProtokolTypeId stands in for OkcProtokolTypeId, and there is no navigation
 * property.
 */
namespace Entity.Concrete.Dtos
{
    public class OkcDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DeviceNo { get; set; }
        public int ProtokolTypeId { get; set; }
    }
}
