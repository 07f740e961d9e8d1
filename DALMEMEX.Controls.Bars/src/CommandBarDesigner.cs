using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars {
	/// <summary>
	/// Represents a CommandBar designer
	/// </summary>
	[DoNotObfuscateAttribute]
	internal class CommandBarDesigner : ParentControlDesigner {
		/// <summary>
		/// Set in Initialize. AssociatedComponents, GetHitTest and the event handlers all read it.
		/// </summary>
		private CommandBar bar;

		/// <summary>
		/// Creates a new instance of this type
		/// </summary>
		public CommandBarDesigner() {
		}

		#region Properties
		/// <summary>
		/// Gets the design time verbs
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = new DesignerVerbCollection();

				verbs.Add(new DesignerVerb("Add &Button", new EventHandler(OnAddButton)));
				verbs.Add(new DesignerVerb("Add &Combo Box", new EventHandler(OnAddCombo)));
				verbs.Add(new DesignerVerb("Add &Separator", new EventHandler(OnAddSep)));
				verbs.Add(new DesignerVerb("Add &Label", new EventHandler(OnAddLabel)));

				return verbs;
			}
		}

		/// <summary>
		/// Gets the associated components for a style designer
		/// </summary>
		public override ICollection AssociatedComponents {
			get { return bar.Items; }
		}

		/// <summary>
		/// Gets the selection rules
		/// </summary>
		public override SelectionRules SelectionRules {
			get {
				SelectionRules rules = SelectionRules.Visible;

				// A bar hosted by a CommandBarDock is locked in place. A free bar can be moved,
				// and resized only by its left and right edges.
				if ((bar != null) && (bar.Parent is CommandBarDock)) {
					rules |= SelectionRules.Locked;
				}
				else {
					rules |= SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
				}

				return rules;
			}
		}
		#endregion

		#region Initialize/Destroy
		///<summary>
		///This method associates the specified component with the designer object and also connects any events that the designer requires.
		///</summary>
		///
		///<param name='component'>The component to which the designer should be associated. </param>
		public override void Initialize(IComponent component) {
			base.Initialize(component);

			bar = (CommandBar) component;
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			// These handlers are unhooked in Dispose, so any handler added here must also be
			// removed there.
			s.SelectionChanged += new EventHandler(s_SelectionChanged);
			c.ComponentRemoving += new ComponentEventHandler(c_ComponentRemoving);
		}

		/// <summary>
		/// Releases the unmanaged resources and optionally releases managed code.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
				IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
				// Unsubscribing with a new delegate works because delegates compare equal when
				// their target and method match.
				s.SelectionChanged -= new EventHandler(s_SelectionChanged);
				c.ComponentRemoving -= new ComponentEventHandler(c_ComponentRemoving);
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Determines what portion of a component's client area is on top of other non-client areas of the component.
		/// </summary>
		/// <param name="point">The point being tested.</param>
		/// <returns>true if the point is a part of the control's display; otherwise, false.</returns>
		protected override bool GetHitTest(Point point) {
			// GetHitTest receives screen coordinates, so the point is converted to client
			// coordinates first. HitTest gives -1 when no item is under the point. Over an item,
			// the mouse goes to the control instead of the designer.
			return bar.HitTest(bar.PointToClient(point), true) > -1;
		}
		#endregion

		#region Events
		// this is so the control redraws the selection
		private void s_SelectionChanged(object sender, EventArgs e) {
			bar.OnSelectionChanged();
		}

		// this is so the dual-collection prevents the designer from removing items
		private void c_ComponentRemoving(object sender, ComponentEventArgs e) {
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));

			// An item deleted on its own is also taken out of Items. The changing and changed
			// notifications let serialization and undo record the collection edit.
			if (e.Component is CommandBarItem) {
				CommandBarItem i = (CommandBarItem) e.Component;

				if (bar.Items.Contains(i)) {
					c.OnComponentChanging(bar, null);
					bar.Items.Remove(i);
					c.OnComponentChanged(bar, null, null, null);
				}
			}
			else if (e.Component == bar) {
				for (int i = bar.Items.Count - 1; i >= 0; i--) {
					CommandBarItem it = bar.Items[i];
					c.OnComponentChanging(bar, null);
					bar.Items.Remove(it);
					// DestroyComponent raises ComponentRemoving again for this item. It is already
					// out of Items at that point, so the first branch finds nothing to remove.
					host.DestroyComponent(it);
					c.OnComponentChanged(bar, null, null, null);
				}
			}
		}

		/// <summary>
		/// All four Add verbs follow the same order: open a transaction, create a sited component
		/// through the host, add it inside change notifications, commit, then select it.
		/// </summary>
		private void OnAddButton(object sender, EventArgs e) {
			CommandBarButtonItem item = new CommandBarButtonItem();
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			// The transaction makes creating the component and adding it to Items one undo step.
			DesignerTransaction trans = host.CreateTransaction("Add Button");
			item = (CommandBarButtonItem) host.CreateComponent(typeof(CommandBarButtonItem));
			c.OnComponentChanging(bar, null);
			bar.Items.Add(item);
			c.OnComponentChanged(bar, null, null, null);
			trans.Commit();
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			// The new item is selected so the property grid shows it straight away.
			s.SetSelectedComponents(new object[] {item});
		}
		private void OnAddCombo(object sender, EventArgs e) {
			CommandBarComboItem item = new CommandBarComboItem();
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction trans = host.CreateTransaction("Add Combo");
			item = (CommandBarComboItem) host.CreateComponent(typeof(CommandBarComboItem));
			c.OnComponentChanging(bar, null);
			bar.Items.Add(item);
			c.OnComponentChanged(bar, null, null, null);
			trans.Commit();
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			s.SetSelectedComponents(new object[] {item});
		}
		private void OnAddSep(object sender, EventArgs e) {
			CommandBarSeparatorItem item = new CommandBarSeparatorItem();
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction trans = host.CreateTransaction("Add Separator");
			item = (CommandBarSeparatorItem) host.CreateComponent(typeof(CommandBarSeparatorItem));
			c.OnComponentChanging(bar, null);
			bar.Items.Add(item);
			c.OnComponentChanged(bar, null, null, null);
			trans.Commit();
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			s.SetSelectedComponents(new object[] {item});
		}
		private void OnAddLabel(object sender, EventArgs e) {
			CommandBarLabelItem item = new CommandBarLabelItem();
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction trans = host.CreateTransaction("Add Label");
			item = (CommandBarLabelItem) host.CreateComponent(typeof(CommandBarLabelItem));
			c.OnComponentChanging(bar, null);
			bar.Items.Add(item);
			c.OnComponentChanged(bar, null, null, null);
			trans.Commit();
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			s.SetSelectedComponents(new object[] {item});
		}
		#endregion
	}
}
