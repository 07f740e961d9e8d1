using System;

namespace BrivaVio
{
	/// <summary>
	/// Exceptions that occur when the crawler tries to process
	/// a URL which is in a bad format.
	/// </summary>
	public class CrawlerURLException : Exception
	{
		/// <summary>
		/// This is the link that failed, and it also keeps the page that referred to it.
		/// </summary>
		private WebLink url;

		/// <summary>
		/// Returns the URL that caused the exception.
		/// </summary>
		public string URL
		{
			get { return url.URL; }
		}

		/// <summary>
		/// Returns the referrer URL to the URL that caused the exception,
		/// as seen by the crawler.
		/// </summary>
		public string Referrer
		{
			get { return url.Referer; }
		}

		/// <summary>
		/// Creates a new CrawlerURLException of the specified WebLink.
		/// </summary>
		/// <param name="offendingLink">WebLink item causing the exception.</param>
		public CrawlerURLException(WebLink offendingLink)
		{
			// The exception message is left at the base default. Only URL and Referrer describe
			// the failure.
			this.url = offendingLink;
		}
	}
}
