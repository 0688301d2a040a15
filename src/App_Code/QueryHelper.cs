using System;
using System.Web;

namespace IxmeVia.Web
{
    public static class QueryHelper
    {
        public static string QueryString(string name)
        {
            return HttpContext.Current.Request.QueryString[name];
        }

        // The value as an int, or 0 when it is missing or not a number.
        public static int QueryInt32(string name)
        {
            int value;
            Int32.TryParse(QueryString(name), out value);
            return value;
        }
    }
}
