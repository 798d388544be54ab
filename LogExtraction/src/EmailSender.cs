/*
 * Builds and sends one plain-text UTF-8 email over SMTP, optionally with file attachments. The
 * constructor splits the sender address into local part and domain, picks an SMTP host, port and
 * SSL setting from the domain, and creates the client. AddAttachment then queues files onto a
 * single message held in a field, and SendEmail fills in recipients, sender and body and sends it.
 * Attachments must be added before SendEmail is called, because it disposes the message once the
 * message has been sent or rejected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

using ValnoLiaLog.Log;

namespace LogExtraction
{
    public class EmailSender
    {
        /// <summary>
        /// Built with the host and port chosen by SetupMailSettings; credentials and SSL are only
        /// applied just before sending.
        /// </summary>
        private SmtpClient m_mailClient;
        /// <summary>
        /// The single message that attachments pile up on; SendEmail disposes it along with those
        /// attachments.
        /// </summary>
        private MailMessage msg = new MailMessage();

        private string m_MailHost;
        private bool m_EnableSsl;

        private string m_MailFromName;
        private string m_MailFromDomain;
        private int m_MailFromPort;
        private string m_MailFromPassword;

        private List<String> m_mailToList;

        private string m_MailSubject;
        private string m_MailBody;
        private string m_SenderName;

        public EmailSender(string sMailFromAddr, string sMailFromPassword, string sMailToAddr, string sMailSubject, string sMailBody = "", string sCustomerName = "")
        {
            // Settings must be resolved first, because the client below is built from the host and
            // port they set.
            SetupMail(sMailFromAddr, sMailFromPassword, sMailToAddr, sMailSubject, sMailBody, sCustomerName);
            m_mailClient = new SmtpClient(m_MailHost, m_MailFromPort);
        }

        private void SetupMail(string sMailFromAddr, string sMailFromPassword, string sMailToString, string sMailSubject, string sMailBody, string sCustomerName = "")
        {
            SetupMailSettings(sMailFromAddr);

            this.m_MailFromPassword = sMailFromPassword;
            m_mailToList = new List<String>(sMailToString.Split(new char[] { ';', ',' }));
            this.m_MailSubject = sMailSubject;
            this.m_MailBody = sMailBody;
            m_SenderName = sCustomerName;
        }

        private void SetupMailSettings(string sMailFromAddr)
        {
            // An address rejected by the check leaves name, domain and host null, so SendEmail
            // later returns false.
            if (!RegExCheck.IsValidEmail(sMailFromAddr))
            {
                return;
            }

            m_MailFromName = sMailFromAddr.Substring(0, sMailFromAddr.IndexOf('@'));
            m_MailFromDomain = sMailFromAddr.Substring(sMailFromAddr.IndexOf('@') + 1);

            // The first domain must match exactly, while the next two match anywhere inside the
            // domain, so longer domains containing that text also take those settings.
            if (m_MailFromDomain.ToLower().Equals("gmail.com"))
            {
                m_MailHost = "smtp.gmail.com";
                m_MailFromPort = 587;
                m_EnableSsl = true;
                return;
            }
            else if (m_MailFromDomain.ToLower().IndexOf("yahoo.com") >= 0)
            {
                m_MailHost = "smtp.mail.yahoo.com";
                m_MailFromPort = 587;
                m_EnableSsl = true;
                return;
            }
            else if (m_MailFromDomain.ToLower().IndexOf("hotmail.com") >= 0)
            {
                // SSL stays off for this domain, since the field keeps its default of false.
                m_MailHost = "smtp.live.com";
                m_MailFromPort = 587;
                return;
            }

            // Any other domain falls back to a host made by prefixing "mail.", e.g.
            // "mail.example.com", on port 25 without SSL.
            m_MailHost = string.Format("{0}.{1}", "mail", m_MailFromDomain);
            m_MailFromPort = 25;
            return;
        }

        /// <summary>
        /// Returns false without adding anything when the path does not exist.
        /// </summary>
        public Boolean AddAttachment(String sAttachmentPath)
        {
            if (!File.Exists(sAttachmentPath))
            {
                return false;
            }

            msg.Attachments.Add(new Attachment(sAttachmentPath));
            return true;
        }

        public Boolean SendEmail()
        {
            // Refuses to send when the sender could not be parsed or no host was chosen, disposing
            // the message and its attachments first.
            if (String.IsNullOrEmpty(m_MailFromName) || String.IsNullOrEmpty(m_MailFromDomain) || String.IsNullOrEmpty(m_MailHost) || m_mailToList.Count == 0)
            {
                msg.Dispose();
                return false;
            }

            if (m_mailToList.Count > 0)
            {
                try
                {
                    // All recipients are joined into one comma-separated string; a malformed entry
                    // makes Add throw, which is logged and rethrown after disposing the message.
                    msg.To.Add(String.Join(",", m_mailToList.ToArray()));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(String.Format("Add addressee failed - {0}\n{1}", ex.Message, ex.StackTrace));
                    msg.Dispose();
                    throw ex;
                }
            }
            else
            {
                System.Console.WriteLine("No addressee, stop sending mail.");
                return false;
            }

            // The display name is "LogExtractionTool - " plus the customer name, or "Service" when
            // none was given.
            msg.From = new MailAddress(m_MailFromName + "@" + m_MailFromDomain, "LogExtractionTool - " + (String.IsNullOrEmpty(m_SenderName) ? "Service" : m_SenderName),
                System.Text.Encoding.UTF8);
            msg.Subject = this.m_MailSubject;
            msg.SubjectEncoding = System.Text.Encoding.UTF8;
            msg.Body = this.m_MailBody;
            msg.IsBodyHtml = false;
            msg.BodyEncoding = System.Text.Encoding.UTF8;
            msg.Priority = MailPriority.Normal;
            // Logs in with only the local part of the sender address, not the full address.
            m_mailClient.Credentials = new System.Net.NetworkCredential(m_MailFromName, this.m_MailFromPassword);
            m_mailClient.EnableSsl = this.m_EnableSsl;

            try
            {
                m_mailClient.Send(msg);
            }
            catch(Exception ex)
            {
                System.Console.WriteLine(String.Format("Send mail error - {0}\n{1}", ex.Message, ex.StackTrace));
                throw ex;
            }
            finally
            {
                // The message is disposed whether or not Send succeeded, and send errors still
                // reach the caller after being logged.
                msg.Dispose();
            }

            return true;
        }
    }
}
