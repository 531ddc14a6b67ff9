/*
 * A user row in which the ForeignKey attribute makes yetki_id the key behind the yetki navigation,
 * so each user points at exactly one yetkiler role.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entity.Concrete.OldTableModels
{
    public class kullanici
    {
        public int id { get; set; }
        [StringLength(150)]
        public string kullaniciAdi { get; set; }
        [StringLength(15)]
        public string sifre { get; set; }
        public int yetki_id { get; set; }
        [ForeignKey("yetki_id")]
        public virtual yetkiler yetki { get; set; }
    }
}
