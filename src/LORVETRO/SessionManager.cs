using System.Web;

namespace LORVETRO
{
    public class SessionManager
    {
        public static User GetLoggedinUser
        {
            // Returns null when no user has been stored in this session.
            get { return (User)HttpContext.Current.Session["LoggedinUser"]; }
            set { HttpContext.Current.Session["LoggedinUser"] = value; }
        }
    }
}
