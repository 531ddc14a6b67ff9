/*
 * Lists all print layouts and saves edits to one, each call in its own SdContext.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete;
using System.Collections.Generic;
using System.Data.Entity;

namespace DataRepository.Concrete.EfDal
{
    public class EfPrintDesignDal
    {
        public List<PrintDesing> GetAll()
        {
            using (var c = new SdContext())
            {
                // Copying the set into a List runs the query while the context is still open.
                return new List<PrintDesing>(c.PrintDesing);
            }
        }

        public void Update(PrintDesing printDesing)
        {
            using (var c = new SdContext())
            {
                // The layout is attached and marked Modified, so every column of its row is
                // overwritten with the given values.
                c.PrintDesing.Attach(printDesing);
                c.Entry(printDesing).State = EntityState.Modified;
                c.SaveChanges();
            }
        }

    }
}
