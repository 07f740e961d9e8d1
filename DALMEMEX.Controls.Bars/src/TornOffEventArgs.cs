using System;

namespace DALMEMEX.Controls.Bars
{
	public class TornOffEventArgs : EventArgs
	{
		private readonly FloatingForm form;

		public TornOffEventArgs(FloatingForm form) { this.form = form; }

		/// <summary>
		/// The window the torn-off bar now floats in.
		/// </summary>
		public FloatingForm FloatingForm { get { return form; } }
	}
}
