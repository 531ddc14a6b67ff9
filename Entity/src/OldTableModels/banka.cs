/*
 * A bank row with a name of up to 128 characters, a pos flag, a decimal balance and an integer
 * okcBankId.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class banka
    {
        public int id { get; set; }
        [StringLength(128)]
        public string bankaAdi { get; set; }
        public bool pos { get; set; }
        public decimal bakiye { get; set; }
        public int okcBankId { get; set; }
    }
}
