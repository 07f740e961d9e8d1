/*
 * Wraps a System.Threading.ReaderWriterLock behind paired Begin/End read and write calls, and
 * declares a tree of variant error exceptions. Each exception type has a nested metaclass whose
 * single static instance can build that type through CreateInstance. Every BeginRead needs a
 * matching EndRead, and every BeginWrite a matching EndWrite, on the same thread, because the lock
 * tracks ownership per thread. Every class here forces Unit's type initializer from its own static
 * constructor. Each metaclass creates its singleton before running its outer class's initializer.
 * Child metaclasses store their parent metaclass singleton in FClassParent, so the metaclass chain
 * follows the exception inheritance chain.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace Borland.Vcl.SysUtils
{
	using System;
	using Borland.Vcl;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Threading;
	
	/// <summary>
	/// Many threads may hold the read side at once, while the write side shuts out all readers and
	/// other writers. The members after EndWrite only forward to TObjectHelper and do not touch the
	/// lock.
	/// </summary>
	public class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
	{
		/// <summary>
		/// The one lock behind every read and write call on this instance. It is created in the
		/// constructor and never replaced here.
		/// </summary>
		internal ReaderWriterLock RwLock;
		
		internal int  WriterSequenceNumber()
		{
			// WriterSeqNum is the lock's own sequence number for writer lock activity;
			// RevisionLevel exposes it to callers.
			return this.RwLock.WriterSeqNum;
		}
		
		public TMultiReadExclusiveWriteSynchronizer() : base()
		{
			// Each synchronizer gets its own lock, so two instances never block each other.
			this.RwLock = new ReaderWriterLock();
		}
		
		public virtual void  BeginRead()
		{
			// -1 is Timeout.Infinite, so the call waits until no writer holds the lock. The same
			// thread may take the read side again, and each extra acquisition needs its own
			// EndRead.
			this.RwLock.AcquireReaderLock(- 1);
		}
		
		public virtual void  EndRead()
		{
			// Releases one read acquisition. ReaderWriterLock throws ApplicationException when the
			// calling thread holds no reader lock.
			this.RwLock.ReleaseReaderLock();
		}
		
		public virtual bool BeginWrite()
		{
			// Waits without limit for exclusive access. The calling thread must not still hold a
			// read acquisition, because ReaderWriterLock only moves a reader to writer through
			// UpgradeToWriterLock, not through this call.
			this.RwLock.AcquireWriterLock(- 1);
			// With an infinite wait, the acquire either returns holding the lock or throws, so a
			// normal return reports true.
			return this.RwLock.IsWriterLockHeld;
		}
		
		public virtual void  EndWrite()
		{
			// Releases one writer acquisition. Nested BeginWrite calls on one thread each need
			// their own EndWrite before readers can get in.
			this.RwLock.ReleaseWriterLock();
		}
		
		static TMultiReadExclusiveWriteSynchronizer()
		{
			// Runs Unit's type initializer before this class is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// Metaclass for the synchronizer: a ClassReference whose instance type handle names
		/// TMultiReadExclusiveWriteSynchronizer. Its CreateInstance builds a new synchronizer that
		/// has its own fresh lock.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public  class SynchronizerMetaclass : Borland.Delphi.System.ClassReference
		{
			
			/// <summary>
			/// Singleton filled in by the static constructor below; the outer class's static query
			/// methods take this type as Self.
			/// </summary>
			public static TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass SynchronizerInstance;
			
			public SynchronizerMetaclass() : base()
			{
				// Only the instance type handle is set; no parent link is stored for this
				// metaclass.
				this.FInstanceTypeHandle = typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle;
			}
			
			static SynchronizerMetaclass()
			{
				// The singleton is assigned first, and the outer class's initializer is forced
				// next. By the time the field is read, both this metaclass and the synchronizer
				// class have been initialized.
				TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass.SynchronizerInstance = new TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a separate synchronizer, never the singleton or a shared lock.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new TMultiReadExclusiveWriteSynchronizer();
			}
		}
		
		/// <summary>
		/// Hidden from the designer's property browser. A caller can read it twice and compare the
		/// values: for example 5 and then 7 show that writer lock activity happened in between,
		/// while equal values show none.
		/// </summary>
		[BrowsableAttribute(false)]
		public int RevisionLevel
		{
			get
			{
				return this.WriterSequenceNumber();
			}
		}
		
		/// <summary>
		/// Forwards this instance to TObjectHelper.Free; nothing in this method releases or resets
		/// RwLock.
		/// </summary>
		public  void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// Gets this instance's class reference from TObjectHelper, marked with the TClass alias.
		/// </summary>
		[return: TAliasType(typeof(TClass))]
		public  Borland.Delphi.System.ClassReference  ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// The static queries take the metaclass explicitly as Self and pass it unchanged to the
		/// matching TObjectHelper call. They therefore answer for whatever class Self describes.
		/// </summary>
		public static  string  ClassName(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static  bool  ClassNameIs(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(TClass))]
		public static  Borland.Delphi.System.ClassReference  ClassParent(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static  System.Type  ClassInfo(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static  bool  InheritsFrom(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self, Borland.Delphi.System.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static  System.Reflection.MemberInfo MethodAddress(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static  string  MethodName(TMultiReadExclusiveWriteSynchronizer.SynchronizerMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// The instance counterparts pass this instead of a metaclass.
		/// </summary>
		public  object  FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by reference, so any value TObjectHelper.Dispatch stores into it
		/// reaches the caller.
		/// </summary>
		public  void  Dispatch([In, Out] ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}

namespace Borland.Vcl.Variants
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// Overflow-specific cast error below EVariantTypeCastError. Its three constructors pass
	/// straight through to the base.
	/// </summary>
	public class EVariantTypeCastOverflowError : Borland.Vcl.Variants.EVariantTypeCastError
	{
		
		/// <summary>
		/// The same Unit initializer step that every type here performs in its own static
		/// constructor.
		/// </summary>
		static EVariantTypeCastOverflowError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantTypeCastOverflowError() : base()
		{
		}

		public EVariantTypeCastOverflowError(string message) : base(message)
		{
		}

		public EVariantTypeCastOverflowError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		/// <summary>
		/// Metaclass for the overflow error. Its base() call first lets the parent metaclass
		/// constructors store their own handle and parent. This constructor then overwrites both,
		/// so the final FClassParent is VariantTypeCastErrorInstance.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public  class VariantTypeCastOverflowMetaclass : Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass
		{
			
			public static EVariantTypeCastOverflowError.VariantTypeCastOverflowMetaclass VariantTypeCastOverflowErrorInstance;
			
			public VariantTypeCastOverflowMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantTypeCastOverflowError).TypeHandle;
				this.FClassParent = Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass.VariantTypeCastErrorInstance;
			}
			
			static VariantTypeCastOverflowMetaclass()
			{
				// Builds this metaclass's singleton, then forces EVariantTypeCastOverflowError's
				// initializer.
				EVariantTypeCastOverflowError.VariantTypeCastOverflowMetaclass.VariantTypeCastOverflowErrorInstance = new EVariantTypeCastOverflowError.VariantTypeCastOverflowMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastOverflowError).TypeHandle);
			}
			
			/// <summary>
			/// All three overrides let code holding any VariantErrorMetaclass reference build the
			/// exact subtype it points at. For example, CreateInstance("x") on
			/// VariantTypeCastOverflowErrorInstance yields an EVariantTypeCastOverflowError with
			/// message "x", even through a reference typed as VariantErrorMetaclass.
			/// </summary>
			public override object CreateInstance()
			{
				return new EVariantTypeCastOverflowError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantTypeCastOverflowError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantTypeCastOverflowError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Intermediate cast error type; EVariantTypeCastOverflowError and EVariantTypeNullCastError
	/// both derive from it.
	/// </summary>
	public class EVariantTypeCastError : Borland.Vcl.Variants.EVariantError
	{
		
		static EVariantTypeCastError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantTypeCastError() : base()
		{
		}

		public EVariantTypeCastError(string message) : base(message)
		{
		}

		public EVariantTypeCastError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public  class VariantTypeCastMetaclass : Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass
		{
			
			public static EVariantTypeCastError.VariantTypeCastMetaclass VariantTypeCastErrorInstance;
			
			public VariantTypeCastMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantTypeCastError).TypeHandle;
				// The parent link is the root VariantErrorInstance. Walking FClassParent from the
				// overflow metaclass therefore goes overflow, then type cast, then root.
				this.FClassParent = Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			
			static VariantTypeCastMetaclass()
			{
				EVariantTypeCastError.VariantTypeCastMetaclass.VariantTypeCastErrorInstance = new EVariantTypeCastError.VariantTypeCastMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeCastError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantTypeCastError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantTypeCastError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantTypeCastError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Root of the variant error tree, derived directly from System.Exception. Its static Create
	/// helpers and TObjectHelper forwards are inherited by every error type in this namespace.
	/// </summary>
	public class EVariantError : System.Exception
	{
		
		/// <summary>
		/// Forwards Self, Msg and Args unchanged to ExceptionHelper.CreateFmt and returns what it
		/// builds. This method contains no throw of its own, so raising the result is left to the
		/// caller.
		/// </summary>
		public  static System.Exception  CreateFmt(EVariantError.VariantErrorMetaclass Self, [In] string Msg, [In] params object [ ] Args)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		
		/// <summary>
		/// Same forwarding pattern, with a help context number in place of format arguments.
		/// </summary>
		public  static System.Exception  CreateHelp(EVariantError.VariantErrorMetaclass Self, [In] string Msg, int AHelpContext)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		
		/// <summary>
		/// Args is a plain array here rather than params, because AHelpContext follows it in the
		/// parameter list.
		/// </summary>
		public  static System.Exception  CreateFmtHelp(EVariantError.VariantErrorMetaclass Self, [In] string Msg, [In] object [ ] Args, int AHelpContext)
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		
		public new  void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(TClass))]
		public new  Borland.Delphi.System.ClassReference  ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Declared new, so it hides the inherited Exception.HResult property for calls made
		/// through EVariantError or a subclass, and takes its value from ExceptionHelper.HResult.
		/// Code holding a System.Exception reference still reads the property.
		/// </summary>
		public new  int  HResult()
		{
			return Borland.Vcl.SysUtils.ExceptionHelper.HResult(this);
		}
		
		/// <summary>
		/// Static class-level queries; each passes the Self metaclass unchanged to TObjectHelper.
		/// </summary>
		public static  string  ClassName(EVariantError.VariantErrorMetaclass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static  bool  ClassNameIs(EVariantError.VariantErrorMetaclass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(TClass))]
		public static  Borland.Delphi.System.ClassReference  ClassParent(EVariantError.VariantErrorMetaclass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static  System.Type  ClassInfo(EVariantError.VariantErrorMetaclass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static  bool  InheritsFrom(EVariantError.VariantErrorMetaclass Self, Borland.Delphi.System.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static  System.Reflection.MemberInfo MethodAddress(EVariantError.VariantErrorMetaclass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static  string  MethodName(EVariantError.VariantErrorMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public new  object  FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public new  void  Dispatch([In, Out] ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs Unit's type initializer before the root error type is first used.
		/// </summary>
		static EVariantError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantError() : base()
		{
		}

		public EVariantError(string message) : base(message)
		{
		}

		public EVariantError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		/// <summary>
		/// Root metaclass: it sets only the instance type handle and leaves FClassParent to
		/// whatever ClassReference's own constructor does. Its CreateInstance overloads are
		/// virtual, and each subclass metaclass below overrides all three.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public  class VariantErrorMetaclass : Borland.Delphi.System.ClassReference
		{
			
			public static EVariantError.VariantErrorMetaclass VariantErrorInstance;
			
			public VariantErrorMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantError).TypeHandle;
			}
			
			static VariantErrorMetaclass()
			{
				// The singleton is assigned before EVariantError's initializer runs. Child
				// metaclass constructors read this field to store their parent link.
				EVariantError.VariantErrorMetaclass.VariantErrorInstance = new EVariantError.VariantErrorMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantError).TypeHandle);
			}
			
			/// <summary>
			/// Same three shapes as the exception constructors: no arguments, a message, or a
			/// message with an inner exception.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new EVariantError();
			}
			
			public virtual object CreateInstance(string message)
			{
				return new EVariantError(message);
			}
			
			public virtual object CreateInstance(string message, Exception innerException)
			{
				return new EVariantError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Invalid-operation branch; EVariantInvalidNullOpError and EVariantInvalidInvokeError both
	/// derive from it.
	/// </summary>
	public class EVariantInvalidOpError : Borland.Vcl.Variants.EVariantError
	{
		
		static EVariantInvalidOpError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantInvalidOpError() : base()
		{
		}

		public EVariantInvalidOpError(string message) : base(message)
		{
		}

		public EVariantInvalidOpError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public  class VariantInvalidOpMetaclass : Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass
		{
			
			public static EVariantInvalidOpError.VariantInvalidOpMetaclass VariantInvalidOpErrorInstance;
			
			public VariantInvalidOpMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantInvalidOpError).TypeHandle;
				// Overwrites the handle that VariantErrorMetaclass's constructor set during
				// base(), and links to the root singleton.
				this.FClassParent = Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			
			static VariantInvalidOpMetaclass()
			{
				EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance = new EVariantInvalidOpError.VariantInvalidOpMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidOpError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantInvalidOpError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantInvalidOpError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantInvalidOpError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Leaf below EVariantInvalidOpError; its constructors pass through unchanged.
	/// </summary>
	public class EVariantInvalidNullOpError : Borland.Vcl.Variants.EVariantInvalidOpError
	{
		
		static EVariantInvalidNullOpError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantInvalidNullOpError() : base()
		{
		}

		public EVariantInvalidNullOpError(string message) : base(message)
		{
		}

		public EVariantInvalidNullOpError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public  class VariantInvalidNullOpMetaclass : Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass
		{
			
			public static EVariantInvalidNullOpError.VariantInvalidNullOpMetaclass VariantInvalidNullOpErrorInstance;
			
			/// <summary>
			/// The constructor runs in three steps. The root sets the handle to EVariantError.
			/// VariantInvalidOpMetaclass then sets it to EVariantInvalidOpError with the root as
			/// parent. Finally this constructor sets EVariantInvalidNullOpError with parent
			/// VariantInvalidOpErrorInstance; the last writes win.
			/// </summary>
			public VariantInvalidNullOpMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantInvalidNullOpError).TypeHandle;
				this.FClassParent = Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance;
			}
			
			static VariantInvalidNullOpMetaclass()
			{
				EVariantInvalidNullOpError.VariantInvalidNullOpMetaclass.VariantInvalidNullOpErrorInstance = new EVariantInvalidNullOpError.VariantInvalidNullOpMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidNullOpError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantInvalidNullOpError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantInvalidNullOpError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantInvalidNullOpError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Second leaf below EVariantInvalidOpError, built the same way as EVariantInvalidNullOpError.
	/// </summary>
	public class EVariantInvalidInvokeError : Borland.Vcl.Variants.EVariantInvalidOpError
	{
		
		static EVariantInvalidInvokeError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantInvalidInvokeError() : base()
		{
		}

		public EVariantInvalidInvokeError(string message) : base(message)
		{
		}

		public EVariantInvalidInvokeError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public  class VariantInvalidInvokeMetaclass : Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass
		{
			
			public static EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass VariantInvalidInvokeErrorInstance;
			
			public VariantInvalidInvokeMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantInvalidInvokeError).TypeHandle;
				// The parent is the invalid-operation singleton rather than the root, matching the
				// class's base type.
				this.FClassParent = Borland.Vcl.Variants.EVariantInvalidOpError.VariantInvalidOpMetaclass.VariantInvalidOpErrorInstance;
			}
			
			static VariantInvalidInvokeMetaclass()
			{
				EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass.VariantInvalidInvokeErrorInstance = new EVariantInvalidInvokeError.VariantInvalidInvokeMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidInvokeError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantInvalidInvokeError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantInvalidInvokeError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantInvalidInvokeError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Direct child of EVariantError; its metaclass links straight to the root singleton.
	/// </summary>
	public class EVariantInvalidArgError : Borland.Vcl.Variants.EVariantError
	{
		
		static EVariantInvalidArgError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantInvalidArgError() : base()
		{
		}

		public EVariantInvalidArgError(string message) : base(message)
		{
		}

		public EVariantInvalidArgError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public  class VariantInvalidArgMetaclass : Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass
		{
			
			public static EVariantInvalidArgError.VariantInvalidArgMetaclass VariantInvalidArgErrorInstance;
			
			public VariantInvalidArgMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantInvalidArgError).TypeHandle;
				this.FClassParent = Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			
			static VariantInvalidArgMetaclass()
			{
				EVariantInvalidArgError.VariantInvalidArgMetaclass.VariantInvalidArgErrorInstance = new EVariantInvalidArgError.VariantInvalidArgMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidArgError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantInvalidArgError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantInvalidArgError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantInvalidArgError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Another direct child of EVariantError, built the same way as the invalid argument error.
	/// </summary>
	public class EVariantInvalidVarTypeError : Borland.Vcl.Variants.EVariantError
	{
		
		static EVariantInvalidVarTypeError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantInvalidVarTypeError() : base()
		{
		}

		public EVariantInvalidVarTypeError(string message) : base(message)
		{
		}

		public EVariantInvalidVarTypeError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public  class VariantInvalidVarTypeMetaclass : Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass
		{
			
			public static EVariantInvalidVarTypeError.VariantInvalidVarTypeMetaclass VariantInvalidVarTypeErrorInstance;
			
			public VariantInvalidVarTypeMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantInvalidVarTypeError).TypeHandle;
				this.FClassParent = Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			
			static VariantInvalidVarTypeMetaclass()
			{
				EVariantInvalidVarTypeError.VariantInvalidVarTypeMetaclass.VariantInvalidVarTypeErrorInstance = new EVariantInvalidVarTypeError.VariantInvalidVarTypeMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantInvalidVarTypeError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantInvalidVarTypeError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantInvalidVarTypeError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantInvalidVarTypeError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Second child of EVariantTypeCastError, sibling of the overflow error.
	/// </summary>
	public class EVariantTypeNullCastError : Borland.Vcl.Variants.EVariantTypeCastError
	{
		
		static EVariantTypeNullCastError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantTypeNullCastError() : base()
		{
		}

		public EVariantTypeNullCastError(string message) : base(message)
		{
		}

		public EVariantTypeNullCastError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public  class VariantTypeNullCastMetaclass : Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass
		{
			
			public static EVariantTypeNullCastError.VariantTypeNullCastMetaclass VariantTypeNullCastErrorInstance;
			
			public VariantTypeNullCastMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantTypeNullCastError).TypeHandle;
				// Links to the type-cast singleton, so this metaclass's chain is null cast, then
				// type cast, then root.
				this.FClassParent = Borland.Vcl.Variants.EVariantTypeCastError.VariantTypeCastMetaclass.VariantTypeCastErrorInstance;
			}
			
			static VariantTypeNullCastMetaclass()
			{
				EVariantTypeNullCastError.VariantTypeNullCastMetaclass.VariantTypeNullCastErrorInstance = new EVariantTypeNullCastError.VariantTypeNullCastMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantTypeNullCastError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantTypeNullCastError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantTypeNullCastError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantTypeNullCastError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Direct child of EVariantError; its metaclass links to the root singleton.
	/// </summary>
	public class EVariantIsEmptyError : Borland.Vcl.Variants.EVariantError
	{
		
		static EVariantIsEmptyError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantIsEmptyError() : base()
		{
		}

		public EVariantIsEmptyError(string message) : base(message)
		{
		}

		public EVariantIsEmptyError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public  class VariantIsEmptyMetaclass : Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass
		{
			
			public static EVariantIsEmptyError.VariantIsEmptyMetaclass VariantIsEmptyErrorInstance;
			
			public VariantIsEmptyMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantIsEmptyError).TypeHandle;
				this.FClassParent = Borland.Vcl.Variants.EVariantError.VariantErrorMetaclass.VariantErrorInstance;
			}
			
			static VariantIsEmptyMetaclass()
			{
				EVariantIsEmptyError.VariantIsEmptyMetaclass.VariantIsEmptyErrorInstance = new EVariantIsEmptyError.VariantIsEmptyMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantIsEmptyError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantIsEmptyError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantIsEmptyError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantIsEmptyError(message, innerException);
			}
		}
	}
	
	/// <summary>
	/// Derives from EVariantArrayError, whose metaclass type is EVariantArrayErrorClass.
	/// </summary>
	public class EVariantNotAnArrayError : Borland.Vcl.Variants.EVariantArrayError
	{
		
		static EVariantNotAnArrayError()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public EVariantNotAnArrayError() : base()
		{
		}

		public EVariantNotAnArrayError(string message) : base(message)
		{
		}

		public EVariantNotAnArrayError(string message, Exception innerException) : base(message, innerException)
		{
		}
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public  class VariantNotAnArrayMetaclass : Borland.Vcl.Variants.EVariantArrayError.EVariantArrayErrorClass
		{
			
			public static EVariantNotAnArrayError.VariantNotAnArrayMetaclass VariantNotAnArrayErrorInstance;
			
			public VariantNotAnArrayMetaclass() : base()
			{
				this.FInstanceTypeHandle = typeof(EVariantNotAnArrayError).TypeHandle;
				// The parent singleton there is read from a field named Instance, not a name
				// ending in ErrorInstance like the other metaclasses here.
				this.FClassParent = Borland.Vcl.Variants.EVariantArrayError.EVariantArrayErrorClass.Instance;
			}
			
			static VariantNotAnArrayMetaclass()
			{
				EVariantNotAnArrayError.VariantNotAnArrayMetaclass.VariantNotAnArrayErrorInstance = new EVariantNotAnArrayError.VariantNotAnArrayMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EVariantNotAnArrayError).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				return new EVariantNotAnArrayError();
			}
			
			public override object CreateInstance(string message)
			{
				return new EVariantNotAnArrayError(message);
			}
			
			public override object CreateInstance(string message, Exception innerException)
			{
				return new EVariantNotAnArrayError(message, innerException);
			}
		}
	}
}
