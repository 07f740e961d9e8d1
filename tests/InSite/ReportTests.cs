using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using System.Windows.Forms;
using GalriTix;
using QuavitixVersion = JalriVia.QuavitixVersion;
using Quavitix.InSite;
using Quavitix.InSite.Lib;
using Tests.Libraries;
using Xunit;

namespace Tests.InSite
{
    public class ReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "insite-rep-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ReportTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            // The runner shadow-copies the exe; its Reports folder has to sit beside the copy.
            string reports = Path.Combine(Path.GetDirectoryName(typeof(InSiteReportEngine).Assembly.Location), "Reports");
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
            Directory.CreateDirectory(reports);
            foreach (string f in Directory.GetFiles(source))
                if (Path.GetFullPath(reports) != Path.GetFullPath(source)) File.Copy(f, Path.Combine(reports, Path.GetFileName(f)), true);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            Directory.Delete(dir, true);
        }

        private static Exception Run(OutputType type, string output, bool zip, InSiteOptions options = null)
        {
            InSiteProject p = new InSiteProject();
            p.Name = "Shop";
            p.RootURL = "http://127.0.0.1/shop/";
            InSiteReportEngine engine = new InSiteReportEngine(p, options ?? new InSiteOptions(),
                new List<MisspelledWord> { new MisspelledWord("a teh cat", "teh", "http://127.0.0.1/shop/a.html", WordErrorType.Spelling) },
                new List<LinkErrorRow> { new LinkErrorRow("http://127.0.0.1/shop/gone.html", "404 Not Found", "http://127.0.0.1/shop/", 2) },
                new List<SpellCheckedPage> { new SpellCheckedPage("http://127.0.0.1/shop/a.html") },
                new List<VerifiedLink> { new VerifiedLink("http://127.0.0.1/shop/logo.png", "http://127.0.0.1/shop/", false) },
                new string[0], null, new ReportOptions(true, true, true, true, false, false, false, type, output, zip));
            engine.GenerateReport();
            return engine.LastException;
        }

        [Fact]
        public void CsvReportListsEachSection()
        {
            string file = Path.Combine(dir, "r.csv");
            Assert.Null(Run(OutputType.CSV, file, false));
            string csv = File.ReadAllText(file);
            Assert.StartsWith("Shop (http://127.0.0.1/shop/)", csv);
            Assert.Contains("\"http://127.0.0.1/shop/a.html\",\"teh\",\"Spelling\",\"a teh cat\"", csv);
            Assert.Contains("\"http://127.0.0.1/shop/gone.html\",\"404 Not Found\",\"2\",\"http://127.0.0.1/shop/\"", csv);
            Assert.Contains("\"http://127.0.0.1/shop/logo.png\",\"Internal\",\"http://127.0.0.1/shop/\"", csv);
        }

        [Fact]
        public void PdfReportRendersTheDefinitionWithLogoAndRows()
        {
            string file = Path.Combine(dir, "r.pdf");
            Assert.Null(Run(OutputType.PDF, file, false));
            string pdf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
            Assert.StartsWith("%PDF-1.4", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
            Assert.Contains("/Filter /DCTDecode", pdf);
            Assert.Contains("(Website Report) Tj", pdf);
            Assert.Contains("(teh) Tj", pdf);
            Assert.Contains("(404 Not Found) Tj", pdf);
        }

        [Fact]
        public void EmailedReportIsZippedAndSentThroughTheSmtpServer()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            listener.Start();
            string mail = null;
            Thread server = new Thread(() => mail = Smtp(listener));
            server.Start();
            InSiteOptions o = new InSiteOptions();
            o.EmailServer = "127.0.0.1";
            o.EmailSender = "insite@example.test";
            Exception e = Run(OutputType.CSV, "boss@example.test", true, o);
            Assert.True(server.Join(10000));
            listener.Stop();
            Assert.Null(e);
            Assert.Contains("RCPT TO:<boss@example.test>", mail);
            Assert.Contains("Subject: InSite Website Report - Shop (http://127.0.0.1/shop/)", mail);
            Assert.Contains("Total Spelling Errors: 1", mail);
            string zip = Regex.Match(mail, "name=\"?Report.zip\"?[\\s\\S]*?\r\n\r\n([A-Za-z0-9+/=\r\n]+)\r\n\r\n").Groups[1].Value;
            string archive = Encoding.GetEncoding(28591).GetString(Convert.FromBase64String(zip));
            Assert.StartsWith("PK\x03\x04", archive);
            Assert.Contains("Report.csv", archive);
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Report.zip")));
        }

        [Fact]
        public void ScheduledCommandLineRunsTheProjectToItsReport()
        {
            using (TestSite site = new TestSite(new Dictionary<string, string> {
                { "/", "<html><body><p>A speling mistake.</p><a href=\"gone.html\">gone</a></body></html>" } }))
            {
                InSiteProject p = new InSiteProject();
                p.RootURL = site.Root;
                Directory.CreateDirectory(Path.Combine(Globals.COMMON_APP_DIR, "Projects"));
                p.WriteProject(Path.Combine(Globals.COMMON_APP_DIR, "Projects", "Site.pro"));
                string report = Path.Combine(dir, "site report.csv");
                using (InSiteScheduleEditor ed = new InSiteScheduleEditor(new[] { "Site" }, "Site", new QuavitixVersion("InSite", "Trial Edition", "2.0.10", "20001")))
                {
                    ed.Show();
                    Controls(ed).OfType<TextBox>().Single().Text = report;
                    Controls(ed).OfType<ComboBox>().Single(c => c.Items.Contains("CSV")).SelectedItem = "CSV";
                    Controls(ed).OfType<Button>().Single(b => b.Text == "Add to Schedule").PerformClick();
                    // View Schedule opens the folder the tasks are recorded in.
                    using (UrlOpener opener = new UrlOpener())
                    {
                        Controls(ed).OfType<Button>().Single(b => b.Text == "View Schedule").PerformClick();
                        Assert.Equal(Path.Combine(dir, "Scheduled Tasks"), opener.Opened(1).Single());
                    }
                }
                string job = Directory.GetFiles(Path.Combine(dir, "Scheduled Tasks"), "*.job").Single();
                string args = File.ReadAllLines(job).Single(l => l.StartsWith("Arguments=")).Substring("Arguments=".Length);
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dictionaries")).FullName, "English.dic"), "a\nmistake\ngone\n");

                Assert.Equal(0, RunExe(args));
                string csv = File.ReadAllText(report);
                Assert.Contains("\"speling\",\"Spelling\"", csv);
                Assert.Contains("gone.html\",\"404", csv);
                Assert.Equal(Globals.E_CRAWLER, RunExe(args.Replace("-project=Site", "-project=Other")));
                Assert.Equal(Globals.E_REPORT_ENG, RunExe(args.Replace(report, Path.Combine(dir, "missing", "r.csv"))));
            }
        }

        private int RunExe(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuavitixInSite.exe") + "\" " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = psi.RedirectStandardError = true;
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = dir;
            using (Process p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEndAsync();
                p.StandardError.ReadToEndAsync();
                if (!p.WaitForExit(60000)) p.Kill();
                return p.HasExited ? p.ExitCode : -1;
            }
        }

        private static IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }

        /// <summary>A one-message SMTP server; returns the commands and data it received.</summary>
        private static string Smtp(TcpListener listener)
        {
            StringBuilder got = new StringBuilder();
            using (TcpClient c = listener.AcceptTcpClient())
            {
                c.ReceiveTimeout = 5000;
                StreamReader r = new StreamReader(c.GetStream());
                StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                w.WriteLine("220 localhost");
                for (string line; (line = r.ReadLine()) != null;)
                {
                    got.AppendLine(line);
                    if (line.StartsWith("DATA"))
                    {
                        w.WriteLine("354 go on");
                        while ((line = r.ReadLine()) != "." && line != null) got.Append(line).Append("\r\n");
                    }
                    w.WriteLine(line.StartsWith("QUIT") ? "221 bye" : "250 ok");
                    if (line.StartsWith("QUIT")) break;
                }
            }
            return got.ToString();
        }
    }
}
