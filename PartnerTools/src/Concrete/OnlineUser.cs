/*
 * Lazily created single holder for the login token that UserManager stores after a successful
 * login.
 */
namespace PartnerTools.Concrete
{
    public class OnlineUser
    {
        private static OnlineUser _instance;
        public static OnlineUser Instance => _instance ?? (_instance = new OnlineUser());
        private OnlineUser() { }

        public string Token { get; set; }
    }
}
