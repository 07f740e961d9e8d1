using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Microsoft.Win32;


namespace DALMEMEX.Controls.Bars {
	/// <summary>
	/// Represents the CommandContextMenu Designer
	/// </summary>
	[DALMEMEX.Library.DoNotObfuscateAttribute]
	internal class CommandContextMenuDesigner : ComponentDesigner {
		private CommandContextMenu menu;
		private bool firstTime = true;

		/// <summary>
		/// Creates a new instance of this type
		/// </summary>
		public CommandContextMenuDesigner(){
			// CreateSubKey opens the current-user key, or creates it when it is absent.
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\DALMEMEX");
			
			try {
				// A missing value makes ToString throw, and text that is not a boolean makes Parse
				// throw. Both are swallowed, which leaves firstTime true so the welcome notice is
				// shown.
				firstTime = bool.Parse(key.GetValue("FirstTime").ToString());
			}
			catch (Exception) {}
			finally {
				key.Close();
			}
		}


		///<summary>
		///This method associates the specified component with the designer object and also connects any events that the designer requires.
		///</summary>
		///
		///<param name='component'>The component to which the designer should be associated. </param>
		public override void Initialize(IComponent component) {
			base.Initialize (component);
			menu = (CommandContextMenu) component;
		}

		#region Properties

		/// <summary>
		/// Gets the design time verbs
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = new DesignerVerbCollection();

				verbs.Add(new DesignerVerb("Live Mode", new EventHandler(OnLiveMode)));

				return verbs;
			}
		}

		/// <summary>
		/// Gets the associated components for a style designer
		/// </summary>
		public override System.Collections.ICollection AssociatedComponents {
			get {
				return menu.Items;
			}
		}
		#endregion

		private void OnLiveMode(object sender, EventArgs e) {
			IDesignerHost host = (IDesignerHost) this.GetService(typeof(IDesignerHost));
			// Live mode needs a Control at the root, such as a Form or UserControl. A component
			// root gets the explanatory message instead.
			Control c = host.RootComponent as Control;
			if (c != null) {
				// The welcome notice appears once per Windows user. SetValue stores the boolean as
				// its text "False", which bool.Parse reads back in later sessions.
				if (firstTime == true) {
					DALMEMEX.Library.Msg.Notify(c, "CommandContextMenu Designer", "Welcome to Live Mode. In this special mode, you can preview your menu and add events to items by clicking them. To quit, simply click outside the menu.");
					firstTime = false;

					RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\DALMEMEX");
					key.SetValue("FirstTime", firstTime);
					key.Close();
				}
				
				// Show returns the item that was clicked. It returns null when the user clicks
				// outside the menu.
				CommandBarItem item = menu.Show(c, new Point(0, 0));

				// Only items sited on the design surface can be selected. An unsited item is left
				// alone.
				if ((item != null) && (item.Site != null)) {
					ISelectionService s = (ISelectionService) this.GetService(typeof(ISelectionService));
					s.SetSelectedComponents(new object[]{item});
				}
			}
			else {
				DALMEMEX.Library.Msg.Notify(null, "CommandContextMenu Designer", "You can only use Live Mode in a Form designer or a UserControl designer.");
			}
		}
	}
}
