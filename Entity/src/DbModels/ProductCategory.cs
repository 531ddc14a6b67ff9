namespace Entity.Concrete.DbModels
{
    /// <summary>
    /// A stokGrup row read through SqlQuery (not an entity set).
    /// </summary>
    public class ProductCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int OkcTaxSectionId { get; set; }
    }
}
