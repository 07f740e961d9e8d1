/*
 * Collects name and value pairs for a summary, along with an introduction text and a BackSteps
 * count that defaults to 1; the pairs go into an internal Hashtable that other code in the
 * assembly can read.
 */
using System;
using System.Collections;

namespace WizardControl
{

public class WizardPageSummaryEventArgs : EventArgs
{
	internal Hashtable h;
	private int _BackSteps;
	private string _NameValueIntroduction;

	public string NameValueIntroduction
	{
		get
		{
			return _NameValueIntroduction;
		}
		set
		{
			_NameValueIntroduction = value;
		}
	}

	public WizardPageSummaryEventArgs()
	{
		_BackSteps = 1;
		_NameValueIntroduction = "You chose the following settings:";
		h = new Hashtable();
	}
	
	public void AddNameValuePair(string Name, string Value)
	{
		// Hashtable.Add throws ArgumentException when Name is already present, and
		// ArgumentNullException when it is null.
		h.Add(Name, Value);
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
