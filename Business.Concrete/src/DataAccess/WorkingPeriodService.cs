/*
 * Returns true whenever EfWorkingPeriodDal.GetWorkingPeriod gives a non-null result and false when
 * it gives null.
 */
using DataRepository.Concrete.EfDal;

namespace Business.Concrete.DataAccess
{
    public class WorkingPeriodService
    {
        EfWorkingPeriodDal _workingPeriodDal;

        public WorkingPeriodService()
        {
            _workingPeriodDal = new EfWorkingPeriodDal();
        }
        public bool WorkingPeriodOpenControl()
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
