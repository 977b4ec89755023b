namespace LORVETRO
{
    /// <summary>
    /// Adds no members, so deriving from it behaves exactly like deriving from Page.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
    }
}
