using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// The site TComponentHelper gives a Component: holds the VCL state (name, tag, owner, owned
	/// components, design info, style, state, free-notifiers).
	/// </summary>
	public class TComponentSite : ISite
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ComponentSiteMetaclass : ClassReference
		{
			public static ComponentSiteMetaclass Prototype;
			public ComponentSiteMetaclass() { FInstanceTypeHandle = typeof(TComponentSite).TypeHandle; }
			static ComponentSiteMetaclass()
			{
				Prototype = new ComponentSiteMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TComponentSite).TypeHandle);
			}
		}

		internal string nh = "";
		internal object ni;
		internal TList nj;
		internal int nk;
		internal TComponentStyle nl;
		internal TComponentState nm;
		internal Component nn;
		internal TList b;
		private readonly Component FComponent;
		private readonly IContainer FContainer;

		public TComponentSite(Component AComponent, object AContainer = null)
		{
			FComponent = AComponent;
			FContainer = AContainer as IContainer;
		}

		public string Name { get { return nh; } set { nh = value ?? ""; } }
		public IComponent Component { get { return FComponent; } }
		public IContainer Container { get { return FContainer; } }
		public bool DesignMode { get { return (nm & TComponentState.csDesigning) != 0; } }
		public object GetService(Type serviceType) { return null; }
	}
}
