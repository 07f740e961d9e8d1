/*
 * Design-time support for a ListBar that keeps the bar, its groups and their items in step on the
 * design surface. Initialize stores the bar and subscribes to the selection and component-change
 * services, and Dispose unsubscribes, so the other members assume Initialize has run. An "Add
 * Group" verb creates a group inside a designer transaction and selects it. When a group, an item
 * or the bar itself is removed, the owning collection is updated between change notifications so
 * the designer can record each change.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using DALMEMEX.Library;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Designer for the <c>ListBar</c> control.
	/// </summary>
	[DoNotObfuscate]	
	class ListBarDesigner: ParentControlDesigner
	{
		private ListBar bar;

		public ListBarDesigner()
		{
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection v = new DesignerVerbCollection();
				v.Add(new DesignerVerb("Add &Group", new EventHandler(OnAddGroup)));
				return v;
			}
		}

		public override ICollection AssociatedComponents 
		{
			get { return bar.Groups; }
		}


		public override void Initialize(IComponent component) 
		{
			base.Initialize (component);
			bar = (ListBar) component;
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			s.SelectionChanged += new EventHandler(s_SelectionChanged); 
			c.ComponentRemoving += new ComponentEventHandler (c_ComponentRemoving);
		}

		protected override void Dispose(bool disposing) 
		{
			if(disposing) 
			{
				ISelectionService s
					= (ISelectionService) GetService(typeof(ISelectionService));
				IComponentChangeService c
					= (IComponentChangeService) GetService(typeof(IComponentChangeService));
				s.SelectionChanged -= new EventHandler(s_SelectionChanged);	
				c.ComponentRemoving -= new ComponentEventHandler (c_ComponentRemoving);
			}
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// The point arrives in screen coordinates, hence PointToClient; returning true when the
		/// bar finds something there lets the control itself handle the mouse at that spot.
		/// </summary>
		protected override bool GetHitTest(Point point)
		{
			return (bar.HitTest (bar.PointToClient(point), true) != null);
		}

		private void s_SelectionChanged(object sender, EventArgs e)
		{
			bar.OnSelectionChanged();
		}

		private void c_ComponentRemoving(object sender, ComponentEventArgs e)
		{
			IComponentChangeService ch = (IComponentChangeService) GetService(typeof(IComponentChangeService));			
			IDesignerHost h = (IDesignerHost) GetService(typeof (IDesignerHost));
			
			// A group is detached from the bar only if the bar owns it, and the early return skips
			// the later checks for that component.
			if (e.Component is ListBarGroup) 
			{
				ListBarGroup g = (ListBarGroup) e.Component;
				if (bar.Groups.Contains (g)) 
				{
					ch.OnComponentChanging (bar, null);
					bar.Groups.Remove (g);			

					ch.OnComponentChanged(bar, null, null, null) ;				
					return;
				}
			}

			if (e.Component is ListBarItem) 
			{
				ListBarItem i = (ListBarItem) e.Component;

				// Each group is checked, and every group that holds the item loses it under its
				// own changing/changed pair.
				for (int bt = bar.Groups.Count - 1;bt >= 0 ; bt--) 
				{
					ListBarGroup g = bar.Groups[bt];
					if (g.Items.Contains (i)) 
					{
						ch.OnComponentChanging (g, null);
						g.Items.Remove (i);
						ch.OnComponentChanged (g, null, null, null);
					}
				}
			}

			if (e.Component == bar) 
			{
				// Groups are removed last to first so each index stays valid as Remove shrinks the
				// collection; each group is also destroyed on the host.
				for (int bt = bar.Groups.Count - 1; bt >= 0; bt--) 
				{
					ListBarGroup g = bar.Groups[bt];
					ch.OnComponentChanging (bar, null);
					bar.Groups.Remove (g);
					h.DestroyComponent (g);
					ch.OnComponentChanged(bar, null, null, null) ;					
				}
			}
		}

		private void OnAddGroup(object sender, EventArgs e)
		{
			ListBarGroup g = new ListBarGroup();
			IDesignerHost h = (IDesignerHost) GetService(typeof (IDesignerHost));
			IComponentChangeService ch = (IComponentChangeService) GetService(typeof(IComponentChangeService));

			// Create transaction
			//
			DesignerTransaction t = h.CreateTransaction("Add Group");

			// Add the group
			//
			g = (ListBarGroup) h.CreateComponent(typeof(ListBarGroup));
			// The changing/changed pair around Add falls inside the open transaction, so creating
			// and adding the group commit as one step.
			ch.OnComponentChanging (bar, null);
			bar.Groups.Add (g);
			ch.OnComponentChanged(bar, null, null, null) ;

			// Commit transaction
			t.Commit();

			// Select group
			//
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			// Selecting the new group makes it the component shown for editing right after the
			// verb runs.
			s.SetSelectedComponents (new object[] { g });
		}
	}
}
