using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.DbModels
{
    /// <summary>
    /// A fiscal cash register (ÖKC) and the protocol it speaks.
    /// </summary>
    [Table("Okcs")]
    public class Okc
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DeviceNo { get; set; }
        public int OkcProtokolTypeId { get; set; }
        public virtual OkcProtokolType OkcProtokolType { get; set; }
    }
}
