/*
 * Carries a page to a handler together with BackSteps, a step count that starts at 1 and that the
 * handler can change.
 */
using System;

namespace WizardControl
{

public class WizardPageEventArgs : EventArgs
{
	private WizardPage _Page;
	private int _BackSteps;
	public WizardPageEventArgs(WizardPage Page)
	{
		_Page = Page;
		_BackSteps = 1;
	}
	public WizardPage Page
	{
		get
		{
			return _Page;
		}
	}
	public int BackSteps
	{
		get
		{
			return _BackSteps;
		}
		set
		{
			_BackSteps = value;
		}
	}
}

}	// namespace WizardControl
