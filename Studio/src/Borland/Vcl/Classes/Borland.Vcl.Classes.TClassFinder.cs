/*
 * Collects, when constructed, the class-registry groups that hold a given class, optionally adding
 * every locked group, and then answers class lookups and enumerations against that fixed list.
 * Every pass over the registry or the stored groups runs between Lock and Unlock of the shared
 * registry, with Unlock in a finally block so an exception cannot leave it locked. The nested
 * class-reference type lets callers create finders through a metaclass object.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Classes
{
	public class TClassFinder
	{
		/// <summary>
		/// Snapshot of groups taken in the constructor and searched in insertion order; later
		/// registry changes are not reflected.
		/// </summary>
		internal TList groups;

		public TClassFinder([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference AClass = null, bool AIncludeActiveGroups = false)
		{
			this.groups = new TList();
			Unit.ClassRegistry.Lock();
			try
			{
				// A null class falls back to the registry's current class.
				if (AClass == null)AClass = Unit.ClassRegistry.GetCurrentClass();
				ClassRegistry2 group;
				int last = Unit.ClassRegistry.Entries.Count - 1;
				for (int i = 0; i <= last; i++)
				{
					group = Unit.ClassRegistry.Entries[i] as ClassRegistry2;
					if (group.ContainsClass(AClass))this.groups.Add(group);
				}
				// A locked group that also contains the class is added a second time.
				if (AIncludeActiveGroups)
				{
					int lastActive = Unit.ClassRegistry.Entries.Count - 1;
					for (int i = 0; i <= lastActive; i++)
					{
						group = Unit.ClassRegistry.Entries[i] as ClassRegistry2;
						if (group.get_IsLocked())this.groups.Add(group);
					}
				}
			}
			finally
			{
				Unit.ClassRegistry.Unlock();
			}
		}

		[return: Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))]
		public Borland.Delphi.System.ClassReference GetClass([In] System.String AClassName)
		{
			Borland.Delphi.System.ClassReference result = null;
			Unit.ClassRegistry.Lock();
			try
			{
				// Groups are tried in stored order, so the first group that knows the name wins;
				// null means no group matched.
				int last = this.groups.Count - 1;
				for (int i = 0; i <= last; i++)
				{
					ClassRegistry2 group = this.groups[i] as ClassRegistry2;
					result = group.FindClassByName(AClassName);
					if (result != null)
					{
						Borland.Delphi.System.Unit.ExceptObject = null;
						return result;
					}
				}
			}
			finally
			{
				Unit.ClassRegistry.Unlock();
			}
			return result;
		}

		public void GetClasses(Borland.Vcl.Classes.TGetClass Proc)
		{
			Unit.ClassRegistry.Lock();
			try
			{
				int last = this.groups.Count - 1;
				// Proc is invoked for each class of each stored group in turn.
				for (int i = 0; i <= last; i++)
				{
					(this.groups[i] as ClassRegistry2).ForEachClass(Proc);
				}
			}
			finally
			{
				Unit.ClassRegistry.Unlock();
			}
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClassFinderClass : Borland.Delphi.System.ClassReference
		{
			/// <summary>
			/// Shared metaclass instance whose type handle points at TClassFinder.
			/// </summary>
			public static TClassFinder.ClassFinderClass Instance = new TClassFinder.ClassFinderClass();

			public ClassFinderClass()
			{
				FInstanceTypeHandle = typeof(Borland.Vcl.Classes.TClassFinder).TypeHandle;
			}

			public virtual object CreateFinder([Borland.Delphi.System.TAliasType(typeof(Borland.Vcl.Classes.TPersistentClass))] Borland.Delphi.System.ClassReference AClass = null, bool AIncludeActiveGroups = false)
			{
				return new Borland.Vcl.Classes.TClassFinder(AClass, AIncludeActiveGroups);
			}
		}
	}
}
