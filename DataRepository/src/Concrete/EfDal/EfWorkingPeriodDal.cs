/*
 * Returns the open work shift, meaning the one vardiya row whose kontrol is false, or null when
 * there is none.
 */
using DataRepository.Concrete.Context;
using Entity.Concrete.OldTableModels;
using System.Linq;

namespace DataRepository.Concrete.EfDal
{
    public class EfWorkingPeriodDal
    {
        public vardiya GetWorkingPeriod()
        {
            using (var c = new SdContext())
            {
                // SingleOrDefault throws if more than one shift is open.
                return c.vardiya.Where((x) => x.kontrol == false).SingleOrDefault();
            }
        }
    }
}
