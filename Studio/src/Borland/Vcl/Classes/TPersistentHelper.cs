/*
 * Gives MarshalByRefObject instances persistent-object behaviour: assignment, owner lookup, dotted
 * name paths and design-time root lookup. Each operation is a static method taking the target as
 * Self. The explicit IOwnedObject members forward to it with FInstance, so one object can reach
 * another's helper through As(..., typeof(TPersistentHelper)). By default there is no owner and no
 * extra filer data, and assignment ends in a conversion error.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
namespace Borland.Vcl.Classes
{
  [ComVisible(false)]
  [CLSCompliant(false)]
  public class TPersistentHelper : TObjectHelper, Borland.Vcl.Classes.IOwnedObject
  {
    // Static methods
    internal static void ThrowAssignError(MarshalByRefObject Dest, MarshalByRefObject Source)
    {
      string SourceName;
      // A null source is reported as "nil" so the message can still be formatted.
      if (Source != null)
        SourceName = ClassName(Borland.Delphi.System.Unit.GetMetaFromObject(Source));
      else
        SourceName = "nil";
      Borland.Delphi.System.EConvertError.EConvertErrorClassInfo ErrorClass = Borland.Delphi.System.EConvertError.EConvertErrorClassInfo.Instance;
      // The format gets two arguments: the source class name first, then the destination class
      // name.
      string Format = Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SAssignError");
      object[] Args = new object[2];
      Args[0] = SourceName;
      Args[1] = ClassName(Borland.Delphi.System.Unit.GetMetaFromObject(Dest));
      throw Borland.Vcl.SysUtils.ExceptionHelper.CreateFmt(ErrorClass, Format, Args);
    }
    
    public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest)
    {
      
      // The arguments are reversed because ThrowAssignError takes the destination first, so Self
      // is named as the source.
      ThrowAssignError(Dest, Self);
    }
    
    public static void DefineProperties(MarshalByRefObject Self, Borland.Vcl.Classes.TFiler Filer)
    {
    }
    
    public static MarshalByRefObject GetOwner(MarshalByRefObject Self)
    {
      
      return null;
    }
    
    public static MarshalByRefObject Create(MarshalByRefObject Self)
    {
      
      return Self;
    }
    
    public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
    {
      
      // Roles flip here: the source's helper is asked to AssignTo this object, so the source
      // decides how copying works. With the default AssignTo this throws, naming the source class
      // and then the Self class.
      if (Source != null)
        ((Borland.Vcl.Classes.IOwnedObject)Borland.Delphi.System.Unit.As(Source, typeof(Borland.Vcl.Classes.TPersistentHelper))).AssignTo(Self);
      else
        ThrowAssignError(Self, null);
    }
    
    public static string GetNamePath(MarshalByRefObject Self)
    {
      
      string Result = ClassName(Borland.Delphi.System.Unit.GetMetaFromObject(Self));
      // The name path is built recursively up the owner chain. For example, class TFont whose
      // owner's path is "Form1" gives "Form1.TFont".
      if (((Borland.Vcl.Classes.IOwnedObject)Borland.Delphi.System.Unit.As(Self, typeof(Borland.Vcl.Classes.TPersistentHelper))).GetOwner() != null)
      {
        string s = ((Borland.Vcl.Classes.IOwnedObject)Borland.Delphi.System.Unit.As(((Borland.Vcl.Classes.IOwnedObject)Borland.Delphi.System.Unit.As(Self, typeof(Borland.Vcl.Classes.TPersistentHelper))).GetOwner(), typeof(Borland.Vcl.Classes.TPersistentHelper))).GetNamePath();
        // An owner with an empty path adds no leading dot, so the result stays just the class
        // name.
        if (0 != Borland.Delphi.System.Unit.CompareStrings(s, ""))
          Result = s + "." + Result;
      }
      return Result;
    }
    
    public static Borland.Vcl.Classes.IDesignerNotify GetRootDesigner(MarshalByRefObject Self)
    {
      MarshalByRefObject LOwner;
      
      LOwner = ((Borland.Vcl.Classes.IOwnedObject)Borland.Delphi.System.Unit.As(Self, typeof(Borland.Vcl.Classes.TPersistentHelper))).GetOwner();
      // Only an owner that is a Component in the csDesigning state continues the recursive search.
      // With the default GetOwner returning null, the result is null.
      if ((LOwner is System.ComponentModel.Component) && (Borland.Vcl.Classes.TComponentHelper.get_ComponentState(LOwner as System.ComponentModel.Component) & Borland.Vcl.Classes.TComponentState.csDesigning) != 0)
        return ((Borland.Vcl.Classes.IOwnedObject)Borland.Delphi.System.Unit.As(LOwner, typeof(Borland.Vcl.Classes.TPersistentHelper))).GetRootDesigner();
      else
        return null;
    }
    
    // Methods
    Borland.Vcl.Classes.IDesignerNotify Borland.Vcl.Classes.IOwnedObject.GetRootDesigner()
    {
      // If FInstance is not a MarshalByRefObject, the `as` cast passes null as Self.
      return GetRootDesigner(FInstance as MarshalByRefObject);
    }
    
    string Borland.Vcl.Classes.IOwnedObject.GetNamePath()
    {
      return GetNamePath(FInstance as MarshalByRefObject);
    }
    
    void Borland.Vcl.Classes.IOwnedObject.Assign(MarshalByRefObject Source)
    {
      Assign(FInstance as MarshalByRefObject, Source);
    }
    
    MarshalByRefObject Borland.Vcl.Classes.IOwnedObject.GetOwner()
    {
      return GetOwner(FInstance as MarshalByRefObject);
    }
    
    void Borland.Vcl.Classes.IOwnedObject.DefineProperties(Borland.Vcl.Classes.TFiler Filer)
    {
      DefineProperties(FInstance as MarshalByRefObject, Filer);
    }
    
    void Borland.Vcl.Classes.IOwnedObject.AssignTo(MarshalByRefObject Dest)
    {
      AssignTo(FInstance as MarshalByRefObject, Dest);
    }
    
    internal void RaiseAssignErrorFromInstance(MarshalByRefObject Source)
    {
      // This object is named as the destination and the given Source as the source.
      ThrowAssignError(FInstance as MarshalByRefObject, Source);
    }
    
  }
}
