/*
 * Keeps e-mail delivery settings and the main form's tab order, and stores them in a plain text
 * file of prefix=value lines. A new instance starts from LoadDefaults, so every string is empty
 * rather than null. LoadSettings then overwrites only the fields whose prefixes appear in the
 * file, and SaveSettings writes all six back. Both file methods report failure by returning false
 * instead of throwing.
 */
using System;
using System.Text;

using System.IO;

namespace Quavitix.InSite.Lib
{
    public class InSiteOptions
    {
        /// <summary>
        /// The prefixes are lowercase because LoadSettings compares them against the lowercased
        /// line; SaveSettings writes them exactly as they are.
        /// </summary>
        private const string EM_SERVER = "em_server=";
        private const string EM_SENDER = "em_sender=";
        private const string EM_USERNAME = "em_username=";
        private const string EM_PASSWORD = "em_password=";
        private const string EM_SSL = "em_ssl=";
        
        private string emailSender;
        private string emailServer;
        private string emailPassword;
        private string emailUsername;
        private bool emailSSL;
        private string mainFormTabOrder = "";
        /// <summary>
        /// Used exactly like the EM_ prefixes, even though it is an instance field.
        /// </summary>
        private string MAIN_FORM_TAB_ORDER = "main_tab_order=";


        public string MainFormTabOrder
        {
            get { return mainFormTabOrder; }
            set { mainFormTabOrder = value; }
        }

        public InSiteOptions()
        {
            LoadDefaults();
        }

        public void LoadDefaults()
        {
            emailSender = string.Empty;
            emailServer = string.Empty;
            emailUsername = string.Empty;
            emailPassword = string.Empty;
            emailSSL = false;
            mainFormTabOrder = string.Empty;
        }

        /// <summary>
        /// Fields are not reset first, so a setting missing from the file keeps its current value.
        /// When a key appears twice, the last line wins, and lines matching no prefix are skipped.
        /// </summary>
        public bool LoadSettings(string filename)
        {
            try
            {
                StreamReader sr = File.OpenText(filename);

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Only the prefix match ignores case. The value is cut from the original line,
                    // so 'EM_SERVER=MailHost' stores 'MailHost'.
                    if (line.ToLower().StartsWith(EM_SERVER))
                    {
                        emailServer = line.Substring(EM_SERVER.Length);
                    }
                    else if (line.ToLower().StartsWith(EM_SENDER))
                    {
                        emailSender = line.Substring(EM_SENDER.Length);
                    }
                    else if (line.ToLower().StartsWith(EM_USERNAME))
                    {
                        emailUsername = line.Substring(EM_USERNAME.Length);
                    }
                    else if (line.ToLower().StartsWith(EM_PASSWORD))
                    {
                        emailPassword = line.Substring(EM_PASSWORD.Length);
                    }
                    else if (line.ToLower().StartsWith(EM_SSL))
                    {
                        // Boolean.Parse accepts 'True' or 'False' in any case. Any other text
                        // throws, the method returns false, and fields already read from earlier
                        // lines keep their new values.
                        emailSSL = Boolean.Parse(line.Substring(EM_SSL.Length));
                    }
                    else if (line.ToLower().StartsWith(MAIN_FORM_TAB_ORDER))
                    {
                        mainFormTabOrder = line.Substring(MAIN_FORM_TAB_ORDER.Length);
                    }

                }

                sr.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The file is overwritten, not appended to, and written as UTF-8, which File.OpenText in
        /// LoadSettings reads back. The write order differs from the check order in LoadSettings,
        /// which does not matter because each line is matched on its own.
        /// </summary>
        public bool SaveSettings(string filename)
        {
            try
            {
                StreamWriter sw = new StreamWriter(filename, false, Encoding.UTF8);

                sw.WriteLine(EM_SENDER + emailSender);
                sw.WriteLine(EM_SERVER + emailServer);
                sw.WriteLine(EM_USERNAME + emailUsername);
                sw.WriteLine(EM_PASSWORD + emailPassword);
                // Convert.ToString(bool) yields 'True' or 'False', the forms Boolean.Parse accepts
                // on reload.
                sw.WriteLine(EM_SSL + Convert.ToString(emailSSL));
                sw.WriteLine(MAIN_FORM_TAB_ORDER + mainFormTabOrder);

                sw.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        public string EmailServer
        {
            get
            {
                return emailServer;
            }

            set
            {
                emailServer = value;
            }
        }

        public string EmailSender
        {
            get
            {
                return emailSender;
            }

            set
            {
                emailSender = value;
            }
        }

        public string EmailUsername
        {
            get
            {
                return emailUsername;
            }

            set
            {
                emailUsername = value;
            }
        }

        public string EmailPassword
        {
            get
            {
                return emailPassword;
            }

            set
            {
                emailPassword = value;
            }
        }
        
        public bool EmailSSL
        {
            get
            {
                return emailSSL;
            }

            set
            {
                emailSSL = value;
            }
        }
    }
}
