using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal class FixupEntry
{
	public MarshalByRefObject Instance;
	public Component InstanceRoot;
	public MemberInfo PropInfo;
	public string RootName;
	public string Name;
	public FixupEntry( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
	{
		this.Instance = Instance;
		this.InstanceRoot = InstanceRoot;
		this.PropInfo = PropInfo;
		this.RootName = RootName;
		this.Name = Name;
	}
	/// <summary>
	/// Splits Name at its first dot into RootName and the rest; returns false and leaves both
	/// fields unchanged when there is no dot or Name is null. For "Form1.Button1" the scan stops at
	/// aa = 6, so positions 1 to 5 and 7 onward are taken.
	/// </summary>
	public bool SplitRootName()
	{
		int aa;
		bool ab = false;
		// The index is 1-based, so Name[aa - 1] is the character tested. Without a dot, aa ends at
		// Length + 1 and the test below fails.
		for ( aa = 1; aa <= (Name?.Length ?? 0); aa++ )
		{
			if ( Name[aa - 1] == '.' ) break;
		}
		if ( aa <= (Name?.Length ?? 0) )
		{
			RootName = Borland.Delphi.System.Unit.bnx( Name, 1, aa - 1 );
			Name = Borland.Delphi.System.Unit.bnx( Name, aa + 1, Int32.MaxValue );
			ab = true;
		}
		return ab;
	}
	/// <summary>
	/// Writes the resolved object into the property PropInfo names on Instance.
	/// </summary>
	public virtual void ResolveReference( object Reference )
	{
		Borland.Vcl.TypInfo.Unit.SetObjectProp( Instance, PropInfo, Reference, true );
	}
	public void ReleaseInstance()
	{
		Borland.Delphi.System.TObjectHelper.Free( this );
	}
	[return: Borland.Delphi.System.TAliasType( typeof( Borland.Delphi.System.TClass ) )]
	public Borland.Delphi.System.ClassReference GetClassType()
	{
		return Borland.Delphi.System.TObjectHelper.ClassType( this );
	}
	public static string GetClassName( ReferenceFixupClass aa )
	{
		return Borland.Delphi.System.TObjectHelper.ClassName( aa );
	}
	public static bool IsClassNamed( ReferenceFixupClass aa, string ab )
	{
		return Borland.Delphi.System.TObjectHelper.ClassNameIs( aa, ab );
	}
	[return: Borland.Delphi.System.TAliasType( typeof( Borland.Delphi.System.TClass ) )]
	public static Borland.Delphi.System.ClassReference GetClassParent( ReferenceFixupClass aa )
	{
		return Borland.Delphi.System.TObjectHelper.ClassParent( aa );
	}
	public static System.Type GetClassInfo( ReferenceFixupClass aa )
	{
		return Borland.Delphi.System.TObjectHelper.ClassInfo( aa );
	}
	public static bool InheritsFromClass( ReferenceFixupClass aa, Borland.Delphi.System.ClassReference ab )
	{
		return Borland.Delphi.System.TObjectHelper.InheritsFrom( aa, ab );
	}
	public static System.Reflection.MemberInfo GetMethodAddress( ReferenceFixupClass aa, string ab )
	{
		return Borland.Delphi.System.TObjectHelper.MethodAddress( aa, ab );
	}
	public static string GetMethodName( ReferenceFixupClass aa, System.Reflection.MemberInfo ab )
	{
		return Borland.Delphi.System.TObjectHelper.MethodName( aa, ab );
	}
	public object GetFieldAddress( string aa )
	{
		return Borland.Delphi.System.TObjectHelper.FieldAddress( this, aa );
	}
	public void DispatchMessage( ref object aa )
	{
		Borland.Delphi.System.TObjectHelper.Dispatch( this, ref aa );
	}
	static FixupEntry()
	{
		// Forces that unit's static initialisation to run before any fixup is used.
		RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Classes.Unit ).TypeHandle );
	}
	[ComVisible( false ), CLSCompliant( false )]
	protected internal class ReferenceFixupClass : Borland.Delphi.System.ClassReference
	{
		public static ReferenceFixupClass Default;
		public ReferenceFixupClass()
		{
			// Ties this class reference to FixupEntry, which CreateInstance builds.
			this.FInstanceTypeHandle = typeof( FixupEntry ).TypeHandle;
		}
		static ReferenceFixupClass()
		{
			Default = new ReferenceFixupClass();
			RuntimeHelpers.RunClassConstructor( typeof( FixupEntry ).TypeHandle );
		}
		public virtual object CreateInstance( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
		{
			return new FixupEntry( Instance, InstanceRoot, PropInfo, RootName, Name );
		}
	}
}

internal class DerivedReferenceFixup : FixupEntry
{
	public override void ResolveReference( object Reference )
	{
		Borland.Vcl.TypInfo.Unit.SetObjectProp( Instance, PropInfo, Reference, true );
	}
	static DerivedReferenceFixup()
	{
		RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Classes.Unit ).TypeHandle );
	}
	public DerivedReferenceFixup( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
		: base( Instance, InstanceRoot, PropInfo, RootName, Name )
	{
	}
	[ComVisible( false ), CLSCompliant( false )]
	protected internal class DerivedReferenceFixupClass : FixupEntry.ReferenceFixupClass
	{
		public static DerivedReferenceFixupClass Default2;
		public DerivedReferenceFixupClass()
		{
			this.FInstanceTypeHandle = typeof( DerivedReferenceFixup ).TypeHandle;
			// The parent link lets parent lookups and inheritance checks through this class
			// reference reach FixupEntry.
			this.FClassParent = FixupEntry.ReferenceFixupClass.Default;
		}
		static DerivedReferenceFixupClass()
		{
			Default2 = new DerivedReferenceFixupClass();
			RuntimeHelpers.RunClassConstructor( typeof( DerivedReferenceFixup ).TypeHandle );
		}
		public override object CreateInstance( MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, string RootName, string Name )
		{
			return new DerivedReferenceFixup( Instance, InstanceRoot, PropInfo, RootName, Name );
		}
	}
}

namespace frmHourGlass
{
	public class THourGlassForm : Form
	{
		// Private Fields
		private IContainer components;
		private Label lblWait;
		private Panel panelBorder;
		private PictureBox imgHourGlass;
		// Public Fields
		public SteepValley.Windows.Forms.ThemedControls.XPLetterBox LetterBox;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources;
			resources = new ResourceManager( typeof( THourGlassForm ) );
			panelBorder = new Panel();
			LetterBox = new SteepValley.Windows.Forms.ThemedControls.XPLetterBox();
			imgHourGlass = new PictureBox();
			lblWait = new Label();
			( (Control)panelBorder ).SuspendLayout();
			( (Control)LetterBox ).SuspendLayout();
			base.SuspendLayout();
			panelBorder.BorderStyle = BorderStyle.FixedSingle;
			panelBorder.Controls.Add( LetterBox );
			panelBorder.Dock = DockStyle.Fill;
			panelBorder.Location = new Point( 0, 0 );
			panelBorder.Name = "panelBorder";
			panelBorder.Size = new Size( 328, 206 );
			panelBorder.TabIndex = 0;
			LetterBox.BackColor = SystemColors.Control;
			LetterBox.Controls.Add( imgHourGlass );
			LetterBox.Controls.Add( lblWait );
			LetterBox.Dock = DockStyle.Fill;
			LetterBox.DockPadding.Bottom = 48;
			LetterBox.DockPadding.Top = 48;
			LetterBox.Font = new Font( "Tahoma", (float)8.250000, FontStyle.Regular, GraphicsUnit.Point, (byte)0xCC );
			LetterBox.HeaderText = "Please Wait...";
			LetterBox.Location = new Point( 0, 0 );
			LetterBox.Name = "LetterBox";
			LetterBox.Size = new Size( 326, 204 );
			LetterBox.TabIndex = 2;
			LetterBox.ThemeFormat.BottomBodyColor = Color.FromArgb( 90, 126, 220 );
			LetterBox.ThemeFormat.FooterColor = Color.FromArgb( 0, 51, 153 );
			LetterBox.ThemeFormat.HeaderColor = Color.FromArgb( 0, 51, 153 );
			LetterBox.ThemeFormat.HeaderTextColor = Color.FromArgb( 214, 223, 245 );
			LetterBox.ThemeFormat.HeaderTextFont = new Font( "Franklin Gothic Medium", (float)14, FontStyle.Bold );
			LetterBox.ThemeFormat.TopBodyColor = Color.FromArgb( 85, 130, 210 );
			imgHourGlass.Image = resources.GetObject( "imgHourGlass.Image" ) as System.Drawing.Image;
			imgHourGlass.Location = new Point( 16, 66 );
			imgHourGlass.Name = "imgHourGlass";
			imgHourGlass.Size = new Size( 72, 72 );
			imgHourGlass.SizeMode = PictureBoxSizeMode.StretchImage;
			imgHourGlass.TabIndex = 1;
			imgHourGlass.TabStop = false;
			lblWait.Font = new Font( "Century Gothic", (float)14.250000, FontStyle.Bold, GraphicsUnit.Point, (byte)0xCC );
			lblWait.ForeColor = Color.White;
			lblWait.Location = new Point( 104, 88 );
			lblWait.Name = "lblWait";
			lblWait.Size = new Size( 192, 24 );
			lblWait.TabIndex = 0;
			lblWait.Text = "Loading Dictionary";
			this.AutoScaleBaseSize = new Size( 5, 14 );
			base.ClientSize = new Size( 328, 206 );
			base.Controls.Add( panelBorder );
			this.Font = new Font( "Tahoma", (float)8.250000, FontStyle.Regular, GraphicsUnit.Point, (byte)0xCC );
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "THourGlassForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Load += new System.EventHandler( this.THourGlassForm_Load );
			base.Deactivate += new System.EventHandler( this.THourGlassForm_Deactivate );
			( (Control)panelBorder ).ResumeLayout( false );
			( (Control)LetterBox ).ResumeLayout( false );
			base.ResumeLayout( false );
		}
		private void THourGlassForm_Load( object aa, System.EventArgs ab )
		{
			// The colours are set here because ThemeFormat.TopBodyColor has been assigned by then.
			// The picture and label then match the themed panel instead of showing the Control
			// colour.
			imgHourGlass.BackColor = LetterBox.ThemeFormat.TopBodyColor;
			lblWait.BackColor = LetterBox.ThemeFormat.TopBodyColor;
		}
		private void THourGlassForm_Deactivate( object aa, System.EventArgs ab )
		{
			// Losing focus immediately re-activates the form, so the wait window stays in front
			// until it is closed.
			base.Activate();
			this.Refresh();
		}
		protected override void Dispose( bool Disposing )
		{
			// components can be null, since InitializeComponent never assigns it.
			if ( ( Disposing ) && ( components != null ) ) components.Dispose();
			base.Dispose( Disposing );
		}
		static THourGlassForm()
		{
			RuntimeHelpers.RunClassConstructor( typeof( Unit ).TypeHandle );
		}
		public THourGlassForm()
		{
			this.InitializeComponent();
		}
		[ComVisible( false ), CLSCompliant( false )]
		public class HourGlassFormClass : Borland.Delphi.System.ClassReference
		{
			public static THourGlassForm.HourGlassFormClass Default;
			public HourGlassFormClass()
			{
				this.FInstanceTypeHandle = typeof( THourGlassForm ).TypeHandle;
			}
			static HourGlassFormClass()
			{
				Default = new THourGlassForm.HourGlassFormClass();
				RuntimeHelpers.RunClassConstructor( typeof( THourGlassForm ).TypeHandle );
			}
			public virtual object CreateInstance()
			{
				return new THourGlassForm();
			}
		}
	}
}
