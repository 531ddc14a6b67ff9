/*
 * Manages product groups in the stokGrup table, mostly with raw SQL. A group's name is also stored
 * as plain text in the stokGrup column of each stok row. Reads alias the table's columns to
 * ProductCategory property names, and renaming a group rewrites the name in both tables.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.DbModels;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace DataRepository.Concrete.EfDal
{
    public class EfProductCategoryDal
    {
        public IEnumerable<ProductCategory> GetAll()
        {
            using (var c = new SdContext())
            {
                // SqlQuery maps result columns to properties by name, which is why id and grupAdi
                // are aliased to Id and Name.
                return c.Database.SqlQuery<ProductCategory>("Select id as Id, grupAdi as Name, OkcTaxSectionId From stokGrup").ToList();
            }
        }

        public void Add(ProductCategory category)
        {
            using (var c = new SdContext())
            {
                // The tax section id is given an explicit Int parameter type instead of one
                // inferred from its value.
                var okcTaxSectionId = new SqlParameter("@okcTaxSectionId", System.Data.SqlDbType.Int);
                okcTaxSectionId.Value = category.OkcTaxSectionId;
                c.Database.ExecuteSqlCommand("Insert Into stokGrup(grupAdi, OkcTaxSectionId)" +
                   "values(@name, @okcTaxSectionId)", new SqlParameter("@name", category.Name),
                   okcTaxSectionId);
            }
        }

        public void Update(ProductCategory category)
        {
            using (var c = new SdContext())
            {
                // The old name must be read before stokGrup changes, because stok rows are matched
                // to this group by name, not by id.
                string name = c.Database.SqlQuery<string>("Select grupAdi From stokGrup Where id = @id", new SqlParameter("@id", category.Id)).FirstOrDefault();
                // Example: renaming group 7 from Drinks to Beverages first sets stokGrup to
                // Beverages on every stok row whose stokGrup was Drinks, and then renames the
                // group row itself.
                c.Database.ExecuteSqlCommand("Update stok Set stokGrup = @categoryName Where stokGrup = @name",
                new SqlParameter("@categoryName", category.Name), new SqlParameter("@name", name));

                c.Database.ExecuteSqlCommand("Update stokGrup set grupAdi = @name, OkcTaxSectionId = @okcTaxSectionId Where id = @id",
                                            new SqlParameter("@name", category.Name),
                                            new SqlParameter("@okcTaxSectionId", category.OkcTaxSectionId),
                                            new SqlParameter("@id", category.Id));
            }
        }

        public void Delete(int Id)
        {
            using (var c = new SdContext())
            {
                // Deletion goes through the stokGrup entity set rather than SQL. A missing id does
                // nothing, and stok rows that hold the group's name are left unchanged.
                var cat = c.stokGrup.FirstOrDefault(x => x.id == Id);
                if (cat != null)
                {
                    c.stokGrup.Remove(cat);
                    c.SaveChanges();
                }
            }
        }
    }

}
