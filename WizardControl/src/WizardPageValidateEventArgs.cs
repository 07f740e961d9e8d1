/*
 * Lets a validation handler mark a page invalid by clearing Valid, which starts true, or replace
 * the NextPage value the caller supplied.
 */
using System;

namespace WizardControl
{

public class WizardPageValidateEventArgs : EventArgs
{
	private WizardPage _Page;
	private bool _Valid;
	private int _NextPage;

	public WizardPageValidateEventArgs(WizardPage Page, int NextPage)
	{
		_Valid = true;
		_NextPage = -1;
		_Page = Page;
		_NextPage = NextPage;
	}
	public WizardPage Page
	{
		get
		{
			return _Page;
		}
	}
	public bool Valid
	{
		get
		{
			return _Valid;
		}
		set
		{
			_Valid = value;
		}
	}
	public int NextPage {
		get {
			return _NextPage;
		}
		set {
			_NextPage = value;
		}
	}
}

}	// namespace WizardControl
