/*
 * Copies an Okc entity into a new OkcDto and back, field by field, with OkcProtokolTypeId becoming
 * ProtokolTypeId. Both directions build a fresh object, and a null argument throws on its first
 * member read.
 */
using Entity.Concrete.DbModels;
using Entity.Concrete.Dtos;

namespace Business.Concrete.Mappings
{
    public static class OkcMapper
    {
        public static OkcDto ToDto(Okc okc)
        {
            return new OkcDto
            {
                Id = okc.Id,
                Name = okc.Name,
                DeviceNo = okc.DeviceNo,
                ProtokolTypeId = okc.OkcProtokolTypeId
            };
        }

        public static Okc ToEntity(OkcDto okcDto)
        {
            return new Okc
            {
                Id = okcDto.Id,
                Name = okcDto.Name,
                DeviceNo = okcDto.DeviceNo,
                OkcProtokolTypeId = okcDto.ProtokolTypeId
            };
        }
    }
}
