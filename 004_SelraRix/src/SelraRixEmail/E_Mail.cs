using System;
using System.Net;
using System.Net.Mail;

namespace SelraRixEmail
{
    /// <summary>
    /// A mail sent through an SMTP server with a login (the crash report).
    /// </summary>
    public class E_Mail
    {
        private readonly MailMessage m_message;
        private readonly SmtpClient m_client;

        public E_Mail(string from, string to, string smtpHost, string user, string password,
            string subject, string body, bool isBodyHtml, bool enableSsl, int port)
        {
            m_message = new MailMessage(from, to, subject, body);
            m_message.IsBodyHtml = isBodyHtml;
            m_client = new SmtpClient(smtpHost, port);
            m_client.EnableSsl = enableSsl;
            m_client.Credentials = new NetworkCredential(user, password);
        }

        /// <summary>
        /// True when the server took the mail.
        /// </summary>
        public bool Send()
        {
            try
            {
                m_client.Send(m_message);
                return true;
            }
            catch (Exception e)
            {
                LogUtility.Logger.Error("发送邮件失败: " + e.Message);
                return false;
            }
        }
    }
}
