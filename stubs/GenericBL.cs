// Stand-in for the maker's outside library GenericBL, which can't be had: only the member the page calls.
namespace GenericBL
{
    public class CommonMethods
    {
        public static string FindValue(string[] strFields, string strTag)
        {
            foreach (string strField in strFields)
            {
                if (strField.StartsWith(strTag + "="))
                    return strField.Substring(strTag.Length + 1);
            }
            return string.Empty;
        }
    }
}
