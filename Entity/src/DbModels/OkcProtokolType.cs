/*
 * A named protocol type that Okc rows point to through OkcProtokolTypeId.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    [Table("OkcProtokolTypes")]
    public class OkcProtokolType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
