using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace JalriVia {
    /// <summary>
    /// Subject and body of the e-mail that carries a report. The file holds the subject on its
    /// first line and the body on the lines after it.
    /// </summary>
    public abstract class CustomEmail {
        protected string DEFAULT_SUBJECT = string.Empty;
        protected string DEFAULT_BODY = string.Empty;

        private string subject;
        private string body;

        public string Subject {
            get { return subject ?? DEFAULT_SUBJECT; }
            set { subject = value; }
        }

        public string Body {
            get { return body ?? DEFAULT_BODY; }
            set { body = value; }
        }

        public abstract bool Load();

        public abstract bool Save();

        /// <summary>
        /// A missing or unreadable file leaves the defaults in place and returns false.
        /// </summary>
        public bool Load(string filename) {
            try {
                StreamReader sr = new StreamReader(filename, Encoding.UTF8);
                string s = sr.ReadLine();
                string b = sr.ReadToEnd();
                sr.Close();
                subject = s ?? string.Empty;
                body = b.EndsWith(Environment.NewLine) ? b.Substring(0, b.Length - Environment.NewLine.Length) : b;
                return true;
            }
            catch {
                return false;
            }
        }

        public bool Save(string filename) {
            try {
                Directory.CreateDirectory(Path.GetDirectoryName(filename));
                StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);
                sw.WriteLine(Subject);
                sw.WriteLine(Body);
                sw.Close();
                return true;
            }
            catch {
                return false;
            }
        }

        public static string ReplaceCaseInsensitive(string text, string find, string replace) {
            return Regex.Replace(text, Regex.Escape(find), replace.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Sends through the given SMTP server; a failure comes back as an HttpException holding
        /// the cause.
        /// </summary>
        public static void SendEmail(string to, string from, string subject, string body, string server, string user, string pass, string[] attachments, bool ssl) {
            try {
                using (MailMessage msg = new MailMessage(from, to, subject, body)) {
                    foreach (string a in attachments)
                        msg.Attachments.Add(new Attachment(a));
                    SmtpClient client = new SmtpClient(server);
                    client.EnableSsl = ssl;
                    if (!string.IsNullOrEmpty(user))
                        client.Credentials = new NetworkCredential(user, pass);
                    client.Send(msg);
                }
            }
            catch (Exception e) {
                throw new HttpException("Unable to send the e-mail: " + e.Message, e);
            }
        }
    }
}
