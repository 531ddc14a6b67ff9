/*
 * A group name of at most 70 characters with an identity key.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class cariGrup
    {
        public int id { get; set; }
        [StringLength(70)]
        public string grupAdi { get; set; }
    }
}
