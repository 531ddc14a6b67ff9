/*
 * Returns true whenever EfWorkingPeriodDal.GetWorkingPeriod gives a non-null result and false when
 * it gives null.
 */
using DataRepository.Concrete.EfDal;

namespace Business.Concrete.DataAccess
{
    public class WorkinPeriodService
    {
        EfWorkingPeriodDal _workingPeriodDal;

        public WorkinPeriodService()
        {
            _workingPeriodDal = new EfWorkingPeriodDal();
        }
        public bool WorkingPerionOpenControl()
        {
            var workingPeriodDto = _workingPeriodDal.GetWorkingPeriod();
            if (workingPeriodDto == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
