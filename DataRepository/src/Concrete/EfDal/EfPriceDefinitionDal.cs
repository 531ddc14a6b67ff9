/*
 * Keeps the price list definitions. It saves one by key, lists all of them, or deletes one by key,
 * and each call uses its own short-lived SdContext.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.DbModels;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Collections.ObjectModel;

namespace DataRepository.Concrete.EfDal
{
    public class EfPriceDefinitionDal
    {       

        public PriceDefinition AddOrUpdate(PriceDefinition priceDefinition)
        {
            using (var c = new SdContext())
            {
                // Find looks up by primary key, first in the context and then in the database. A
                // key that is not found means the argument is inserted; otherwise only Name is
                // copied onto the stored row, so other changed fields of the argument are not
                // saved.
                PriceDefinition entity = c.PriceDefinitions.Find(priceDefinition.Id);
                if (entity == null)
                {
                    c.PriceDefinitions.Add(priceDefinition);
                }
                else
                {
                    entity.Name = priceDefinition.Name;
                }
                c.SaveChanges();
                // The argument is returned in both cases, not the tracked entity.
                return priceDefinition;
            }
        }

        public ObservableCollection<PriceDefinition> GetAll()
        {
            using (var c = new SdContext())
            {
                return new ObservableCollection<PriceDefinition>(c.PriceDefinitions.ToList());
            }
        }

        public bool Delete(PriceDefinition pricedefinition)
        {
            using (var c = new SdContext())
            {
                // Only the argument's Id is used, and the method returns false when no row has
                // that Id.
                PriceDefinition entity = c.PriceDefinitions.Find(pricedefinition.Id);
                if (entity != null)
                {
                    c.PriceDefinitions.Remove(entity);
                    c.SaveChanges();
                    return true;
                }
                return false;

            }
        }


    }
}
