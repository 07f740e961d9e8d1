/*
 * Carries the page being displayed to a handler, which may set Cancel, DisableBack or DisableNext;
 * all three start false, and only Page is fixed at construction.
 */
using System;

namespace WizardControl
{

public class WizardPageDisplayedEventArgs : EventArgs
{
	private WizardPage _Page;
	private bool _Cancel;
	private bool _DisableBack;
	private bool _DisableNext;

	public WizardPageDisplayedEventArgs(WizardPage Page)
	{
		_Page = Page;
	}
	public WizardPage Page
	{
		get
		{
			return _Page;
		}
	}
	public bool Cancel
	{
		get
		{
			return _Cancel;
		}
		set
		{
			_Cancel = value;
		}
	}
	public bool DisableBack
	{
		get
		{
			return _DisableBack;
		}
		set
		{
			_DisableBack = value;
		}
	}
	public bool DisableNext
	{
		get
		{
			return _DisableNext;
		}
		set
		{
			_DisableNext = value;
		}
	}
}

}	// namespace WizardControl
