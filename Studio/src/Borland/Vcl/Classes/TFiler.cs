/*
 * Defines an abstract base for stream filers. It holds the stream, a byte buffer sized once at
 * construction, and shared state: the root component, lookup root, ancestor object and a flag for
 * ignoring children. Subclasses supply property definition and buffer flushing, while the base
 * only stores this state and exposes it through properties. A nested metaclass object stands for
 * the type, and the static class-level methods take it as Self and forward it to TObjectHelper,
 * just as the instance methods forward this. Initializing the metaclass runs TFiler's static
 * constructor, which in turn initializes Unit.
 */
namespace Borland.Vcl.Classes
{
   using Borland.Delphi;
   using Borland.Delphi.System;
   using System.Runtime.InteropServices;
   
   public abstract class TFiler
   {
      internal TStream Stream;
      /// <summary>
      /// Allocated by the constructor with BufSize bytes; it is a zero-length array when BufSize is
      /// zero or negative.
      /// </summary>
      internal byte[] Buffer;
      internal int BufferPosition;
      internal int Position;
      internal System.ComponentModel.Component RootComponent;
      internal System.ComponentModel.Component LookupRootComponent;
      internal System.MarshalByRefObject AncestorObject;
      internal bool IgnoreChildrenFlag;
      
      [System.CLSCompliantAttribute(false)]
      [System.Runtime.InteropServices.ComVisibleAttribute(false)]
      public class FilerMetaclass : ClassReference
      {
         /// <summary>
         /// Set by the static constructor below, so it is non-null once the nested type has been
         /// initialized.
         /// </summary>
         public static FilerMetaclass Instance;
         
         public FilerMetaclass()
         {
            FInstanceTypeHandle = typeof(TFiler).TypeHandle;
         }
         
         /// <summary>
         /// Builds Instance first, then forces TFiler's static constructor to run, which also
         /// initializes Unit, so class-level calls made through the metaclass find the unit set up.
         /// </summary>
         static FilerMetaclass()
         {
            Instance = new FilerMetaclass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFiler).TypeHandle);
         }
         
         public virtual System.Object CreateFiler(TStream Stream, System.Int32 BufSize)
         {
            return System.Activator.CreateInstance(typeof(TFiler), Stream, BufSize);
         }
      }
      
      public abstract void DefineProperty([In] System.String Name, TReaderProc ReadData, TWriterProc WriteData, System.Boolean HasData);
      public abstract void DefineBinaryProperty([In] System.String Name, TStreamProc ReadData, TStreamProc WriteData, System.Boolean HasData);
      public abstract void FlushBuffer();
      
      /// <summary>
      /// Virtual so subclasses can react when a root is assigned; the Root setter always goes
      /// through here instead of writing RootComponent directly.
      /// </summary>
      protected internal virtual void SetRoot(System.ComponentModel.Component Value)
      {
         RootComponent = Value;
      }
      
      /// <summary>
      /// Stores the stream and allocates the buffer, clamping negative sizes. For example, BufSize
      /// -5 gives a zero-length array, and BufSize 4096 gives 4096 bytes.
      /// </summary>
      public TFiler(TStream Stream, System.Int32 BufSize)
      {
         this.Stream = Stream;
         System.Byte[] oldBuffer = this.Buffer;
         System.Int32 size = BufSize;
         if (BufSize < 0)
         {
            size = 0;
         }
         System.Byte[] newBuffer = new System.Byte[size];
         if (BufSize > 0 && oldBuffer != null)
         {
            System.Int32 count = oldBuffer.Length;
            if (count > BufSize)
            {
               count = BufSize;
            }
            if (count > 0)
            {
               System.Array.Copy(oldBuffer, newBuffer, count);
            }
         }
         this.Buffer = newBuffer;
      }
      [System.ComponentModel.BrowsableAttribute(false)]
      public System.ComponentModel.Component Root { get { return this.RootComponent; } set { this.SetRoot(value); } }
      [System.ComponentModel.BrowsableAttribute(false)]
      public System.ComponentModel.Component LookupRoot { get { return this.LookupRootComponent; } }
      [System.ComponentModel.BrowsableAttribute(false)]
      public System.MarshalByRefObject Ancestor { get { return this.AncestorObject; } set { this.AncestorObject = value; } }
      [System.ComponentModel.BrowsableAttribute(false)]
      public System.Boolean IgnoreChildren { get { return this.IgnoreChildrenFlag; } set { this.IgnoreChildrenFlag = value; } }
      
      /// <summary>
      /// Hands this instance to TObjectHelper to release it.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free(this);
      }
      
      [return: TAliasType(typeof(TClass))]
      public Borland.Delphi.System.ClassReference ClassType()
      {
         return TObjectHelper.ClassType(this);
      }
      
      /// <summary>
      /// Class-level methods take the metaclass as Self instead of an instance, so they can be
      /// called without a TFiler object; each forwards to the TObjectHelper method of the same
      /// name.
      /// </summary>
      public static System.String ClassName(FilerMetaclass Self)
      {
         return TObjectHelper.ClassName(Self);
      }
      
      public static System.Boolean ClassNameIs(FilerMetaclass Self, [In] System.String Name)
      {
         return TObjectHelper.ClassNameIs(Self, Name);
      }
      
      [return: TAliasType(typeof(TClass))]
      public static Borland.Delphi.System.ClassReference ClassParent(FilerMetaclass Self)
      {
         return TObjectHelper.ClassParent(Self);
      }
      
      public static System.Type ClassInfo(FilerMetaclass Self)
      {
         return TObjectHelper.ClassInfo(Self);
      }
      
      public static System.Boolean InheritsFrom(FilerMetaclass Self, ClassReference AClass)
      {
         return TObjectHelper.InheritsFrom(Self, AClass);
      }
      
      public static System.Reflection.MemberInfo MethodAddress(FilerMetaclass Self, [In] System.String AName)
      {
         return TObjectHelper.MethodAddress(Self, AName);
      }
      
      public static System.String MethodName(FilerMetaclass Self, System.Reflection.MemberInfo ACode)
      {
         return TObjectHelper.MethodName(Self, ACode);
      }
      
      public System.Object FieldAddress([In] System.String AName)
      {
         return TObjectHelper.FieldAddress(this, AName);
      }
      
      public void Dispatch(ref System.Object Message)
      {
         TObjectHelper.Dispatch(this, ref Message);
      }
      
      /// <summary>
      /// Runs Unit's class constructor before any static use of TFiler, including calls that arrive
      /// through the metaclass's static constructor.
      /// </summary>
      static TFiler()
      {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
      }
   }
}
