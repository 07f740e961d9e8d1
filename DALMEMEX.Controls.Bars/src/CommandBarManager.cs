using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Text;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using DALMEMEX.Library;
using System.ComponentModel.Design;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Manages the docks and the attached <c>CommandBar</c>s of a form.
	/// </summary>
	[ToolboxBitmap (typeof(CommandBarManager), "CommandBarManager.bmp")]	
	[ToolboxItem(true), DesignTimeVisible(true), Designer(typeof(CommandBarManagerDesigner),typeof(IDesigner))]	
	public sealed class CommandBarManager : Component
	{
		private CommandBarDock topDock;
		private CommandBarDock bottomDock;
		private CommandBarDock leftDock;
		private CommandBarDock rightDock;
		/// <summary>
		/// Set either by the designer site or once through the Form setter; later assignments
		/// through the setter are ignored.
		/// </summary>
		private Form form;
		private ArrayList bars;
		private ICommandBarRenderer renderer;
		private bool autoPersistent;
		private bool resetIsolatedStorage;

		// layout
		private string GetIsolatedStorageFileNameBase
		{
			// The file name depends only on the form name, so two forms with the same name share
			// persisted layouts.
			get { return this.form.Name.GetHashCode ().ToString (); }
		}

		private string GetIsolatedStorageFileNameWorkingArea
		{
			get 
			{ 
				// The primary screen working area is part of the name, so each screen size keeps
				// its own layout. Example: a base "123" and a 1920 by 1040 working area give
				// "123__1920__1040".
				return this.GetIsolatedStorageFileNameBase + "__" +			
					(Screen.PrimaryScreen.WorkingArea.Width).ToString() + "__" + Screen.PrimaryScreen.WorkingArea.Height.ToString();			
			}
		}

		/// <summary>
		/// [Browsable(false)]
		/// The upper CommandBarDock
		/// </summary>
		[Browsable(false)]
		public CommandBarDock TopDock
		{
			get { return this.topDock; }
			set { this.topDock = value; }
		}

		/// <summary>
		/// [Browsable(false)]
		/// The lower CommandBarDock
		/// </summary>
		[Browsable(false)]
		public CommandBarDock BottomDock
		{
			get { return this.bottomDock; }
			set { this.bottomDock = value; }
		}

		/// <summary>
		/// [Browsable(false)]
		/// The left sided CommandBarDock
		/// </summary>
		[Browsable(false)]
		public CommandBarDock LeftDock
		{
			get { return this.leftDock; }
			set { this.leftDock = value; }
		}

		/// <summary>
		/// [Browsable(false)]
		/// The right sided CommandBarDock
		/// </summary>
		[Browsable(false)]
		public CommandBarDock RightDock
		{
			get { return this.rightDock; }
			set { this.rightDock = value; }
		}

		/// <summary>
		/// [Browsable(false)]
		/// The form this manager this manager is associated with (you wont need to set this, but it will be set to the form on which you dropped the control)
		/// </summary>
		[Browsable(false)]
		public Form Form
		{
			get { return this.form; }
			set
			{
				// Only the first assignment takes effect, so Load and Closed are subscribed once
				// and never moved to another form.
				if (this.form == null)
				{
					this.form = value;
					this.form.Load += new EventHandler(this.form_Load);
					this.form.Closed += new EventHandler(this.form_Closed);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ICommandBarRenderer Renderer
		{
			get { return this.renderer; }
			set
			{
				this.renderer = value;
				UpdateRenderer();
			}
		}

		#region Automatic Persistence
		/// <summary>
		/// [Browsable(false)]
		/// Duing <c>Load</c> event of the <c>Form</c> the layout manager will try to load layout settings for user.
		/// This means it will search for settings based on form name and principal of current thread.
		/// Initial layout would be loaded as well into some place, so further you can call <c>ResetAutoPersistent</c>
		/// to reset auto layout to initial state.<br>
		/// Scope of the persistent data is a WindowsIdentity. This means that any change of windows users will
		/// make possible to have different settings for each of them. RunAs as well (even if you run process via
		/// Run As of your account, identity will be different and settings also).
		/// </summary>
		[Category ("Behavior")]
		[DefaultValue(false)]
		[Browsable(true)]
		[Description("If enabled the customized layout made by the user is persistent.")]
		public bool AutomaticStatePersistence
		{
			get { return this.autoPersistent; }
			set 
			{ 
				this.autoPersistent = value;	
			}
		}
		#endregion

		/// <summary>
		/// Set to the form on which you dropped the control. You dont need to set this, since this is automaticly done by the .NET framework designer
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;	
			}
			set
			{
				base.Site = value;
				if (value != null)
				{
					IDesignerHost des = (IDesignerHost) GetService (typeof(IDesignerHost));
					if ((des != null) && (des.RootComponent is Form))
					{
						// At design time the root form is taken from the designer host, which is
						// why the Form setter usually need not be called.
						this.form = (Form) des.RootComponent;
					}
				}
			}
		}	

		/// <summary>
		/// Default class constructor
		/// </summary>
		public CommandBarManager() : base() 
		{
			InitializeComponent();			
		}

		protected override void Dispose(bool disposing)
		{			
			if( disposing)
			{
				if (this.leftDock != null)
					this.leftDock.Dispose();
				if (this.rightDock != null)
					this.rightDock.Dispose();
				if (this.topDock != null)
					this.topDock.Dispose();
				if (this.bottomDock != null)
					this.bottomDock.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{			
			this.renderer = new DALMEMEX.Controls.Bars.CommandBarRenderers.Office2003();	
			
			// Needed if the manager is placed on a container (e.g. UserControl) so that the Form lookup
			// does not get the wrong form
			this.form = null;

			this.bars = new ArrayList ();
		}



		/// <summary>
		/// Attach a <c>CommandBar</c> to the <c>CommandBarManager</c>
		/// </summary>
		/// <remarks>
		/// If this method isnt called the bar wont fall in;
		/// <list type="number">
		///		<item>
		///			Automatic persistence (<c>AutomaticStatePersistence</c>).
		///		</item>
		///		<item>
		///			Renderer colorings (<c>Renderer</c>)
		///		</item>
		///		<item>
		///			Persistence properties (Loading and Saving layouts)
		///		</item>
		/// </list>
		/// </remarks>
		/// <param name="bar">
		/// . 
		/// </param>
		public void AttachCommandBar (CommandBar bar)
		{
			// Adding the same bar twice is ignored, so each bar appears once in layouts and
			// renderer updates.
			if (!this.bars.Contains (bar))
			{
				this.bars.Add (bar);
			}
		}

		/// <summary>
		/// get the <c>CommandBar</c> based on its ID
		/// </summary>
		/// <param name="id">
		/// ID of the bar.
		/// </param>
		/// <returns>
		/// The desired <c>CommandBar</c>, otherwise null;
		/// </returns>
		public CommandBar GetCommandBar (int id)
		{
			// Returns the first bar with the id; bars sharing an id cannot be told apart when a
			// layout is restored.
			foreach (CommandBar b in this.bars)
			{
				if (b.ID == id)
					return b;
			}
			return null;
		}

		/// <summary>
		/// Returns an ArrayList of <c>CommandBarManager</c>
		/// </summary>
		/// <returns>
		/// An ArrayList with <c>CommandBars</c> attached to this manager, otherwise null
		/// </returns>
		public ArrayList GetCommandBars ()
		{
			return this.bars;
		}

		/// <summary>
		/// Detach a <c>CommandBar</c> from the <c>CommandBarManager</c>
		/// </summary>
		/// <param name="bar">
		/// The bar.
		/// </param>
		public void DetachCommandBar (CommandBar bar)
		{
			if (this.bars.Contains (bar))
			{
				this.bars.Remove (bar);
			}
		}

		/// <summary>
		/// Updates the renderer of each <c>CommandBar</c>
		/// </summary>
		private void UpdateRenderer ()
		{
			if (this.LeftDock != null)
				this.LeftDock.Invalidate ();

			if (this.RightDock != null)
				this.RightDock.Invalidate ();

			if (this.TopDock != null)
				this.TopDock.Invalidate ();

			if (this.BottomDock != null)
				this.BottomDock.Invalidate ();

			//Update visuals of CommandBars
			foreach (CommandBar cbar in this.bars)
			{
				cbar.Renderer = this.renderer;
			}
		}

		#region Layout Serialization
		/// <summary>
		/// Return the information of the bars, positions etc.
		/// </summary>
		/// <returns>
		/// A BarSerializeInfo array.
		/// </returns>
		private BarSerializeInfo[] GetLayout ()
		{
			// Builds one entry per attached bar, in attach order.
			ArrayList info = new ArrayList ();

			// Find the dock the CommandBar belongs
			foreach (CommandBar c in this.bars)
			{
				BarSerializeInfo i = new BarSerializeInfo ();
				// A bar hosted directly in a dock is recorded against that dock rather than its
				// ParentDock.
				object dock = c.ParentDock;
				if (c.Parent is CommandBarDock)
					dock = c.Parent;

				if (dock == this.TopDock)
				{
					i.Dock = DockLocation.Top;
				}
				else if (dock == this.RightDock)
				{
					i.Dock = DockLocation.Right;
				}
				else if (dock == this.BottomDock)
				{
					i.Dock = DockLocation.Bottom;
				}
				else if (dock == this.LeftDock)
				{
					i.Dock = DockLocation.Left;
				}

				// Rows are compacted before row number and position are read, so saved values
				// carry no gaps; this runs only once the dock has a handle.
				if ((dock is CommandBarDock) && ((dock as CommandBarDock).IsHandleCreated))
					(dock as CommandBarDock).CompactRows ();

				i.FloatingLocation = c.FloatingLocation;
				i.IsFloating = c.IsFloating;
				i.RowNumber = c.RowNumber;
				i.RowPosition= c.Position;
				i.ID = c.ID;
				i.Visible = c.Visible;
				i.ShowGripper = c.ShowGripper;

				info.Add (i);
			}

			return (BarSerializeInfo[]) info.ToArray(typeof (BarSerializeInfo));;
		}

		/// <summary>
		/// Apply the layout specified by a previous call of <c>GetLayoutInfo</c>
		/// </summary>
		/// <param name="info">
		/// The BarSerializeInfo array.
		/// </param>
		private void SetLayout (BarSerializeInfo[] info)
		{
			// Entries whose id matches no attached bar are skipped, so stale saved layouts do not
			// fail.
			foreach (BarSerializeInfo i in info)
			{
				CommandBar c = this.GetCommandBar (i.ID);

				if (c != null)
				{
					// Top is the fallback when the saved dock matches none of the four cases.
					CommandBarDock dock = this.TopDock;
					c.Visible = i.Visible;

					// Find the dock position of the CommandBar
					if (c.Parent != null)
						ControlUtil.Remove (c.Parent.Controls, c);

					if (i.Dock == DockLocation.Top)
						dock = this.TopDock;
					else if (i.Dock == DockLocation.Left)
						dock = this.LeftDock;
					else if (i.Dock == DockLocation.Bottom)
						dock = this.BottomDock;
					else if (i.Dock == DockLocation.Right)
						dock = this.RightDock;
					
					// Row and position are applied after the add, once the bar sits in its dock.
					dock.Controls.Add (c);
					c.RowNumber = i.RowNumber;
					c.Position = i.RowPosition;

					// A floating state is restored only if the bar still allows tear-off;
					// otherwise it stays docked.
					if ((i.IsFloating) && c.AllowTearOff)
						c.Float (dock.PointToClient (i.FloatingLocation), dock);

					c.ShowGripper = i.ShowGripper;
				}
			}
		}

		/// <summary>
		/// Saves the layout into the specified stream. Binary layout provides faster load/save, xml layout is very small in size.
		/// Prefer the binary layout when the file can be specific to some machine (Current user, Local machine) and xml layout when the file can be
		/// shared over some scope (WAN, LAN...) for inspection / updating ...
		/// </summary>
		/// <param name="file">The stream to save data to.</param>
		/// <param name="binary">true for binary layout, false for xml layout.</param>
		public void SaveLayout(Stream file, bool binary)
		{

			// The writers are not closed here, so the caller's stream stays open.
			if (binary)
			{
				BinaryWriter w = new BinaryWriter(file);
				SaveLayout(w);
			} 
			else 
			{
				XmlTextWriter w = new XmlTextWriter(file, Encoding.UTF8);
				SaveLayout(w);
			}
		}

		/// <summary>
		/// Loads the layout from the specified stream. Binary layout provides faster load/save, xml layout is very small in size.
		/// Prefer the binary layout when the file can be specific to some machine (Current user, Local machine) and xml layout when the file can be
		/// shared over some scope (WAN, LAN...) for inspection / updating ...
		/// Preferable way to load the layout is to do it when the form is loaded.
		/// </summary>
		/// <param name="file">The stream to load data from.</param>
		/// <param name="binary">true for binary layout, false for xml layout.</param>
		public void LoadLayout(Stream file, bool binary)
		{

			if (binary)
			{
				BinaryReader r = new BinaryReader(file);
				LoadLayout(r);
			} 
			else 
			{
				XmlTextReader r = new XmlTextReader(file);
				// DTDs are refused and no resolver is set, so the layout XML cannot pull in
				// external entities.
				r.DtdProcessing = DtdProcessing.Prohibit;
				r.XmlResolver = null;
				LoadLayout(r);
			}
		}

		/// <summary>
		/// Saves the layout into the XmlWriter stream. Binary layout provides faster load/save, xml layout is very small in size.
		/// Prefer the binary layout when the file can be specific to some machine (Current user, Local machine) and xml layout when the file can be
		/// shared over some scope (WAN, LAN...) for inspection / updating ...
		/// </summary>
		/// <param name="outStream">The stream to save data to.</param>
		public void SaveLayout(XmlWriter outStream)
		{
			BarSerializeInfo[] info = GetLayout();
			XmlSerializer ser = new XmlSerializer(info.GetType());
			ser.Serialize(outStream, info);
		}

		/// <summary>
		/// Loads the layout from the specified XmlReader stream. Binary layout provides faster load/save, xml layout is very small in size.
		/// Prefer the binary layout when the file can be specific to some machine (Current user, Local machine) and xml layout when the file can be
		/// shared over some scope (WAN, LAN...) for inspection / updating ...
		/// Preferable way to load the layout is to do it when the form is loaded.
		/// </summary>
		/// <param name="inStream">The stream to load data from.</param>
		public void LoadLayout(XmlReader inStream)
		{
			BarSerializeInfo[] info = new BarSerializeInfo[]{};
			XmlSerializer ser = new XmlSerializer(info.GetType());
			info = (BarSerializeInfo[]) ser.Deserialize(inStream);
			SetLayout(info);
		}

		/// <summary>
		/// Saves the layout into the BinaryWriter stream. Binary layout provides faster load/save, xml layout is very small in size.
		/// Prefer the binary layout when the file can be specific to some machine (Current user, Local machine) and xml layout when the file can be
		/// shared over some scope (WAN, LAN...) for inspection / updating ...
		/// </summary>
		/// <param name="outStream">The stream to save data to.</param>
		public void SaveLayout(BinaryWriter outStream)
		{
			BarSerializeInfo[] info = GetLayout();
			// Format: a count, then per bar Dock, IsFloating, X, Y, RowNumber, RowPosition, ID,
			// Visible, ShowGripper. The reader must use the same order and types.
			outStream.Write(info.Length);
			foreach (BarSerializeInfo i in info)
			{
				outStream.Write((int) i.Dock);
				outStream.Write(i.IsFloating);
				outStream.Write(i.FloatingLocation.X);
				outStream.Write(i.FloatingLocation.Y);
				outStream.Write(i.RowNumber);
				outStream.Write(i.RowPosition);
				outStream.Write(i.ID);
				outStream.Write(i.Visible);
				outStream.Write(i.ShowGripper);
			}
			outStream.Flush();
		}

		/// <summary>
		/// Loads the layout from the specified BinaryReader stream. Binary layout provides faster load/save, xml layout is very small in size.
		/// Prefer the binary layout when the file can be specific to some machine (Current user, Local machine) and xml layout when the file can be
		/// shared over some scope (WAN, LAN...) for inspection / updating ...
		/// Preferable way to load the layout is to do it when the form is loaded.
		/// </summary>
		/// <param name="inStream">The stream to load data from.</param>
		public void LoadLayout(BinaryReader inStream)
		{
			// The count comes straight from the stream and sizes the array, so a damaged stream
			// can fail here or while reading entries.
			int count = inStream.ReadInt32();
			BarSerializeInfo[] info = new BarSerializeInfo[count];
			for (int n = 0; n < count; n++)
			{
				BarSerializeInfo i = new BarSerializeInfo();
				i.Dock = (DockLocation) inStream.ReadInt32();
				i.IsFloating = inStream.ReadBoolean();
				int x = inStream.ReadInt32();
				int y = inStream.ReadInt32();
				i.FloatingLocation = new Point(x, y);
				i.RowNumber = inStream.ReadInt32();
				i.RowPosition = inStream.ReadInt32();
				i.ID = inStream.ReadInt32();
				i.Visible = inStream.ReadBoolean();
				i.ShowGripper = inStream.ReadBoolean();
				info[n] = i;
			}
			SetLayout(info);
		}

		/// <summary>
		/// Saves the layout into the registry given by the registryKey.
		/// </summary>
		/// <param name="key"></param>
		public void SaveLayout(RegistryKey key)
		{
			BarSerializeInfo[] info = GetLayout();
			RegistryKey subKey;
			foreach (BarSerializeInfo i in info)
			{
				// Each bar gets a subkey named after its id, so saving again overwrites the same
				// keys.
				subKey = key.CreateSubKey(i.ID.ToString());
				Settings.Save(i, subKey);
				subKey.Close();
			}
		}

		/// <summary>
		/// Loads the layout from the registry given by the registryKey. 
		/// Preferable way to load the layout is to do it when the form is loaded.
		/// </summary>
		/// <param name="key">RegistryKey.</param>
		public void LoadLayout(RegistryKey key)
		{
			string[] subKeyNames = key.GetSubKeyNames();
			BarSerializeInfo[] info = new BarSerializeInfo[subKeyNames.Length];
			int i = 0;
			RegistryKey subKey;
			foreach (string s in subKeyNames)
			{
				subKey = key.OpenSubKey(s);
				info[i] = new BarSerializeInfo();
				Settings.Read(info[i], subKey);
				subKey.Close();
				i++;
			}

			// An empty key leaves the current layout untouched.
			if (info.Length > 0)
				SetLayout(info);
		}

		/// <summary>
		/// [Browsable(false)]
		/// The next time form is started, the <c>CommandBarManager</c> will reset all persistent layout
		/// data for current working area (if currentWorkingArea is true) or all working areas (for current
		/// windows login and current thread principal). So after this method is called the layout of the 
		/// form will be like in designer.
		/// </summary>
		/// <remarks>
		/// Anyway after this method is called the form will detect that you set it not to be persistent
		/// and changes made during run or design time won't be saved when the form closes.
		/// </remarks>
		/// <param name="currentWorkingArea"><c>Screen</c>'s <c>PrimaryScreen.WorkingArea</c> is used as a part of the persisting file name. If true, only file persisted 
		/// for that resolution is deleted for current form.</param>
		public void ResetAutoPersistent (bool currentWorkingArea)
		{
			// Set before deleting so the next close does not write the layout back. It is cleared
			// again only if deletion fails.
			this.resetIsolatedStorage = true;
			string[] files = null;

			try
			{
				if (currentWorkingArea)
				{
					// Only the file for the current primary screen working area is removed.
					files = new string[] {this.GetIsolatedStorageFileNameWorkingArea};
				}
				else
				{
					// The base plus wildcard matches the files for every working area of this
					// form.
					files = IsolatedStorageFile.GetUserStoreForDomain().GetFileNames(
						this.GetIsolatedStorageFileNameBase + "*");
				}

				foreach (string file in files)
				{
					IsolatedStorageFile.GetUserStoreForDomain().DeleteFile(file);
				}
			}
			catch (Exception ex)
			{
				this.resetIsolatedStorage = false;
				// Rethrowing this way resets the stack trace to this method.
				throw ex;
			}
		}

		private System.EventHandler loadingLayout;
		/// <summary>
		/// [Category("Automatic Persistence")]
		/// [Description("Occurs when auto-persisted layout is being loaded.")]
		/// </summary>
		[Category("Automatic Persistence")]
		[Description("Occurs when auto-persisted layout is being loaded.")]
		public event System.EventHandler LoadingLayout 
		{
			// Synchronized accessors lock the instance while the handler list is changed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				loadingLayout += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				loadingLayout -= value;
			}
		}

		private System.EventHandler loadedLayout;
		/// <summary>
		/// [Category("Automatic Persistence")]
		/// [Description("Occurs when auto-persisted layout has been loaded.")]
		/// </summary>
		[Category("Automatic Persistence")]
		[Description("Occurs when auto-persisted layout has been loaded.")]
		public event System.EventHandler LoadedLayout 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				loadedLayout += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				loadedLayout -= value;
			}
		}

		private System.EventHandler savingLayout;
		/// <summary>
		/// [Category("Automatic Persistence")]
		/// [Description("Occurs when auto-persisted layout is being saved.")]
		/// </summary>
		[Category("Automatic Persistence")]
		[Description("Occurs when auto-persisted layout is being saved.")]
		public event System.EventHandler SavingLayout 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				savingLayout += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				savingLayout -= value;
			}
		}

		private System.EventHandler savedLayout;
		/// <summary>
		/// [Category("Automatic Persistence")]
		/// [Description("Occurs when auto-persisted layout has been saved.")]
		/// </summary>
		[Category("Automatic Persistence")]
		[Description("Occurs when auto-persisted layout has been saved.")]
		public event System.EventHandler SavedLayout 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				savedLayout += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				savedLayout -= value;
			}
		}

		private void form_Load(object sender, EventArgs e)
		{
			if (this.loadingLayout != null)
				this.loadingLayout(this, EventArgs.Empty);

			// Any failure to open or read the file, including no file yet, is swallowed, so the
			// form always loads; LoadedLayout is raised either way.
			if (this.autoPersistent)
			{
				IsolatedStorageFileStream isoStream = null;
				try
				{
					string file = GetIsolatedStorageFileNameWorkingArea;
					isoStream = new IsolatedStorageFileStream(file, System.IO.FileMode.Open);
					LoadLayout(isoStream, false);
				}
				catch
				{
					// There is no persisted layout yet or it is deleted
				}
				finally
				{
					if (isoStream != null)
						isoStream.Close ();
					isoStream = null;
				}
			}

			if (this.loadedLayout != null)
				this.loadedLayout(this, EventArgs.Empty);
		}

		private void form_Closed(object sender, EventArgs e)
		{
			if (this.savingLayout != null)
				this.savingLayout(this, EventArgs.Empty);

			// Skipped after ResetAutoPersistent so the deleted layout is not recreated on close.
			// Saving always uses XML, matching the XML load in form_Load.
			if (this.autoPersistent & !this.resetIsolatedStorage)
			{
				IsolatedStorageFileStream isoStream = null;
				try
				{
					string file = GetIsolatedStorageFileNameWorkingArea;
					// Create replaces any earlier file for this working area.
					isoStream = new IsolatedStorageFileStream(file, System.IO.FileMode.Create);
					this.SaveLayout (isoStream, false);
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					if (isoStream != null)
						isoStream.Close ();
				}
			}

			if (this.savedLayout != null)
				this.savedLayout(this, EventArgs.Empty);
		}
		#endregion
	}	
}
