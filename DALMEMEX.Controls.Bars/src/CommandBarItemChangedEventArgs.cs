/*
 * Event data carrying one settable flag, seeded by the constructor, that records whether a changed
 * command bar item's size changed.
 */
using System;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	public class CommandBarItemChangedEventArgs : EventArgs
	{
		private bool sizeChanged;
		
		public bool SizeChanged
		{
			get{return sizeChanged;}
			set{sizeChanged = value;}
		}

		public CommandBarItemChangedEventArgs(bool sizeChanged)
		{
			this.sizeChanged = sizeChanged;
		}

	}
	
}
