/*
 * A row holding a menuAdi of at most 25 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class menu
    {
        public int id { get; set; }
        [StringLength(25)]
        public string menuAdi { get; set; }
    }
}
