/*
 * A row with a required name of at most three characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class bilgisayar
    {
        public int id { get; set; }
        [Required, StringLength(3)]
        public string bilgisayarAdi { get; set; }
    }
}
