/*
 * Stock movement rows. The ortalamaMaliyet procedure sums stokGiris minus stokCikis per barkod and
 * skips the rows whose faturano equals that of the invoice being priced.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Concrete.OldTableModels
{
    public class stokHaraket
    {
        public int id { get; set; }
        [StringLength(25)]
        public string barkod { get; set; }
        public double stokGiris { get; set; }
        public double stokCikis { get; set; }
        [StringLength(25)]
        public string faturano { get; set; }
        public bool? haraketTipi { get; set; }
    }
}
