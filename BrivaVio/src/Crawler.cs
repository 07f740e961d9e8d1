using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Web;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using JalriVia;

namespace BrivaVio
{
	public class Crawler
	{
		private const string HTTP_URL = "http://";
		private const string HTTPS_URL = "https://";
		private const string PROTOCOL_MARKER = ":";
		private const int EMPTY = 0;
		private const int DEFAULT_TIMEOUT = 10000;
		private const string LINK_START = " href=\"";
		private const string LINK_END = "\"";
		private const string SRC_START = " src=\"";
		private const string SRC_END = "\"";
		private const string PATH_SEPERATOR = "/";
		private const string DOUBLE_PATH_SEPERATOR = "//";
		private const string CURRENT_PATH = ".";
		private const string EXT_SEPERATOR = ".";
		private const string PREV_PATH = "..";
		private const string HTML_CONTENT = "text/html";
		private const char ANCHOR_CHAR = '#';
		private const string POST_CONTENT = "application/x-www-form-urlencoded";
		private const string HTTP_POST = "POST";
		private const string NEWLINE = "\n";
		private const string SPACE = " ";
		private const string HTML_COMMENT_REGEX = "<!--.*?-->";
		private const string REGEX_KEY = "REGEX:";
		private Queue urls;
		private SortedList crawled;
		private ArrayList exceptions;
		private CookieContainer cookies;
		private PassSite[] passwords;
		private string rootSite;

		/// <summary>
		/// Returns a list of site links encountered during the entire crawl.
		/// </summary>
		public ArrayList Crawled
		{
			// A copy is returned, ordered by the lower-cased address key.
			get { return new ArrayList(crawled.Values); }
		}

		/// <summary>
		/// Inform the crawler of the page at which the crawl is supposed to start.
		/// Also pass it the credentials necessary to log into restricted sites.
		/// </summary>
		/// <param name="rootsite">Webpage where crawl is supposed to start.</param>
		/// <param name="passwordSites">Array of webpages and credentials to access them.</param>
		public Crawler(string rootsite, PassSite[] passwordSites)
		{
			this.urls = new Queue();
			this.crawled = new SortedList();
			this.exceptions = new ArrayList();
			this.urls.Enqueue(new WebLink(rootsite, string.Empty, false));
			this.cookies = new CookieContainer();

			//normalize url prefixes
			passwords = new PassSite[passwordSites.Length];
			rootSite = rootsite.ToLower();
			for (int i = 0; i < passwordSites.Length; i++)
			{
				// Restricted addresses are normalized against the start page, the same way links
				// are.
				string url = NormalizeURL(passwordSites[i].URL, rootSite);
				passwords[i] = new PassSite
					(passwordSites[i].Credentials, passwordSites[i].Mode, url);
			}
		}

		#region Crawler flow control

		/// <summary>
		/// Sets the URLs that the crawler should not crawl. Any URL with the
		/// same prefix as any of the Exceptions specified will not be crawled.
		/// If a link starts with the text "REGEX:", the crawler will check
		/// if the rest of the text after this text is a valid regular expression
		/// and if the URL it encounters mathces the expression. If it matches,
		/// the URL is not crawled.
		/// </summary>
		/// <param name="exceptionURLs">Array of URLs the crawler should NOT crawl.</param>
		/// <param name="rootsite">Root path, used to normalize URLs.</param>
		public void SetExceptions(ArrayList exceptionURLs, string rootsite)
		{
			string normalizedUrl;
			foreach	(string exceptionURL in exceptionURLs)
			{
				normalizedUrl = string.Empty;
				// A REGEX: entry is a pattern, not an address, so it is stored as it is.
				if (exceptionURL.StartsWith(REGEX_KEY))
				{
					normalizedUrl = exceptionURL;
				}
				else
				{
					normalizedUrl = NormalizeURL(exceptionURL, rootsite);
				}
				//empty exceptions are ignored to avoid ignoring ALL urls
				if (normalizedUrl != string.Empty)
				{
					this.exceptions.Add(normalizedUrl);
				}
			}
		}

		/// <summary>
		/// Determines the credentials to use when logging into restricted sites.
		/// </summary>
		/// <param name="URL">The URL encountered.</param>
		/// <returns>Whether the URL is restricted.</returns>
		private bool GetPassword(string URL, out string credentials, out PasswordMode mode)
		{
			credentials = null;
			mode = PasswordMode.HTTP;
			// The first matching entry wins, so the order of the password sites matters.
			foreach (PassSite restrictedPage in passwords)
			{
				//if URL is restricted and the restriction's root reference is a page:
				if (!IsSameServer(URL, restrictedPage.URL))
				{
					continue;
				}
				if (restrictedPage.URL.ToLower() == URL.ToLower())
				{
					credentials = restrictedPage.Credentials;
					mode = restrictedPage.Mode;
					return true;
				}
				//if URL is restricted and the restriction's root reference is a folder:
				if (URL.ToLower().StartsWith(restrictedPage.URL.ToLower()) &&
					restrictedPage.Mode == PasswordMode.HTTP)
				{
					credentials = restrictedPage.Credentials;
					mode = restrictedPage.Mode;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks whether two absolute URLs point to the same scheme, host and port.
		/// </summary>
		private static bool IsSameServer(string first, string second)
		{
			Uri a, b;
			// Addresses that cannot be parsed as absolute never count as the same server.
			if (!Uri.TryCreate(first, UriKind.Absolute, out a) ||
				!Uri.TryCreate(second, UriKind.Absolute, out b))
			{
				return false;
			}
			return Uri.Compare(a, b, UriComponents.SchemeAndServer,
				UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Returns the next URL the crawler will crawl without actually
		/// marking it as crawled or removing it from the URL queue.
		/// </summary>
		/// <returns>String containing the next URL which will be crawled;
		/// an empty string if there are no such URLs.</returns>
		public string CrawlPeek()
		{
			if (urls.Count > 0)
			{
				return ((WebLink)urls.Peek()).URL;
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Crawls to the next available URL in the queue and processes it.
		/// </summary>
		/// <param name="pageBody">The body of the current HTML page. If there is
		/// no HTML content (e.g. the link is to a Word document), this parameter
		/// is null.</param>
		/// <param name="url">The URL of the webpage processed.</param>
		/// <param name="isHtml">The byproduct of a http request - whether or not
		/// the content retrieved at the URL was HTML or image, Word, Office.</param>
		/// <returns>The response code corresponding to the URL processed.</returns>
		public HttpStatusCode CrawlNext(out string pageBody, out WebLink url, out bool isHtml)
		{
			pageBody = null;
			url = null;
			isHtml = true;
			HttpWebRequest req = null;
			HttpWebResponse resp = null;
			
			// Unused signals that the queue is empty and the crawl is done.
			if (urls.Count == 0)
			{
				return HttpStatusCode.Unused;
			}
			
			url = (WebLink)urls.Dequeue();
			// The address is recorded as crawled before fetching, so a failed or throwing fetch is
			// still never queued again. The key is lower-cased without a trailing slash, matching
			// WasCrawled and IsQueued.
			crawled.Add(StripSlash(url.URL).ToLower(), url);
			string credentials;
			PasswordMode mode;
			
			try
			{
				//Replaces whitespace and other unsupported characters with escape codes.
				string URL = HttpUtility.UrlPathEncode(url.URL);
				req = (HttpWebRequest)WebRequest.Create(URL);
				req.Referer = url.Referer;
				req.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.0; en-GB; rv:1.7.8) "
					+ "Gecko/20050418 Firefox/1.0.4";
				req.Timeout = DEFAULT_TIMEOUT;

				//password stuff for post
				if (GetPassword(url.URL, out credentials, out mode))
				{
					if (mode == PasswordMode.POST)
					{
						req.Method = HTTP_POST;
						req.ContentType = POST_CONTENT;
						// POST credentials are sent as-is as the form body, encoded in code page
						// 1252.
						byte[] data = Encoding.GetEncoding(1252).GetBytes(credentials);
						req.ContentLength = data.Length;
						Stream stream = req.GetRequestStream();
						stream.Write(data, 0, data.Length);
						stream.Close();
					}
					//password stuff for basic
					else
					{
						// BASIC credentials are read as "user:password" or "user:password:domain".
						// Any other shape is treated as a user name with an empty password.
						string[] splitCred = credentials.Split(':');
						if (splitCred.Length == 2)
						{
							req.Credentials = new NetworkCredential(splitCred[0], splitCred[1]);
						}
						else if (splitCred.Length == 3)
						{
							req.Credentials = new NetworkCredential(splitCred[0],
								splitCred[1], splitCred[2]);
						}
						else
						{
							req.Credentials = new NetworkCredential(splitCred[0], string.Empty);
						}
					}
				}
				// One shared cookie container keeps session cookies from a form login across all
				// later requests.
				req.CookieContainer = cookies;
				resp = (HttpWebResponse)req.GetResponse();

				//save referrer page so that all links can be relative to the referrer
				URL = resp.ResponseUri.AbsoluteUri;
				
				//if it's not html, it will have no links
				//that interest us:
				if (resp.ContentType.IndexOf(HTML_CONTENT) == -1 || url.External)
				{
					resp.GetResponseStream().Close();
					isHtml = false;
					return resp.StatusCode;
				}

				//html:
				//grab the page, strip html comments, crawl links on this page
				TextReader sr = new StreamReader(resp.GetResponseStream());
				// Newlines become spaces first so that the comment pattern and the link scan see
				// the page as a single line.
				pageBody = sr.ReadToEnd().Replace(NEWLINE, SPACE);
				// Commented-out markup is removed so links inside HTML comments are not followed.
				pageBody = Regex.Replace(pageBody, HTML_COMMENT_REGEX, SPACE, RegexOptions.Singleline);
				sr.Close();
				resp.Close();
				string pageroot = StripFilename(URL);
				
				foreach (string link in GetLinks(pageBody, pageroot))
				{
					//don't crawl links already in queue or crawled links
					if (IsQueued(urls, link) || WasCrawled(crawled, link))
					{
						continue;
					}
					// A link is inside the crawl path when its folder starts with the folder of
					// the start page.
					if (IsInCrawlPath(link, rootSite))
					{
						urls.Enqueue(new WebLink(link, URL, false));
					}
					else
					{
						urls.Enqueue(new WebLink(link, URL, true));
					}
				}
				return resp.StatusCode;
			}
			catch (WebException e)
			{
				// When there is no response, for example on a timeout or a DNS failure,
				// RequestTimeout is reported. An HTTP error still gives its real status code.
				req.Abort();
				if (resp != null)
				{
					resp.Close();
				}
				if (e.Response != null)
				{
					using (WebResponse error = e.Response)
					{
						return ((HttpWebResponse)error).StatusCode;
					}
				}
				else
				{
					return HttpStatusCode.RequestTimeout;
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Stop aborts the crawling thread; a request it leaves open keeps its pooled
				// connection (under Mono), so it is cancelled here.
				if (req != null)
				{
					req.Abort();
				}
				throw;
			}
			catch (UriFormatException)
			{
				// A malformed address is surfaced with its referer so the caller can report the
				// page that contains it.
				throw new CrawlerURLException(url);
			}
		}

		private bool IsInCrawlPath(string url, string rootSite)
		{
			url = url.ToLower();
			rootSite = rootSite.ToLower();
			rootSite = StripFilename(rootSite);
			url = StripFilename(url);
			return url.StartsWith(rootSite);
		}

		/// <summary>
		/// Checks if an absolute URL is to a page or is missing the page.
		/// If missing the page, we don't strip off the last folder.
		/// </summary>
		public static string StripFilename(string url)
		{
			if (url.LastIndexOf(EXT_SEPERATOR) > url.LastIndexOf(PATH_SEPERATOR) &&
				url.LastIndexOf(PATH_SEPERATOR) > url.IndexOf(DOUBLE_PATH_SEPERATOR)
				+ DOUBLE_PATH_SEPERATOR.Length)
			{
				int chars = url.LastIndexOf(PATH_SEPERATOR) + PATH_SEPERATOR.Length;
				url = url.Remove(chars, url.Length - chars);
			}
			return url;
		}

		/// <summary>
		/// Checks if there is a URL which is marked to be crawled but hasn't
		/// been crawled yet.
		/// </summary>
		/// <param name="queue">Queue containing URLs yet to be crawled.</param>
		/// <param name="url">URL to check existence of in queue.</param>
		/// <returns>True if the URL supplied is in queue; otherwise, false.</returns>
		private bool IsQueued(Queue queue, string url)
		{
			// The queue is scanned linearly, so each check costs O(queue length).
			foreach (WebLink link in queue.ToArray())
			{
				if (StripSlash(link.URL).ToLower() == StripSlash(url).ToLower())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes the last / as the page name instead of the directory
		/// when we crawl an http GET Site's main page.
		/// </summary>
		private string StripSlash(string url)
		{
			// Only one trailing slash is removed, so "a/" and "a" compare equal.
			if (url.LastIndexOf(PATH_SEPERATOR) == url.Length - PATH_SEPERATOR.Length)
			{
				return url.Substring(0, url.Length - PATH_SEPERATOR.Length);
			}
			else
			{
				return url;
			}
		}

		/// <summary>
		/// Checks if a URL has been crawled in this crawl's history.
		/// </summary>
		/// <param name="sl">SortedList containing URLs which were previously crawled.</param>
		/// <param name="url">URL to check existence of in the SortedList.</param>
		/// <returns>True if the URL has been crawled; otherwise, false.</returns>
		private bool WasCrawled(SortedList sl, string url)
		{
			return sl.Contains(StripSlash(url).ToLower());
		}

		#endregion

		#region Link parsing code

		/// <summary>
		/// Normalizes a URL. Crawler will discard unmarked anchors,
		/// add root references and replace double slashes with a single slash.
		/// Specific to each webserver (if necessary) because it is possible
		/// that some servers allow bogus links that other servers do not.
		/// </summary>
		/// <param name="thisUrl">URL to normalize.</param>
		/// <param name="pageroot">Directory where the current page is stored.</param>
		/// <returns>Normalized URL; an empty string if URL was anchor and discarded.</returns>
		public static string NormalizeURL(string thisUrl, string pageroot)
		{
			// A link that is only an anchor points to the same page, so it is dropped.
			if (thisUrl.StartsWith(ANCHOR_CHAR.ToString()))
			{
				return string.Empty;
			}
			//remove stuff from pageroot, which
			//messes up parsing to get the right directory
			if (pageroot.IndexOf("?") > 0)
			{
				pageroot = pageroot.Substring(0, pageroot.IndexOf("?"));
			}
			pageroot = StripFilename(pageroot);
			string url = string.Empty;

			//some common protocols which are likely to exist on a webpage same as http
			//in that they support http-style paths. if mailto:, javascript: etc present,
			//then there's no point in crawling this.
			if (thisUrl.IndexOf(PROTOCOL_MARKER) != -1 &&
				!(thisUrl.StartsWith(HTTP_URL) || thisUrl.StartsWith(HTTPS_URL)))
			{
				return string.Empty;
			}

			if (thisUrl.StartsWith(pageroot))
			{
				url = thisUrl;
			}
			else if (thisUrl.StartsWith(PATH_SEPERATOR))
			{
				int thisFolder = pageroot.IndexOf(PATH_SEPERATOR, HTTPS_URL.Length);
				if (thisFolder != -1)
				{
					url = pageroot.Substring(0, thisFolder) + thisUrl;
				}
				else
				{
					url = pageroot + thisUrl;
				}
			}
			else if (!thisUrl.StartsWith(HTTP_URL) && !thisUrl.StartsWith(HTTPS_URL))
			{
				url = pageroot + PATH_SEPERATOR + thisUrl;
			}
			else
			{
				url = thisUrl;
			}
			if (url.IndexOf(ANCHOR_CHAR) != -1)
			{
				url = url.Substring(0, url.IndexOf(ANCHOR_CHAR));
			}

			//remove references to parents because
			//they won't be used later. ex. /Site/folder/../elsewhere
			int pos = -1;
			while ((pos = url.IndexOf(PREV_PATH)) != -1)
			{
				int parent = url.LastIndexOf(PATH_SEPERATOR, pos - (PREV_PATH.Length + 1));
				url = url.Remove(parent, pos + PREV_PATH.Length - parent);
			}

			//remove spurious paths because they
			//will be recognized as missing paths.
			url = url.Replace("/./", PATH_SEPERATOR);

			//remove double slashes after the protocol
			if (url != string.Empty)
			{
				if (url.StartsWith(HTTPS_URL))
				{
					url = HTTPS_URL + url.Replace(HTTPS_URL, string.Empty).
						Replace(DOUBLE_PATH_SEPERATOR, PATH_SEPERATOR);
				}
				else
				{
					url = HTTP_URL + url.Replace(HTTP_URL, string.Empty).
						Replace(DOUBLE_PATH_SEPERATOR, PATH_SEPERATOR);
				}
			}
			return url;
		}

		/// <summary>
		/// Gets all links (including related images, stylesheets etc) in a given HTML page.
		/// </summary>
		/// <param name="pagebody">HTML page body.</param>
		/// <param name="pageroot">Directory where the current page is stored.</param>
		private ArrayList GetLinks(string pagebody, string pageroot)
		{
			//get both links and external stuff
			ArrayList links = GetURLsFromBlocks(LINK_START, LINK_END, pagebody, pageroot);
			links.AddRange(GetURLsFromBlocks(SRC_START, SRC_END, pagebody, pageroot));
			return links;
		}

		/// <summary>
		/// Get links in specific tags, given the delimiters of the tag.
		/// </summary>
		/// <param name="startTag">Beginning tag delimiter.</param>
		/// <param name="endTag">Ending tag delimiter.</param>
		/// <param name="pagebody">HTML page body.</param>
		/// <param name="pageroot">Directory where the current page is stored.</param>
		private ArrayList GetURLsFromBlocks(string startTag, string endTag, string pagebody, string pageroot)
		{
			ArrayList urls = new ArrayList();
			int lastPage = 0;

			// The tag is matched case-insensitively, but the closing quote is looked for in the
			// original text. Only double-quoted attributes with a single space before them are
			// found.
			while ((lastPage = pagebody.ToLower().IndexOf(startTag, lastPage)) != -1)
			{
				lastPage = lastPage + startTag.Length;
				int linkEnd = pagebody.IndexOf(endTag, lastPage);
				if (linkEnd == -1)
				{
					break;
				}
				string thisUrl = pagebody.Substring(lastPage, linkEnd - lastPage);
				thisUrl = NormalizeURL(thisUrl, pageroot);
				if (thisUrl != string.Empty)
				{
					bool isException = false;
					// An exception is either a plain address prefix or, when it starts with
					// REGEX:, a case-insensitive pattern.
					foreach (string ex in this.exceptions)
					{
						if (ex.StartsWith(REGEX_KEY))
						{
							if (Regex.IsMatch(thisUrl, ex.Replace(REGEX_KEY, string.Empty),
								RegexOptions.IgnoreCase))
							{
								isException = true;
							}
						}
						else
						{
							if (thisUrl.StartsWith(ex))
							{
								isException = true;
							}
						}
					}
					if (!isException)
					{
						urls.Add(thisUrl);
					}
				}
				// The search resumes at the closing quote, because the post-increment stores
				// linkEnd before adding one.
				lastPage = linkEnd++;
			}
			return urls;
		}

		#endregion

	}
}
