using CommonHandlers.EmailSender;

namespace Solrovan.Sys
{
    public static partial class SolrovanEnvironment
    {
        /// <summary>
        /// The program's one mail queue. Its SMTP server is set by the module that keeps the mail settings.
        /// </summary>
        public static SmtpEmailSender EmailSenderImpl { get; } = new SmtpEmailSender("noreply@mailer.example");
    }
}
