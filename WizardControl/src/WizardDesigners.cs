// Designer Code
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WizardControl {

/// <summary>
/// Design-time designer for Wizard: it tracks whether any page is selected so it can frame the
/// first page, and it offers the Fit Form verb.
/// </summary>
internal class WizardDesigner : ParentControlDesigner
{
	/// <summary>
	/// True while at least one of the Wizard's pages is selected in the designer; OnPaintAdornments
	/// reads it.
	/// </summary>
	bool showAdornments;
	private Wizard Wizard;

	public WizardDesigner() : base() {}
	
	//Hit test only so that we don't select the top frame
	protected override bool GetHitTest(Point point)
	{
		// The point arrives in screen coordinates, and the buttons' Bounds are relative to the
		// Wizard, so it is converted first.
		point = Wizard.PointToClient(point);
		Rectangle r1 = Wizard.btnBack.Bounds;
		// Returning true lets Back and Next take mouse input at design time; any other point,
		// including the Cancel button, stays with the designer.
		if(r1.Contains(point)) return (true);
		Rectangle r2 = Wizard.btnNext.Bounds;
		if(r2.Contains(point)) return (true);
		return (false);		
	}

	public override void Initialize(IComponent component)
	{
		base.Initialize(component);
		// Every other member uses this cached Wizard, so they depend on Initialize having run
		// first.
		this.Wizard = (Wizard)component;

		ISelectionService slsrv = (ISelectionService)GetService(
			typeof(ISelectionService));

		// Dispose removes this handler; if it stayed, the selection service would keep referencing
		// the designer.
		slsrv.SelectionChanged += new EventHandler(OnSelectionChanged);
	}

	private void OnSelectionChanged(object sender, EventArgs e)
	{
		ISelectionService slsrv = (ISelectionService)sender;
		bool showAdorn = false;

		// Any one selected page is enough to turn the adornment on.
		foreach(WizardPage page in Wizard.Pages)
		{
			if (slsrv.GetComponentSelected (page))
			{
				showAdorn = true;
			}
		}

		// The Wizard is repainted only when the flag flips, so selection changes between pages do
		// not trigger a redraw.
		if (showAdorn != showAdornments)
		{
			showAdornments = showAdorn;
			Wizard.Invalidate ();
		}
	}

	public override DesignerVerbCollection Verbs
	{
		get
		{
			// A new collection is built on each read, and Fit Form is its only verb; OnAddPage is
			// not offered here.
			DesignerVerbCollection verbs = new DesignerVerbCollection ();
			verbs.Add (new DesignerVerb ("Fit Form", new EventHandler (
				OnFitForm)));

			return verbs;
		}
	}

	internal void OnFitForm(object sender, EventArgs e)
	{
		IComponentChangeService ccsrv = (IComponentChangeService) GetService(
			typeof(IComponentChangeService));

		// Each Changing/Changed pair tells the designer host that a component changed, so the edit
		// can be undone and serialized.
		ccsrv.OnComponentChanging(this.Wizard, null);
		Wizard.Location = new Point(0, 0);
		ccsrv.OnComponentChanged(this.Wizard, null, null, null);

		if(Wizard.ParentForm != null)
		{
			ccsrv.OnComponentChanging(Wizard.ParentForm, null);
			// With the Wizard moved to the origin, sizing the form's client area to the Wizard
			// makes the Wizard fill the form exactly.
			Wizard.ParentForm.ClientSize = Wizard.Size;
			Wizard.ParentForm.FormBorderStyle = FormBorderStyle.FixedDialog;
			ccsrv.OnComponentChanged(Wizard.ParentForm, null, null, null);
		}
	}

	internal void OnAddPage(object sender, EventArgs e)
	{
		IDesignerHost host = (IDesignerHost)GetService(
			typeof(IDesignerHost));

		IComponentChangeService ccsrv = (IComponentChangeService) GetService(
			typeof(IComponentChangeService));

		ISelectionService slsrv = (ISelectionService) GetService(
			typeof(ISelectionService));

		// The transaction groups the component creation and the Pages change into one undoable
		// step.
		DesignerTransaction tr = host.CreateTransaction ("Add Wizard Page");

		WizardPage newPage = (WizardPage)host.CreateComponent (
			typeof (WizardPage));

		ccsrv.OnComponentChanging(Wizard, TypeDescriptor.GetProperties(
			Wizard)["Pages"]);
		this.Wizard.Pages.Add (newPage);
		// The selected index is set to the new page's position, for example 3 when it becomes the
		// fourth page, so that UpdatePage shows it.
		this.Wizard.intSelectedPage = this.Wizard.Pages.IndexOf(newPage);
		ccsrv.OnComponentChanged(Wizard, TypeDescriptor.GetProperties(
			Wizard)["Pages"], null, null);

		tr.Commit ();
		this.Wizard.UpdatePage();

		System.Collections.ArrayList newSelection = new
			System.Collections.ArrayList();
		newSelection.Add(newPage);
		// Selecting the new page also raises SelectionChanged, which turns showAdornments on.
		slsrv.SetSelectedComponents (newSelection);
	}

	protected override void Dispose(bool disposing)
	{
		ISelectionService slsrv = (ISelectionService)GetService(
			typeof(ISelectionService));

		slsrv.SelectionChanged -= new EventHandler(OnSelectionChanged);

		base.Dispose (disposing);
	}

	// Placing the frame control in "dragging" mode while a drag with right mouse
	// button is going on results in the frame being moved back and forth
	// erratically (due to constant calls to OnMouseDragMove)
	protected override void OnMouseDragEnd (bool cancel)
	{
		base.OnMouseDragEnd (true);
	}

	protected override void OnPaintAdornments (PaintEventArgs pe)
	{
		base.OnPaintAdornments (pe);

		if(showAdornments && Wizard.Pages.Count != 0)
		{
			// Pages[0] is framed whichever page is selected; inflating by 5 turns bounds
			// 10,10,200,100 into 5,5,210,110.
			Rectangle r1 = Wizard.Pages[0].Bounds;
			Rectangle r2 = Wizard.Pages[0].Bounds;
			r2.Inflate (5,5);

			ControlPaint.DrawSelectionFrame (pe.Graphics, false, r2, r1,
				this.Wizard.BackColor);

			return;
		}
		return;
	}
}

//Designer for all of the Wizard Pages

internal class WizardPageDesigner : ParentControlDesigner
{
	public WizardPageDesigner () {}

	/// <summary>
	/// Visible alone lets a page be selected but not moved or resized.
	/// </summary>
	public override SelectionRules SelectionRules {
		get { return SelectionRules.Visible; }
	}

	public override bool CanBeParentedTo (IDesigner parentDesigner)
	{
		// In the designer, pages can be placed only inside a Wizard.
		return (parentDesigner is WizardDesigner);
	}
}

}
