using System;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Contains event data for the ListBar's Expanded and Expanding events.
	/// </summary>
	public class ExpandedEventArgs : EventArgs
	{
		/// <summary>
		/// Defaults to false, so the ListBar refreshes on each change unless a handler opts out by
		/// setting DoNotUpdate.
		/// </summary>
		private bool m_doNotUpdate = false;
		
		public ExpandedEventArgs()
		{
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether to suspend displaying the new group.
		/// </summary>
		/// <value>
		/// true if the new group display should not be updated; otherwise, false.
		/// </value>
		/// <remarks>
        /// Set this property to true to avoid having the ListBar be displayed
		/// while you are processing in the Expanded or Expanding event.  You would
		/// have to call Refresh() explicitly in order for the display of changes you
		/// makes in the ListGroup to occur.  If you attempt to update the group without
		/// making "DoNotUpdate" true, then the ListBar is refreshed on each call, which is
		/// usually not desirable.
		/// </remarks>
		public bool DoNotUpdate
		{
			get { return m_doNotUpdate; }
			// When set to true, changes made in the handler stay undrawn until Refresh() is called
			// explicitly.
			set { m_doNotUpdate = value;  }
		}
	}
}
