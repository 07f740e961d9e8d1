using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Design;

using DALMEMEX.Library;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Designer methods for the CommandBarManager object.
	/// </summary>
	[DoNotObfuscate]
	class CommandBarManagerDesigner : ComponentDesigner
	{
		DesignerVerbCollection verbs;
		CommandBarManager mgr;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CommandBarManagerDesigner(): base()
		{
			verbs = new DesignerVerbCollection();
			verbs.Add( new DesignerVerb( "Add Command Bar", new EventHandler( OnVerbAdd ) ) );
		}

		/// <summary>Gets a collection of designer verbs supported by this designer.</summary>
		/// <value>An array of type <see cref='System.ComponentModel.Design.DesignerVerb'/>.</value>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				return verbs;
			}
		}

		/// <summary>
		/// Initialize the designer.
		/// </summary>
		/// <param name="component"></param>
		public override void Initialize( IComponent component )
		{
			base.Initialize (component);

			mgr = (CommandBarManager)component;
		}

		/// <summary>
		/// Create the command bar docks on the host form.
		/// </summary>
		public override void InitializeNewComponent( System.Collections.IDictionary defaultValues )
		{
			base.InitializeNewComponent (defaultValues);

			IDesignerHost host = (IDesignerHost)GetService( typeof( IDesignerHost ) );
			IComponentChangeService changer = (IComponentChangeService)GetService( typeof( IComponentChangeService ) );

			if ( host.RootComponent is Form )
			{
				Form form = (Form)host.RootComponent;

				// create the docks
				changer.OnComponentChanging( form, null );

				CommandBarDock dock;

				dock = new CommandBarDock();
				dock.Manager = mgr;
				dock.Size = new System.Drawing.Size( 0, 0 );
				dock.Dock = System.Windows.Forms.DockStyle.Left;
				host.Container.Add( dock, "commandBarDockLeft" );
				form.Controls.Add( dock );
				dock.SendToBack();
				mgr.LeftDock = dock;

				dock = new CommandBarDock();
				dock.Manager = mgr;
				dock.Size = new System.Drawing.Size( 0, 0 );
				dock.Dock = System.Windows.Forms.DockStyle.Right;
				host.Container.Add( dock, "commandBarDockRight" );
				form.Controls.Add( dock );
				dock.SendToBack();
				mgr.RightDock = dock;

				dock = new CommandBarDock();
				dock.Manager = mgr;
				dock.Size = new System.Drawing.Size( 0, 0 );
				dock.Dock = System.Windows.Forms.DockStyle.Top;
				host.Container.Add( dock, "commandBarDockTop" );
				form.Controls.Add( dock );
				dock.SendToBack();
				mgr.TopDock = dock;

				dock = new CommandBarDock();
				dock.Manager = mgr;
				dock.Size = new System.Drawing.Size( 0, 0 );
				dock.Dock = System.Windows.Forms.DockStyle.Bottom;
				host.Container.Add( dock, "commandBarDockBottom" );
				form.Controls.Add( dock );
				dock.SendToBack();
				mgr.BottomDock = dock;

				changer.OnComponentChanged( form, null, null, null );
			}
		}

		#region Verbs

		/// <summary>
		/// Verb: add a command bar.
		/// </summary>
		void OnVerbAdd( object sender, EventArgs e )
		{
			if ( mgr.TopDock == null )
				throw new ArgumentException( "Could not find a Top command bar dock for this form. Cannot add a new command bar." );

			IDesignerHost host = (IDesignerHost)GetService( typeof( IDesignerHost ) );
			IComponentChangeService changer = (IComponentChangeService)GetService( typeof( IComponentChangeService ) );

			// create a new command bar
			CommandBar bar = (CommandBar)host.CreateComponent( typeof( CommandBar ) );
			bar.RowNumber = mgr.TopDock.GetFreeRow();
			changer.OnComponentChanging( mgr.TopDock, null );
			mgr.TopDock.Controls.Add( bar );
			changer.OnComponentChanged( mgr.TopDock, null, null, null );
		}

		#endregion
	}
}
