/*
 * Keeps a wizard's pages in CollectionBase's list and calls the owning Wizard's PageAdded or
 * PageRemoved after each Add, Insert or Remove so the wizard can react.
 */
using System;
using System.Collections;

namespace WizardControl
{
	public class WizardPageCollection: CollectionBase
	{
	  private Wizard Wizard;
		internal WizardPageCollection(Wizard Wizard) : base()
		{
		  this.Wizard = Wizard;
		}

		public int Add(WizardPage Page)
		{
			int intResult = List.Add(Page);
			Wizard.PageAdded(Page);
			return intResult;
		}

		public WizardPage this[int Index] {
			get {
				return (WizardPage)List[Index];
			}
		}

	    public void Insert(int Index, WizardPage Page)
	    {
			List.Insert(Index, Page);
		    Wizard.PageAdded(Page);
	    }

	    public void Remove(WizardPage Page)
	    {
			// The index is read before removal, since PageRemoved is given the position the page
			// held.
			int intIndex = List.IndexOf(Page);
			List.Remove(Page);
			Wizard.PageRemoved(Page, intIndex);
	    }

	    public bool Contains(WizardPage Page)
	    {
		    return List.Contains(Page);
	    }

	    public int IndexOf(WizardPage Page)
	    {
		    return List.IndexOf(Page);
	    }
	}

}
