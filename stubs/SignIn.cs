// Stand-in for the trading site's sign-in, which is not rebuilt: signin.axd signs in whoever asks,
// with a User built from the query string, each key a User or UserInfo member's own name.
using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using LORVETRO;

public class SignIn : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
        User objUser = new User();
        foreach (string strKey in context.Request.QueryString)
        {
            object objTarget = objUser;
            FieldInfo objField = typeof(User).GetField(strKey);
            if (objField == null)
            {
                objTarget = objUser.UserInfo;
                objField = typeof(UserInfo).GetField(strKey);
            }
            objField.SetValue(objTarget, Convert.ChangeType(context.Request.QueryString[strKey], objField.FieldType));
        }
        SessionManager.GetLoggedinUser = objUser;
        context.Response.Write("Signed in " + objUser.UserId);
    }
}
