/*
 * Defines an exception type for the IniFiles unit. It pairs the three standard .NET exception
 * constructors with a nested Metaclass object, so code holding a class reference can create
 * instances and query class information. Static constructors force the unit's class constructor to
 * run before the type is used. The remaining members take either a Metaclass or the exception
 * itself and pass it straight to ExceptionHelper or TObjectHelper, which do the actual work.
 */
namespace Borland.Vcl.IniFiles
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.SysUtils;    

    #endregion

    public class EIniFileException : System.Exception
    {
       static EIniFileException()
       {
          // Runs the IniFiles Unit class constructor, so the unit's static initialization is
          // finished before any instance or static member of this exception is used.
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.Unit).TypeHandle);
       }

       public EIniFileException()
       {
       }

       public EIniFileException(string message)
         : base(message)
       {
       }

       public EIniFileException(string message, Exception innerException)
         : base(message, innerException)
       {
       }

       [System.CLSCompliant(false)]
       [System.Runtime.InteropServices.ComVisible(false)]
       public class Metaclass : Borland.Delphi.System.ClassReference
       {
          public Metaclass()
            : base()
          {
             FInstanceTypeHandle = typeof(Borland.Vcl.IniFiles.EIniFileException).TypeHandle;
          }

          /// <summary>
          /// The shared metaclass object, assigned once by the static constructor below.
          /// </summary>
          public static Borland.Vcl.IniFiles.EIniFileException.Metaclass Instance;

          /// <summary>
          /// Each CreateInstance overload maps one-to-one onto a constructor of the exception, so a
          /// caller holding only the metaclass can build any of the three forms.
          /// </summary>
          public virtual object CreateInstance()
          {
             return new Borland.Vcl.IniFiles.EIniFileException();
          }
          public virtual object CreateInstance(string message)
          {
             return new Borland.Vcl.IniFiles.EIniFileException(message);
          }
          public virtual object CreateInstance(string message, Exception innerException)
          {
             return new Borland.Vcl.IniFiles.EIniFileException(message, innerException);
          }

          static Metaclass()
          {
             // Instance is assigned first. The exception's static constructor then runs, which in
             // turn runs the unit's, so both chains of initialization are complete.
             Instance = new Borland.Vcl.IniFiles.EIniFileException.Metaclass();
             System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.EIniFileException).TypeHandle);
          }
       }


    #region Hidden methods

    #region Class Methods

    /// <summary>
    /// Self is handed to ExceptionHelper unchanged along with the message and arguments; this class
    /// adds no logic of its own.
    /// </summary>
    public static Exception CreateFmt(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, [In] string Msg, [In] params System.Object[] Args)
    {
        return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
    }

    public static Exception CreateHelp(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, [In] string Msg, int AHelpContext)
    {
        return Borland.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
    }

    public static Exception CreateFmtHelp(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
    {
        return Borland.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
    }
    #endregion

    /// <summary>
    /// Declared with new, so this method hides the inherited Exception.HResult property; its value
    /// comes from ExceptionHelper.
    /// </summary>
    new public int HResult()
    {
        return ExceptionHelper.HResult(this);
    }

    #region TObject
    public void Free()
    {
        TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public Borland.Delphi.System.ClassReference ClassType()
    {
        return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level queries take the metaclass as an explicit Self parameter, because C# static
    /// methods have no class receiver.
    /// </summary>
    public static string ClassName(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self)
    {
        return TObjectHelper.ClassName(Self);
    }

    public static bool ClassNameIs(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, [In] string Name)
    {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [return: Borland.Delphi.System.TAliasType(typeof(Borland.Delphi.System.TClass))]
    public static Borland.Delphi.System.ClassReference ClassParent(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self)
    {
        return TObjectHelper.ClassParent(Self);
    }

    public static System.Type ClassInfo(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self)
    {
        return TObjectHelper.ClassInfo(Self);
    }

    public static bool InheritsFrom(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, Borland.Delphi.System.ClassReference AClass)
    {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    public static System.Reflection.MemberInfo MethodAddress(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, [In] string AName)
    {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    public static string MethodName(Borland.Vcl.IniFiles.EIniFileException.Metaclass Self, System.Reflection.MemberInfo ACode)
    {
        return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Unlike the class-level queries above, this one and Dispatch act on the current instance.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }

    #endregion

    #endregion

    }

}
