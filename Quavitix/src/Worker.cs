/*
 * Runs one spell-check pass over a website and reports every result back to the Form1 it was
 * given. Run loads the language dictionary and the custom dictionary into a PageChecker, puts a
 * protocol on the project's root URL, then pulls links one at a time from a Crawler until it
 * returns Unused. Each link is logged as an error row if its status is not OK, or checked for
 * misspellings if it is HTML with an OK status, and then filed as an HTML or non-HTML page. The
 * finally block picks the closing status message and calls WorkerFinished.
 */
using System;
using System.IO;
using System.Net;
using System.Collections;

using JalriVia;
using GalriTix;
using BrivaVio;

namespace Quavitix
{
    public class Worker
    {
        // Strings 
        private const string HTTP_PROTO          = "http://";
        private const string HTTPS_PROTO         = "https://";
        private const int    DEMO_LIMIT          = 10;     // Maximum number of pages to check in demo mode
        private const string CRAWLING            = "Crawling: ";
        // Objects
        Form1 parent = null;
        /// <summary>
        /// Both fields are set once by the constructor and only read by Run.
        /// </summary>
        SSProject currentProject = null;
        SpellCheckOptions spellOptions = null;

        /// <summary>
        /// Only stores the references; no crawling or dictionary loading happens until Run is
        /// called.
        /// </summary>
        public Worker(Form1 parent, SSProject project, SpellCheckOptions ops)
        {
            this.parent = parent;
            currentProject = project;
            spellOptions = ops;
        }

        public void Run()
        {
            // Counts HTML links, including those that came back with an error status, because the
            // increment comes before the status check.
            int pages = 0;
            // Not Unused before the first page, so a stop during it is not reported as "Done!".
            HttpStatusCode status = HttpStatusCode.Continue;
            ArrayList mistakes;

            try
            {
                parent.Status("Loading dictionary: " + currentProject.Language);

                // The language dictionary is read from StartupPath/Dictionaries/<Language>.dic,
                // for example Dictionaries/en.dic when Language is "en", and the shared custom.dic
                // sits directly in StartupPath.
                PageChecker checker = new PageChecker(Path.Combine(System.Windows.Forms.Application.StartupPath, @"Dictionaries/" + currentProject.Language + ".dic"),
                                                                   Path.Combine(System.Windows.Forms.Application.StartupPath, "custom.dic"), spellOptions);

                // Add the HTTP protocol to the front of the root domain
                string rootURL;
                if ((!currentProject.RootURL.StartsWith(HTTP_PROTO)) && (!currentProject.RootURL.StartsWith(HTTPS_PROTO)))
                    rootURL = HTTP_PROTO + currentProject.RootURL;
                else
                    rootURL = currentProject.RootURL;

                Crawler c = new Crawler(rootURL, currentProject.Passwords);
                // Exclusions are set before the first CrawlNext call, and the normalized root is
                // passed along with them.
                c.SetExceptions(currentProject.ExcludedURLs, rootURL);
                parent.Status(CRAWLING + c.CrawlPeek());
                string html = null; WebLink link = null; bool ht = false;
                // CrawlNext fills html, link and ht as out parameters and returns Unused when no links
                // remain; ht is true only for HTML content, which alone counts toward the page
                // limit.
                while((status = c.CrawlNext(out html, out link, out ht)) != HttpStatusCode.Unused)
                {
                    // Enforce the DEMO_LIMIT on number of pages checked
                    if (pages >= DEMO_LIMIT)
                        break;
                    // Stop aborts this thread; an abort that lands in a web request can come back
                    // (under Mono) as a failed request with the abort still pending.
                    if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
                        break;

                    // After the tenth HTML link, pages is 10, so the next link CrawlNext returns
                    // is dropped by the limit check above without being reported, and the loop
                    // ends.
                    if (ht)
                        pages++;

                    // A non-OK link still falls through to the HTML/non-HTML filing below.
                    if (status != HttpStatusCode.OK)
                    {
                        string diag = string.Empty;
                        // The message starts with the numeric code, for example "404 - File Not
                        // Found"; any code not listed falls to the default case.
                        switch (status)
                        {
                            case HttpStatusCode.NotFound:
                                diag = (int)status + " - File Not Found";
                                break;
                            case HttpStatusCode.GatewayTimeout:
                                diag = (int)status + " - Gateway Timeout";
                                break;
                            case HttpStatusCode.RequestTimeout:
                                diag = (int)status + " - Request Timeout";
                                break;
                            case HttpStatusCode.Found:
                                diag = (int)status + " - Permanently Redirected";
                                break;
                            case HttpStatusCode.RedirectKeepVerb:
                                diag = (int)status + " - Temporary Redirect";
                                break;
                            case HttpStatusCode.Unauthorized:
                                diag = (int)status + " - Unauthorized (Is this page password protected?)";
                                break;
                            case HttpStatusCode.Forbidden:
                                diag = (int)status + " - Access Forbidden";
                                break;
                            case HttpStatusCode.InternalServerError:
                                diag = (int)status + " - Internal Server Error";
                                break;
                            default:
                                diag = (int)status + " - Unknown Error";
                                break;
                        }

                        // The referer lets the row show which page held the failing link.
                        parent.AddErrorRow(link.URL, diag, link.Referer);
                        
                    }
                    else if (ht)
                    {                
                        try
                        {
                            // Only HTML links with an OK status reach the checker.
                            mistakes = checker.FindMistakes(html, link.URL);
                            // The total is reported before the individual rows are added.
                            parent.AddMistakes(mistakes.Count);
                            int i = 0;
                            
                            foreach (MisspelledWord m in mistakes)
                            {
                                parent.AddResultRow(m);
                                i++;
                            }
                            // Comes after all rows are added, so a page whose check throws is not
                            // counted.
                            parent.AddPageCount(1);
                        }
                        // Stop aborts this thread; that is no parse error.
                        catch (System.Threading.ThreadAbortException)
                        {
                            // Rethrowing sends the abort past the parse-error prompt to the outer
                            // handler.
                            throw;
                        }
                        catch (Exception)
                        {
                            // Declining ends the crawl with status still OK, so the closing
                            // message is "Stopped" unless the page limit was already reached.
                            if (!parent.ErrorPrompt("A parse error occurred on the following page: " + link.URL + "\n\nWould you like to continue checking this site?", "Parse Error"))
                                break;
                        }
                    }

                    // External links are filed with the non-HTML pages even when they are HTML.
                    if ((ht) && (!link.External)) 
                    {
                        parent.AddHTMLContentPage(link);
                    } 
                    else
                    {
                        parent.AddNonHTMLContentPage(link);
                    }
                    parent.Status(CRAWLING + c.CrawlPeek());
                }
            }
            catch (CrawlerURLException ue)
            {
                // An invalid URL ends the whole run, not just the current link.
                parent.AddErrorRow(ue.URL, "Not a valid URL", ue.Referrer);
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception e)
            {
                // e.ToString() includes the exception type and stack trace in the message.
                parent.RaiseErrorBox("An unexpected error has occured. " + e.ToString(), "Critical Error");
            }
 
            finally
            {
                // A loop that ended on the limit still holds a non-Unused status, whereas a crawl
                // that ran out of links holds Unused and reports "Done!" even when pages equals
                // the limit.
                if ((status != HttpStatusCode.Unused) && (pages >= DEMO_LIMIT))
                {
                    parent.Status("Trial limit reached. Checking stopped.");
                }
                else if (status == HttpStatusCode.Unused)
                {
                    parent.Status("Done!");
                }
                else
                {
                    parent.Status("Stopped");
                }
                GC.Collect();
                // Called last, after the closing status has been set.
                parent.WorkerFinished();
            }
        }
    }
}
