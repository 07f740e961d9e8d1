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
	/// Represents a ViewBar designer
	/// </summary>
	[DoNotObfuscateAttribute]
	internal class ViewBarDesigner : ParentControlDesigner {
		private ViewBar bar;

		/// <summary>
		/// Creates a new instance of this type
		/// </summary>
		public ViewBarDesigner() {
		}

		#region Properties
		/// <summary>
		/// Gets the design time verbs
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = new DesignerVerbCollection();

				verbs.Add(new DesignerVerb("Add &Page", new EventHandler(OnAddPage)));

				return verbs;
			}
		}

		/// <summary>
		/// Gets the associated components for a style designer
		/// </summary>
		public override ICollection AssociatedComponents {
			// Pages are reported as associated components so that copy and move operations on the
			// bar carry its pages with it.
			get { return bar.Pages; }
		}
		#endregion

		#region Overrides/Events
		///<summary>
		///This method associates the specified component with the designer object and also connects any events that the designer requires.
		///</summary>
		///
		///<param name='component'>The component to which the designer should be associated. </param>
		public override void Initialize(IComponent component) {
			base.Initialize(component);

			bar = (ViewBar) component;
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			c.ComponentRemoving += new ComponentEventHandler(c_ComponentRemoving);
		}


		// this is so the dual-collection prevents the designer from removing items
		private void c_ComponentRemoving(object sender, ComponentEventArgs e) {
			// ComponentRemoving fires for every component on the design surface. Only pages in this
			// bar's collection are handled (an unselected page has no parent), so designers of
			// other ViewBars ignore the event.
			if ((e.Component is ViewBarPage) && bar.Pages.Contains(e.Component as ViewBarPage)) {
				bar.Pages.Remove(e.Component as ViewBarPage);
			}
		}

		/// <summary>
		/// Determines what portion of a component's client area is on top of other non-client areas of the component.
		/// </summary>
		/// <param name="point">The point being tested.</param>
		/// <returns>true if the point is a part of the control's display; otherwise, false.</returns>
		protected override bool GetHitTest(Point point) {
			// The screen point is passed on as-is. CommandBarDesigner converts to client
			// coordinates first.
			return bar.ProcessHitTest(point);
		}

		///<summary>
		///This method performs any additional processing when a component is first created 
		///</summary>
		///
		///<param name='defaultValues'>The property values to assign to the component.</param>
		public override void InitializeNewComponent(IDictionary defaultValues) {
			base.InitializeNewComponent (defaultValues);

			// A newly dropped ViewBar starts with one page, added through the same undoable path
			// as the Add Page verb. This runs only for new components, not when the form is loaded
			// from code.
			OnAddPage(this, EventArgs.Empty);
		}

		private void OnAddPage(object sender, EventArgs e) {
			ViewBarPage page = new ViewBarPage();
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
			IComponentChangeService c = (IComponentChangeService) GetService(typeof(IComponentChangeService));
			DesignerTransaction trans = host.CreateTransaction("Add Page");
			page = (ViewBarPage) host.CreateComponent(typeof(ViewBarPage));
			c.OnComponentChanging(bar, null);
			bar.Pages.Add(page);
			c.OnComponentChanged(bar, null, null, null);
			trans.Commit();
			ISelectionService s = (ISelectionService) GetService(typeof(ISelectionService));
			s.SetSelectedComponents(new object[] {page});
		}
		#endregion
	}
}
