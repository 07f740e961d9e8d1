/*
 * Lets a Wizard's child controls be only its Back, Next and Cancel buttons or WizardPage
 * instances, and keeps the owner's Pages list in step as pages are added to or removed from the
 * collection.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WizardControl {
internal class WizardControlCollection : Control.ControlCollection
{
	private Wizard Wizard;
	public WizardControlCollection(Wizard Owner) : base(Owner)
	{
		this.Wizard = Owner;
	}

	public override void Add(Control Value)
	{
		if (Value == this.Wizard.btnBack || Value == this.Wizard.btnNext || Value == this.Wizard.btnCancel) {	
			base.Add(Value);
		}
		else if (!(Value is WizardPage)) {
			throw new ArgumentException("Control is not a WizardPage.");
		}
		else {
			// Pages already listed are skipped so each page appears in Pages once.
			if (!this.Wizard.Pages.Contains((WizardPage) Value)) {
				this.Wizard.Pages.Add((WizardPage) Value);
			}
			base.Add(Value);
		}
	}

	public override void Remove(Control Value)
	{
		base.Remove(Value);
		if (Value is WizardPage && this.Wizard.Pages.Contains((WizardPage)Value)) {
			this.Wizard.Pages.Remove((WizardPage)Value);
		}
	}
}

}
