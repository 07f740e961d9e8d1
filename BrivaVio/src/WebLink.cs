namespace BrivaVio
{
	/// <summary>
	/// Encapsulates a URL and referer to that URL.
	/// </summary>
	public class WebLink
	{
		private string url;
		private string referer;
		/// <summary>
		/// This is true when the link falls outside the crawl path. Such links are fetched for
		/// status only and are never parsed for further links.
		/// </summary>
		private bool external;

		/// <summary>
		/// Returns a string representing the URL referenced by this WebLink.
		/// </summary>
		public string URL
		{
			get { return this.url; }
		}

		/// <summary>
		/// Returns a string representing the URL that the URL
		/// referenced by this WebLink came from.
		/// </summary>
		public string Referer
		{
			get { return this.referer; }
		}

		/// <summary>
		/// Returns whether or not the url is outside the crawl path.
		/// </summary>
		public bool External
		{
			get { return this.external; }
		}

		/// <summary>
		/// Create a new WebLink item, bound to a specific URL and referer.
		/// </summary>
		public WebLink(string url, string referer, bool isExternal)
		{
			// The values are fixed at construction and are never changed afterwards.
			this.url = url;
			this.referer = referer;
			this.external = isExternal;
		}
	}
}
