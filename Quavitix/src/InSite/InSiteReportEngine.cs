/*
 * Builds a site report from spell-check, link-check, word-count and keyword-density results and
 * writes it as PDF, Excel or CSV, either to a file or to a temporary file that is then emailed.
 * GenerateReport runs the whole pipeline. It picks the target file, opens the shared
 * reportOutputStream, then fills or empties each dataset according to its option flag and sorts
 * it. Next it hands off to RenderPDFExcelReport or GenerateCSVReport, and both write into that one
 * stream. For email it fills the tags in a custom subject and body, optionally zips the file,
 * sends it and deletes the temporary files; errors are stored in lastException, and
 * OnReportFinished is raised from the finally block in every outcome.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quavitix.InSite.Lib;
using Quavitix.InSite.SpellChecker;
using GalriTix;
using JalriVia;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Reflection;
using System.Text.RegularExpressions;
using Chilkat;

namespace Quavitix.InSite
{
    public class InSiteReportEngine: ReportEngine
    {

        #region Variables
        WordCountByWordItem[] wordCountByWord;
        WordCountByPageItem[] wordCountByPage;
        List<KeywordDensityItem> keywordDensities;
        /// <summary>
        /// Opened by GenerateReport before either writer runs; CreateStream hands this same stream
        /// to the report renderer, so each run writes exactly one output file.
        /// </summary>
        FileStream reportOutputStream;
        /// <summary>
        /// The four result lists are the caller's own objects: GenerateReport sorts them in place
        /// when their section is enabled, or swaps in an empty list when it is not.
        /// </summary>
        List<MisspelledWord> spellingMistakes;
        List<LinkErrorRow> linkErrors;
        List<SpellCheckedPage> spellCheckedPages;
        List<VerifiedLink> verifiedLinks;
        InSiteProject currentProject;
        ReportOptions options;
        /// <summary>
        /// Each URL here gets one WordCounter.LoadPhrases call, and the density items for all pages
        /// are merged into keywordDensities.
        /// </summary>
        string[] wordDensityURLs;
        InSiteOptions sco;
        #endregion

        #region Constants
        /// <summary>
        /// Tags replaced case-insensitively in both the custom email subject and body; the four
        /// section tags become a row count or NOT_INCLUDED_SHORT.
        /// </summary>
        const string TAG_SPELLING = "#Spelling#";
        const string TAG_LERRORS = "#LinkErrors#";
        const string TAG_PAGESUMMARY = "#PageSummary#";
        const string TAG_LINKSUMMARY = "#LinkSummary#";
        const string TAG_DATE = "#Date#";
        const string TAG_TIME = "#Time#";
        const string TAG_URL = "#URL#";
        const string TAG_PROJECT = "#Project#";
        const int MAX_CHARS = 65;
        const string NOT_INCLUDED = "This section was not included in this report.";
        /// <summary>
        /// Stands in for a section's count tag in the email when that section was left out of the
        /// report.
        /// </summary>
        const string NOT_INCLUDED_SHORT = "N/A";
        /// <summary>
        /// Passed to Zip.UnlockComponent before any zip is built.
        /// </summary>
        const string ZIP_UNLOCK_CODE = "YOUR_ZIP_UNLOCK_CODE";
        #endregion

        #region Constructor
        public InSiteReportEngine(
            InSiteProject project,
            InSiteOptions sco,
            List<MisspelledWord> sm, 
            List<LinkErrorRow> le, 
            List<SpellCheckedPage> scp, 
            List<VerifiedLink> vl, 
            string[] wordDensityURLs,
            QuavitixVersion version,
            ReportOptions o)
        {
            // The constructor only keeps references; no data is read or sorted until
            // GenerateReport runs.
            options = o;
            spellingMistakes = sm;
            linkErrors = le;
            verifiedLinks = vl;
            spellCheckedPages = scp;
            this.wordDensityURLs = wordDensityURLs;
            this.currentProject = project;
            this.sco = sco;
        }
        #endregion 

        #region Threaded Report Generator
        public override void GenerateReport()
        {
            try
            {
                bool emailReport = false;
                string reportFilename;

                if (Regex.IsMatch(options.OutputPath, "^(([^<>()[\\]\\\\.,;:\\s@\\\"]+(\\.[^<>()[\\]\\\\.,;:\\s@\\\"]+)*)|(\\\".+\\\"))@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\])|(([a-zA-Z\\-0-9]+\\.)+[a-zA-Z]{2,}))"))
                {
                    emailReport = true;
                    // Create working directory
                    reportFilename = Path.GetTempPath();
                    // A random name under the temp folder makes a private working directory that
                    // holds only the report file, which lets the cleanup step remove the directory
                    // with a non-recursive delete.
                    reportFilename = Path.Combine(reportFilename, Path.GetRandomFileName());
                    Directory.CreateDirectory(reportFilename);

                    // Append filename
                    if (options.ReportType == OutputType.PDF)
                    {
                        // The file name follows ReportType, and any type other than PDF or Excel
                        // is named Report.csv.
                        reportFilename = Path.Combine(reportFilename, "Report.pdf");
                    }
                    else if (options.ReportType == OutputType.Excel)
                    {
                        reportFilename = Path.Combine(reportFilename, "Report.xls");
                    }
                    else
                    {
                        reportFilename = Path.Combine(reportFilename, "Report.csv");
                    }
                }
                else
                {
                    // A non-email path is used as given; FileMode.Create below overwrites any
                    // existing file there.
                    reportFilename = options.OutputPath;
                }

                // Output report
                reportOutputStream = new FileStream(reportFilename, FileMode.Create);

                // Both arrays start empty so the renderer's data sources and the CSV loops get
                // non-null arrays even when word counts are switched off.
                this.wordCountByPage = new WordCountByPageItem[0];
                this.wordCountByWord = new WordCountByWordItem[0];
                // Get summarized data
                if (options.WordCountByPage || options.WordCountByWord)
                {
                    ReportEngineStatus("Summarizing Word Count Information");
                    WordCountSummary summary = new WordCountSummary(currentProject);
                    // Summarize must run before either getter; one summary serves both word-count
                    // sections.
                    summary.Summarize();
                    if (options.WordCountByWord)
                    {
                        wordCountByWord = summary.GetWordsByWords();
                    }
                    if (options.WordCountByPage)
                    {
                        wordCountByPage = summary.GetWordsByPage();
                    }
                }
                keywordDensities = new List<KeywordDensityItem>();
                if (options.WordDensity)
                {
                    ReportEngineStatus("Summarizing Keyword Density Information");
                    foreach (string url in wordDensityURLs)
                    {
                        WordCount[] phrases = WordCounter.LoadPhrases(currentProject, url);
                        // Density items are filtered by the project's MinimumWordDensity and
                        // tagged with their URL, so rows from every page end up in one list that
                        // is sorted once below.
                        keywordDensities.AddRange(Form2.GetDensityItems(phrases, currentProject.MinimumWordDensity, url));
                    }

                    // Sort data
                    KeywordDensityItemComparer comparer = new KeywordDensityItemComparer();
                    comparer.ReportMode = true;
                    ReportEngineStatus("Sorting Keyword Density Information");
                    keywordDensities.Sort(comparer.Compare);
                }


                // Spelling Mistakes
                if (!options.SpellingErrors)
                {
                    // A new empty list replaces the field instead of clearing it, so the caller's
                    // list is not emptied; the later email count and the report data source see
                    // zero rows.
                    spellingMistakes = new List<MisspelledWord>();
                }
                else
                {
                    ReportEngineStatus("Sorting Spell Check Results");
                    MisspelledWordComparer mwc = new MisspelledWordComparer();
                    mwc.ReportMode = true;
                    spellingMistakes.Sort(mwc.Compare);
                }

                // Link Errors
                if (!options.LinkErrors)
                {
                    linkErrors = new List<LinkErrorRow>();
                }
                else
                {
                    ReportEngineStatus("Sorting Link Check Results");
                    LinkErrorRowComparer lerc = new LinkErrorRowComparer();
                    lerc.ReportMode = true;
                    linkErrors.Sort(lerc.Compare);
                }

                // Verified Links
                if (!options.VerifiedLinkSummary)
                {
                    verifiedLinks = new List<VerifiedLink>();
                }
                else
                {
                    ReportEngineStatus("Sorting Verified Links");
                    VerifiedLinkComparer vlComp = new VerifiedLinkComparer();
                    vlComp.ReportMode = true;
                    verifiedLinks.Sort(vlComp.Compare);
                }

                // Spell Checked Pages
                if (!options.SpellCheckedPageSummary)
                {
                    spellCheckedPages = new List<SpellCheckedPage>();
                }
                else
                {
                    ReportEngineStatus("Sorting Spell Checked Pages");
                    SpellCheckedPageComparer spComp = new SpellCheckedPageComparer();
                    spComp.ReportMode = true;
                    spellCheckedPages.Sort(spComp.Compare);
                }

                // Generate output
                ReportEngineStatus("Writing Report to Disk");
                // PDF and Excel share the RDLC renderer, which chooses the format from ReportType
                // again. Any ReportType other than these three writes nothing to the opened file.
                switch (this.options.ReportType)
                {
                    case OutputType.PDF:
                    case OutputType.Excel:
                        this.RenderPDFExcelReport();
                        break;
                    case OutputType.CSV:
                        this.GenerateCSVReport(options);
                        break;
                }

                if (emailReport)
                {
                    ReportEngineStatus("Emailing Report");
                    InSiteCustomEmail ce = new InSiteCustomEmail();
                    // Load must run before Body and Subject are read.
                    ce.Load();
                    string body = ce.Body;
                    string subject = ce.Subject;


                    // Each section tag becomes the number of rows when the section was included,
                    // and N/A otherwise. For example, with LinkErrors on and 12 rows,
                    // "#LinkErrors# broken links" becomes "12 broken links"; with it off, it
                    // becomes "N/A broken links".
                    if (options.SpellingErrors)
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_SPELLING, spellingMistakes.Count.ToString());
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_SPELLING, spellingMistakes.Count.ToString());
                    }
                    else
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_SPELLING, NOT_INCLUDED_SHORT);
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_SPELLING, NOT_INCLUDED_SHORT);
                    }
                    if (options.LinkErrors)
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_LERRORS, linkErrors.Count.ToString());
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_LERRORS, linkErrors.Count.ToString());
                    }
                    else
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_LERRORS, NOT_INCLUDED_SHORT);
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_LERRORS, NOT_INCLUDED_SHORT);
                    }
                    if (options.SpellCheckedPageSummary)
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_PAGESUMMARY, spellCheckedPages.Count.ToString());
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_PAGESUMMARY, spellCheckedPages.Count.ToString());
                    }
                    else
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_PAGESUMMARY, NOT_INCLUDED_SHORT);
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_PAGESUMMARY, NOT_INCLUDED_SHORT);
                    }
                    if (options.VerifiedLinkSummary)
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_LINKSUMMARY, verifiedLinks.Count.ToString());
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_LINKSUMMARY, verifiedLinks.Count.ToString());
                    }
                    else
                    {
                        body = CustomEmail.ReplaceCaseInsensitive(body, TAG_LINKSUMMARY, NOT_INCLUDED_SHORT);
                        subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_LINKSUMMARY, NOT_INCLUDED_SHORT);
                    }

                    body = CustomEmail.ReplaceCaseInsensitive(body, TAG_URL, currentProject.RootURL);
                    subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_URL, currentProject.RootURL);
                    body = CustomEmail.ReplaceCaseInsensitive(body, TAG_PROJECT, currentProject.Name);
                    subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_PROJECT, currentProject.Name);
                    // Time and date come from separate reads of DateTime.Now and use the current
                    // culture's short formats.
                    body = CustomEmail.ReplaceCaseInsensitive(body, TAG_TIME, System.DateTime.Now.ToShortTimeString());
                    subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_TIME, System.DateTime.Now.ToShortTimeString());
                    body = CustomEmail.ReplaceCaseInsensitive(body, TAG_DATE, System.DateTime.Now.ToShortDateString());
                    subject = CustomEmail.ReplaceCaseInsensitive(subject, TAG_DATE, System.DateTime.Now.ToShortDateString());

                    string attachFilename = reportFilename;
                    if (options.ZipAttachment)
                    {
                        // Zip attachment
                        Zip zip = new Zip();
                        zip.UnlockComponent(ZIP_UNLOCK_CODE);
                        // The zip is named after the report but placed in the temp root, outside
                        // the working directory. For example, "...\Temp\k2f9.x1c\Report.pdf"
                        // becomes "...\Temp\Report.zip", so an older file with that name is
                        // removed first.
                        string zipFilename = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetFileName(reportFilename),"zip"));
                        if (File.Exists(zipFilename))
                        {
                            File.Delete(zipFilename);
                        }
                        zip.NewZip(zipFilename);
                        zip.AppendFiles(reportFilename, false);
                        zip.WriteZipAndClose();
                        // From here on the zip, not the report, is what gets attached and deleted
                        // first.
                        attachFilename = zipFilename;
                    }

                    // Send Email
                    CustomEmail.SendEmail(this.options.OutputPath, this.sco.EmailSender, subject, body, this.sco.EmailServer, this.sco.EmailUsername, this.sco.EmailPassword, new String[] { attachFilename }, sco.EmailSSL);

                    // Clean up
                    File.Delete(attachFilename);
                    // When zipped, attachFilename pointed at the zip, so the report file still
                    // exists and is removed here; unzipped, it was already deleted on the line
                    // above.
                    if (File.Exists(reportFilename))
                    {
                        File.Delete(reportFilename);
                    }
                    // The non-recursive delete succeeds only because the working directory's
                    // single file is gone by now; the zip never lived there.
                    Directory.Delete(Path.GetDirectoryName(reportFilename), false);
                }

                ReportEngineStatus("Done!");
              
            }
            catch (Exception e)
            {
                // The exception is kept in lastException for callers only when
                // Utilities.CheckForThreadAbort returns false for it.
                if (!Utilities.CheckForThreadAbort(e))
                {
                    this.lastException = e;
                }
            }
            finally
            {
                // Both writers close the stream themselves; this close also covers failures that
                // happen before they run, and closing an already closed FileStream does nothing.
                if (reportOutputStream != null)
                {
                    reportOutputStream.Close();
                }
                OnReportFinished();
            }
        }
        #endregion

        #region Local Report Generator

        /// <summary>
        /// This is the stream callback for LocalReport.Render. It ignores the requested name,
        /// extension, encoding and MIME type and returns the shared reportOutputStream, so all
        /// rendered output lands in the file GenerateReport opened.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            return this.reportOutputStream;
        }

        /// <summary>
        /// Returns the value's text with each double quote doubled, for use inside a quoted CSV
        /// field.
        /// </summary>
        private static string CsvField(object value)
        {
            // For example, He said "hi" becomes He said ""hi"", and null becomes an empty field.
            return value == null ? string.Empty : value.ToString().Replace("\"", "\"\"");
        }

        /// <summary>
        /// Each enabled section is written as a title line, a header line and one fully quoted row
        /// per item. Text fields go through CsvField, while counts, density and flags are written
        /// directly. The method returns true in every case, and errors propagate to
        /// GenerateReport's catch.
        /// </summary>
        private bool GenerateCSVReport(ReportOptions o)
        {
            // Closing this writer at the end flushes it and also closes reportOutputStream.
            StreamWriter sw = new StreamWriter(this.reportOutputStream);

            // The first line holds the project name with its root URL in parentheses, unquoted,
            // followed by a blank line.
            sw.WriteLine(this.currentProject.Name + " (" + this.currentProject.RootURL + ")");
            sw.WriteLine(string.Empty);

            if (o.SpellingErrors)
            {
                sw.WriteLine("Spelling Errors");
                sw.WriteLine("Page, Word, Error Type, Context");
                foreach (MisspelledWord mispelled in this.spellingMistakes)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(mispelled.Page));
                    sw.Write("\",\"");
                    sw.Write(CsvField(mispelled.Word));
                    sw.Write("\",\"");
                    sw.Write(CsvField(mispelled.Type));
                    sw.Write("\",\"");
                    sw.Write(CsvField(mispelled.Context));
                    sw.WriteLine("\"");
                }
                sw.WriteLine(string.Empty);
            }


            if (o.LinkErrors)
            {
                sw.WriteLine("Link Errors");
                sw.WriteLine("Page, Error, Count, Referrer");
                foreach (LinkErrorRow ler in this.linkErrors)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(ler.Link));
                    sw.Write("\",\"");
                    sw.Write(CsvField(ler.Error));
                    sw.Write("\",\"");
                    sw.Write(ler.Count);
                    sw.Write("\",\"");
                    sw.Write(CsvField(ler.Referrer));
                    sw.WriteLine("\"");
                }
                sw.WriteLine(string.Empty);
            }

            if (o.SpellCheckedPageSummary)
            {
                sw.WriteLine("Spell Checked Pages");
                sw.WriteLine("Page");
                foreach (SpellCheckedPage scp in this.spellCheckedPages)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(scp.Page));
                    sw.WriteLine("\"");
                }
                sw.WriteLine(string.Empty);
            }

            if (o.VerifiedLinkSummary)
            {
                sw.WriteLine("Verified Links");
                sw.WriteLine("Item, Type, Referrer");
                foreach (VerifiedLink vl in verifiedLinks)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(vl.Page));
                    sw.Write("\",\"");
                    // The type column is derived from the External flag, not stored text.
                    if (vl.External) sw.Write("External");
                    else sw.Write("Internal");
                    sw.Write("\",\"");
                    sw.Write(CsvField(vl.Referrer));
                    sw.WriteLine("\"");
                }
                sw.WriteLine(string.Empty);
            }

            if (o.WordCountByPage)
            {
                // The extra WriteLine leaves two blank lines before each word-count section,
                // because the section above already ends with one.
                sw.WriteLine();
                sw.WriteLine("Word Count by Page");
                sw.WriteLine("Page, Count");
                foreach (WordCountByPageItem page in wordCountByPage)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(page.Page));
                    sw.Write("\",\"");
                    sw.Write(page.Count);
                    sw.WriteLine("\"");
                }
                sw.WriteLine();
            }

            if (o.WordCountByWord)
            {
                sw.WriteLine();
                sw.WriteLine("Word Count by Word");
                sw.WriteLine("Word, Count");
                foreach (WordCountByWordItem word in wordCountByWord)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(word.Word));
                    sw.Write("\",\"");
                    sw.Write(word.Count);
                    sw.WriteLine("\"");
                }
                sw.WriteLine();
            }

            if (o.WordDensity)
            {
                sw.WriteLine("Keyword Density");
                sw.WriteLine("Page, Word/Phrase, Count, Density, Body, Alt, Meta Description, Meta Keywords, Title");
                foreach (KeywordDensityItem keyword in keywordDensities)
                {
                    sw.Write("\"");
                    sw.Write(CsvField(keyword.Page));
                    sw.Write("\",\"");
                    sw.Write(CsvField(keyword.Keyword));
                    sw.Write("\",\"");
                    sw.Write(keyword.Count);
                    sw.Write("\",\"");
                    sw.Write(keyword.Density);
                    sw.Write("\",\"");
                    // Each location column holds X when the keyword was found there and stays
                    // empty otherwise. For example, a keyword found only in the body and title
                    // gives X,"","","",X across the last five quoted fields.
                    if (keyword.Body) sw.Write("X");
                    sw.Write("\",\"");
                    if (keyword.Alt) sw.Write("X");
                    sw.Write("\",\"");
                    if (keyword.MetaDescription) sw.Write("X");
                    sw.Write("\",\"");
                    if (keyword.MetaKeywords) sw.Write("X");
                    sw.Write("\",\"");
                    if (keyword.Title) sw.Write("X");
                    sw.WriteLine("\"");
                }
                sw.WriteLine();
            }
            // Closing here is what gets buffered text into the file before any email step reads
            // it.
            sw.Close();
            return true;
        }

        private void RenderPDFExcelReport()
        {
            LocalReport lr = new LocalReport();

            // The report definition is loaded from a Reports folder next to the running assembly,
            // whatever the current directory is.
            string reportFilename = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Reports"), "Website Report.rdlc");
            lr.LoadReportDefinition(File.OpenRead(reportFilename));
            // External images must be enabled for the logo path passed in the LogoFilename
            // parameter to be loaded.
            lr.EnableExternalImages = true;
            lr.EnableHyperlinks = true;

            // Datasources
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_SpellChecker_MisspelledWord", spellingMistakes));
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_Lib_LinkErrorRow", linkErrors));
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_Lib_SpellCheckedPage", spellCheckedPages));
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_Lib_VerifiedLink", verifiedLinks));
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_WordCountByWordItem", wordCountByWord));
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_WordCountByPageItem", wordCountByPage));
            lr.DataSources.Add(new ReportDataSource("Quavitix_InSite_KeywordDensityItem", keywordDensities));

            List<ReportParameter> reportParams = new List<ReportParameter>();
            // The Show flags are passed as "True" or "False" via bool.ToString; hiding a section
            // is up to the report definition.
            reportParams.Add(new ReportParameter("ShowVerifiedLinks", this.options.VerifiedLinkSummary.ToString()));
            reportParams.Add(new ReportParameter("ShowSpellingMistakes", this.options.SpellingErrors.ToString()));
            reportParams.Add(new ReportParameter("ShowLinkErrors", this.options.LinkErrors.ToString()));
            reportParams.Add(new ReportParameter("ShowSpellCheckedPages", this.options.SpellCheckedPageSummary.ToString()));
            reportParams.Add(new ReportParameter("ShowWordCountByWord", this.options.WordCountByWord.ToString()));
            reportParams.Add(new ReportParameter("ShowWordCountByPage", this.options.WordCountByPage.ToString()));
            reportParams.Add(new ReportParameter("ShowKeywordDensity", this.options.WordDensity.ToString()));
            reportParams.Add(new ReportParameter("RootURL", this.currentProject.RootURL));
            // The logo is looked up in the same Reports folder as the .rdlc file.
            reportParams.Add(new ReportParameter("LogoFilename", Path.Combine(Path.GetDirectoryName(reportFilename), "ReportLogo.jpg")));

            lr.SetParameters(reportParams);


            Warning[] warnings;
            string ext = "";
            switch (options.ReportType)
            {
                case OutputType.PDF:
                    // "PDF" and "Excel" are the LocalReport format names, selected from
                    // ReportType.
                    ext = "PDF";
                    break;
                case OutputType.Excel:
                    ext = "Excel";
                    break;
            }
            // Device info is null, so the renderer's defaults apply; output goes through
            // CreateStream into reportOutputStream.
            lr.Render(ext, null, CreateStream, out warnings);

            if (this.reportOutputStream != null)
            {
                // Closing right after rendering means the file is complete before GenerateReport
                // attaches or deletes it.
                this.reportOutputStream.Close();
            }
        }
        #endregion
    }
}
