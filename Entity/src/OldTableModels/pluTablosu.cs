/*
 * Pairs a pluNo with a stokId, both plain ints.
 */
namespace Entity.Concrete.OldTableModels
{
    public class pluTablosu
    {
        public int Id { get; set; }
        public int pluNo { get; set; }
        public int stokId { get; set; }
    }
}
