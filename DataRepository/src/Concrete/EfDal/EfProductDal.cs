/*
 * Reads products from the stok table: all of them, those matching a filter, or a single one by
 * barcode.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.OldTableModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataRepository.Concrete.EfDal
{
    public class EfProductDal
    {
        public IEnumerable<stok> GetAll(System.Linq.Expressions.Expression<Func<stok, bool>> filter = null)
        {
            using (SdContext c = new SdContext())
            {
                // With no filter, every stok row is loaded into memory; a filter expression is
                // translated to SQL.
                if (filter == null)
                {
                    return c.stok.ToList();
                }
                else
                {
                    return c.stok.Where(filter).ToList();
                }
            }
        }

        public stok GetByBarcode(string barcode)
        {
            using (SdContext c = new SdContext())
            {
                // Returns the first product with this exact barcode, or null if no product has it.
                return c.stok.FirstOrDefault(x => x.barkod == barcode);
            }
        }
    }

}
