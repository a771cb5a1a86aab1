// Stand-in for the maker's CommonHandlers library (CommonHandlers.EmailSender): a mail queue that
// one background thread sends through an SMTP server.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;

namespace CommonHandlers.EmailSender
{
    public class SmtpEmailSender
    {
        private readonly BlockingCollection<MailMessage> Mails = new BlockingCollection<MailMessage>();
        private Thread Sender;

        public SmtpEmailSender(string from)
        {
            From = from;
        }

        public string From { get; }
        public string Host { get; set; }
        public int Port { get; set; }
        public bool EnableSsl { get; set; }

        /// <summary>
        /// Returns at once; the mail goes out in the order queued. A mail that can't be made (a bad
        /// address) or sent is logged and dropped.
        /// </summary>
        public void Queue(string to, string subject, string body, IEnumerable<Attachment> attachments)
        {
            MailMessage mail;
            try
            {
                mail = new MailMessage(From, to, subject, body);
            }
            catch (Exception ex)
            {
                Drop(subject, to, ex);
                return;
            }
            if (attachments != null)
                foreach (Attachment attachment in attachments)
                    mail.Attachments.Add(attachment);
            lock (Mails)
                if (Sender == null)
                {
                    Sender = new Thread(Send) { Name = "EmailSenderThread", IsBackground = true };
                    Sender.Start();
                }
            Mails.Add(mail);
        }

        private void Send()
        {
            foreach (MailMessage mail in Mails.GetConsumingEnumerable())
                try
                {
                    using (SmtpClient smtp = new SmtpClient(Host, Port) { EnableSsl = EnableSsl })
                        smtp.Send(mail);
                }
                catch (Exception ex)
                {
                    Drop(mail.Subject, mail.To, ex);
                }
                finally
                {
                    mail.Dispose();
                }
        }

        private static void Drop(string subject, object to, Exception ex)
        {
            Console.Error.WriteLine("EmailSender: can't send \"{0}\" to {1}: {2}", subject, to, ex.Message);
        }
    }
}
