/*
 * Lists the users loaded once at construction and checks a typed password against the selected
 * user's stored sifre value.
 */
using Business.Concrete.DataAccess;
using Core.Utilities.Result;
using Entity.Concrete.OldTableModels;
using System.Collections.ObjectModel;

namespace Business.Concrete.LoginOperations
{
    public class LoginPageViewModel
    {
        private UserService _userService;
        public kullanici SelectUser { get; set; }
        public ObservableCollection<kullanici> Users { get; set; }

        public LoginPageViewModel()
        {
            _userService = new UserService();
            Users = new ObservableCollection<kullanici>(_userService.GetUsers());
        }

        public IResult PasswordCheck(kullanici user, string password)
        {
            // SelectUser is set even when the password is wrong. The comparison is an exact,
            // case-sensitive string match, and a null user throws.
            SelectUser = user;
            if (user.sifre == password)
            {
                return new SuccessResult();
            }
            else
            {
                return new ErrorResult("Şifre Hatalı");
            }
        }
    }
}
