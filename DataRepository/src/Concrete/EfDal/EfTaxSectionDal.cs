/*
 * Reads and writes fiscal register tax sections through the OkcTaxSections set. The write methods
 * take an entity built or read elsewhere and attach it to a new context by setting its state, so
 * the row does not have to be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entity.Concrete.DbModels;
using DataRepository.Concrete.Context;
using System.Linq.Expressions;
using System.Data.Entity;

namespace DataRepository.Concrete.EfDal
{
    public class EfTaxSectionDal
    {
        public IEnumerable<OkcTaxSection> GetAll()
        {
            using (SdContext c = new SdContext())
            {
                return c.OkcTaxSections.ToList();
            }
        }

        public OkcTaxSection Get(Expression<Func<OkcTaxSection, bool>> filter)
        {
            using (SdContext c = new SdContext())
            {               
                // Returns null when nothing matches and throws when more than one section matches.
                return c.OkcTaxSections.Where(filter).SingleOrDefault();                
            }
        }

        public void Update(OkcTaxSection okcTaxSection)
        {
            using (SdContext c = new SdContext())
            {
                // Setting the state attaches the detached entity, and all of its columns are then
                // written to the row with the same primary key.
                c.Entry(okcTaxSection).State = EntityState.Modified;
                c.SaveChanges();
            }
        }

        public void Add(OkcTaxSection okcTaxSection)
        {
            using (SdContext c = new SdContext())
            {
                c.Entry(okcTaxSection).State = EntityState.Added;
                c.SaveChanges();
            }
        }

        public void Delete(OkcTaxSection okcTaxSection)
        {
            using (SdContext c = new SdContext())
            {
                // Only the key is needed for the delete; if no row has that key, SaveChanges
                // throws a concurrency exception.
                c.Entry(okcTaxSection).State = EntityState.Deleted;
                c.SaveChanges();
            }
        }

    }
}
