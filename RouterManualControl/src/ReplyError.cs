/*
 * Holds an error message given at construction and exposes it read-only through Text.
 */
using MatrixTypes;

namespace RouterManualControl
{
    public class ReplyError : IReplyError
    {
        string errorText = string.Empty;
        public ReplyError(string errText)
        {
            errorText = errText;
        }

        public string Text
        {
            get { return errorText; }
        }

    }
}
