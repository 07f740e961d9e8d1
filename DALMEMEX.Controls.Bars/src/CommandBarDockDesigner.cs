/*
 * Provides design-time support for a CommandBarDock. It accepts only CommandBar controls as
 * children and keeps the dock itself visible but locked in place. It also offers an "Add
 * CommandBar" verb that creates a new bar in the dock's next free row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using DALMEMEX.Library;
namespace DALMEMEX.Controls.Bars{
	/// <summary>
	/// Designer for the container of tool/menu bar controls.
	/// </summary>
	[DoNotObfuscate]
	class CommandBarDockDesigner : ParentControlDesigner
	{
		#region Methods & Events
		private DesignerVerbCollection verbs;
		/// <summary>
		/// Stuff.
		/// </summary>
		public CommandBarDockDesigner()
		{	
			verbs = new DesignerVerbCollection();

			// The verb list is built once and the same collection is returned on every request.
			verbs.Add(new DesignerVerb("Add CommandBar", new EventHandler(OnVerbAdd)));
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				return SelectionRules.Visible | SelectionRules.Locked;
			}
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public override bool CanParent(Control control)
		{
			// Rejects any dragged control that isn't a CommandBar, so the dock holds bars only.
			return control is CommandBar;
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="controlDesigner"></param>
		/// <returns></returns>
		public override bool CanParent(ControlDesigner controlDesigner)
		{
			return CanParent(controlDesigner.Control);
		}
		/// <summary>
		/// Stuff.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				return verbs;
			}
		}
		#region Initialize, ...
		CommandBarDock dock;
		/// <summary>
		/// Stuff.
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			// Keeps the typed dock for OnVerbAdd, which needs it after initialization.
			dock = (CommandBarDock)component;
		}
		private void OnVerbAdd(object sender, EventArgs e)
		{
			IDesignerHost dh = (IDesignerHost)GetService(typeof(IDesignerHost));
			IComponentChangeService ccs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			// The host creates the bar so it is sited and named for code serialization.
			CommandBar cb = (CommandBar)dh.CreateComponent(typeof(CommandBar));
			cb.RowNumber = dock.GetFreeRow();
			// The add is wrapped in changing and changed notifications, so the designer records
			// the new control and marks the form modified.
			ccs.OnComponentChanging(dock, null);
			dock.Controls.Add(cb);
			ccs.OnComponentChanged(dock, null, null, null);
		}
		
		#endregion
		#endregion
	}
}
