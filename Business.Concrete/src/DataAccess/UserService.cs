/*
 * Creates its own EfUserDal and hands back whatever user list GetUsers returns, unchanged.
 */
using DataRepository.Concrete.EfDal;
using Entity.Concrete.OldTableModels;
using System.Collections.Generic;

namespace Business.Concrete.DataAccess
{
    public class UserService
    {
        EfUserDal _efUserDal;

        public UserService()
        {
            _efUserDal = new EfUserDal();
        }
        public List<kullanici> GetUsers()
        {
            return _efUserDal.GetUsers();
        }
    }
}
