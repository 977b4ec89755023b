// Stand-in for the maker's outside control library FTWebControl, which can't be had: a plain Label and Button.
namespace FTWebControl
{
    public class FTWebLabel : System.Web.UI.WebControls.Label
    {
    }

    public class FTWebButton : System.Web.UI.WebControls.Button
    {
    }
}
