/*
 * Adds design-time verbs to a CommandBarButtonItem so that child items of four kinds can be added
 * to its Items collection. Initialize keeps the designed component in btn. Each verb handler then
 * creates the child through the designer host inside a transaction, wraps the Items change in
 * change-service notifications, commits, and selects the new child. The four handlers differ only
 * in the item type and the transaction name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DALMEMEX.Controls.Bars
{
	[DALMEMEX.Library.DoNotObfuscate]
	internal class CommandBarButtonItemDesigner : System.ComponentModel.Design.ComponentDesigner
	{
		/// <summary>
		/// The component being designed, set by Initialize. Every verb handler adds to its Items,
		/// so Initialize must run before any verb is invoked.
		/// </summary>
		CommandBarButtonItem btn;
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			// A new collection is built on every read. The ampersand in each caption marks the
			// following letter as the access key in the verb menu.
			get
			{
                               DesignerVerbCollection dvCollect = new DesignerVerbCollection();
                               dvCollect.Add(new DesignerVerb("Add &Button", new EventHandler(this.OnAddButton)));
                               dvCollect.Add(new DesignerVerb("Add &Combo Box", new EventHandler(this.OnAddCombo)));
                               dvCollect.Add(new DesignerVerb("Add &Separator", new EventHandler(this.OnAddSep)));
                               dvCollect.Add(new DesignerVerb("Add &Label", new EventHandler(this.OnAddLabel)));
                               return dvCollect;				
			}
		}
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			// The cast throws if this designer is attached to a component that is not a
			// CommandBarButtonItem.
			btn = (CommandBarButtonItem) component;
		}
		private void OnAddButton(object sender, EventArgs e)
		{
			CommandBarButtonItem item = new CommandBarButtonItem();
			IDesignerHost designer = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			// Wrapping the work in one transaction lets the designer undo the whole add as a
			// single step.
			DesignerTransaction transaction = designer.CreateTransaction("Add Button");
			// Creating the component through the host sites it on the design surface and gives it
			// a name.
			item = (CommandBarButtonItem) designer.CreateComponent(typeof(CommandBarButtonItem));
			// OnComponentChanging must come before the Items change and OnComponentChanged after
			// it, so that undo and code serialization record the new child of btn.
			changeService.OnComponentChanging(btn, null);
			btn.Items.Add(item);
			changeService.OnComponentChanged(btn, null, null, null);
			transaction.Commit();

			// Selecting the new item shows it in the property grid straight after it is added.
			ISelectionService selectService = (ISelectionService) this.GetService(typeof(ISelectionService));
			selectService.SetSelectedComponents(new object[] {item});
		}
		private void OnAddCombo(object sender, EventArgs e)
		{
			CommandBarComboItem item = new CommandBarComboItem();
			IDesignerHost designer = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction transaction = designer.CreateTransaction("Add Combo");
			item = (CommandBarComboItem) designer.CreateComponent(typeof(CommandBarComboItem));
			changeService.OnComponentChanging(btn, null);
			btn.Items.Add(item);
			changeService.OnComponentChanged(btn, null, null, null);
			transaction.Commit();

			ISelectionService selectService = (ISelectionService) this.GetService(typeof(ISelectionService));
			selectService.SetSelectedComponents(new object[] {item});			
		}
		private void OnAddSep(object sender, EventArgs e)
		{
			CommandBarSeparatorItem item = new CommandBarSeparatorItem();
			IDesignerHost designer = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction transaction = designer.CreateTransaction("Add Separator");
			item = (CommandBarSeparatorItem) designer.CreateComponent(typeof(CommandBarSeparatorItem));
			changeService.OnComponentChanging(btn, null);
			btn.Items.Add(item);
			changeService.OnComponentChanged(btn, null, null, null);
			transaction.Commit();

			ISelectionService selectService = (ISelectionService) this.GetService(typeof(ISelectionService));
			selectService.SetSelectedComponents(new object[] {item});

		}
		private void OnAddLabel(object sender, EventArgs e)
		{
			CommandBarLabelItem item = new CommandBarLabelItem();
			IDesignerHost designer = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction transaction = designer.CreateTransaction("Add Label");
			item = (CommandBarLabelItem) designer.CreateComponent(typeof(CommandBarLabelItem));
			changeService.OnComponentChanging(btn, null);
			btn.Items.Add(item);
			changeService.OnComponentChanged(btn, null, null, null);
			transaction.Commit();

			ISelectionService selectService = (ISelectionService) this.GetService(typeof(ISelectionService));
			selectService.SetSelectedComponents(new object[] {item});

		}
	}
}
