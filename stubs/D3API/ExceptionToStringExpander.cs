// Stand-in for the maker's D3API.Common.Helpers.ExceptionToStringExpander: an exception with all
// its inner exceptions as one text for the log.
using System;
using System.Text;

namespace D3API.Common.Helpers
{
    public static class ExceptionToStringExpander
    {
        public static string GetExpandedException(Exception exception)
        {
            StringBuilder text = new StringBuilder();
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                if (text.Length > 0)
                    text.Append(" ---> ");
                text.AppendFormat("{0}: {1}", current.GetType().FullName, current.Message);
            }
            if (exception != null)
                text.AppendLine().Append(exception.StackTrace);
            return text.ToString();
        }
    }
}
