/*
 * Declares string keys for runtime messages: each is "Borland.Vcl.RTLConsts:" followed by the
 * constant's own name, and each carries the TResourceKeyString attribute. The static constructor
 * first makes sure the Borland.Delphi.System unit class is initialized, then calls
 * InitializeConsts, which is empty. Because the members are const, C# copies each value into the
 * code that reads it. Changing a value therefore means rebuilding every caller, and reading a key
 * never runs this class's static constructor.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Borland.Vcl.RTLConsts {
  /// <summary>
  /// Holds only the constant keys and the initialization hook, with no instance state.
  /// </summary>
  public class Unit {
    /// <summary>
    /// Every key has the same shape, the namespace, a colon and the exact field name; for example,
    /// SAssignError below holds "Borland.Vcl.RTLConsts:SAssignError", so a key and its field can be
    /// matched by eye.
    /// </summary>
    [TResourceKeyString]
    public const string SAncestorNotFound = "Borland.Vcl.RTLConsts:SAncestorNotFound";
    [TResourceKeyString]
    public const string SAssignError = "Borland.Vcl.RTLConsts:SAssignError";
    [TResourceKeyString]
    public const string SBitsIndexError = "Borland.Vcl.RTLConsts:SBitsIndexError";
    [TResourceKeyString]
    public const string SCheckSynchronizeError = "Borland.Vcl.RTLConsts:SCheckSynchronizeError";
    [TResourceKeyString]
    public const string SClassNotFound = "Borland.Vcl.RTLConsts:SClassNotFound";
    [TResourceKeyString]
    public const string SDuplicateClass = "Borland.Vcl.RTLConsts:SDuplicateClass";
    [TResourceKeyString]
    public const string SDuplicateItem = "Borland.Vcl.RTLConsts:SDuplicateItem";
    [TResourceKeyString]
    public const string SDuplicateName = "Borland.Vcl.RTLConsts:SDuplicateName";
    [TResourceKeyString]
    public const string SDuplicateString = "Borland.Vcl.RTLConsts:SDuplicateString";
    [TResourceKeyString]
    public const string SIniFileWriteError = "Borland.Vcl.RTLConsts:SIniFileWriteError";
    [TResourceKeyString]
    public const string SInvalidImage = "Borland.Vcl.RTLConsts:SInvalidImage";
    [TResourceKeyString]
    public const string SInvalidName = "Borland.Vcl.RTLConsts:SInvalidName";
    [TResourceKeyString]
    public const string SInvalidProperty = "Borland.Vcl.RTLConsts:SInvalidProperty";
    [TResourceKeyString]
    public const string SInvalidPropertyPath = "Borland.Vcl.RTLConsts:SInvalidPropertyPath";
    [TResourceKeyString]
    public const string SInvalidPropertyType = "Borland.Vcl.RTLConsts:SInvalidPropertyType";
    [TResourceKeyString]
    public const string SInvalidPropertyValue = "Borland.Vcl.RTLConsts:SInvalidPropertyValue";
    /// <summary>
    /// This key and the next share the SInvalidMethodProperty prefix but are separate strings that
    /// differ only in their last word.
    /// </summary>
    [TResourceKeyString]
    public const string SInvalidMethodPropertyDelegate = "Borland.Vcl.RTLConsts:SInvalidMethodPropertyDelegate";
    [TResourceKeyString]
    public const string SInvalidMethodPropertyAccessor = "Borland.Vcl.RTLConsts:SInvalidMethodPropertyAccessor";
    [TResourceKeyString]
    public const string SInvalidRegType = "Borland.Vcl.RTLConsts:SInvalidRegType";
    [TResourceKeyString]
    public const string SListCapacityError = "Borland.Vcl.RTLConsts:SListCapacityError";
    [TResourceKeyString]
    public const string SListCountError = "Borland.Vcl.RTLConsts:SListCountError";
    [TResourceKeyString]
    public const string SListIndexError = "Borland.Vcl.RTLConsts:SListIndexError";
    [TResourceKeyString]
    public const string SPropertyException = "Borland.Vcl.RTLConsts:SPropertyException";
    [TResourceKeyString]
    public const string SReadError = "Borland.Vcl.RTLConsts:SReadError";
    [TResourceKeyString]
    public const string SReadOnlyProperty = "Borland.Vcl.RTLConsts:SReadOnlyProperty";
    [TResourceKeyString]
    public const string SRegCreateFailed = "Borland.Vcl.RTLConsts:SRegCreateFailed";
    [TResourceKeyString]
    public const string SRegGetDataFailed = "Borland.Vcl.RTLConsts:SRegGetDataFailed";
    [TResourceKeyString]
    public const string SRegSetDataFailed = "Borland.Vcl.RTLConsts:SRegSetDataFailed";
    [TResourceKeyString]
    public const string SSortedListError = "Borland.Vcl.RTLConsts:SSortedListError";
    [TResourceKeyString]
    public const string SUnknownGroup = "Borland.Vcl.RTLConsts:SUnknownGroup";
    [TResourceKeyString]
    public const string SUnknownProperty = "Borland.Vcl.RTLConsts:SUnknownProperty";
    [TResourceKeyString]
    public const string SWriteError = "Borland.Vcl.RTLConsts:SWriteError";
    [TResourceKeyString]
    public const string SThreadError = "Borland.Vcl.RTLConsts:SThreadError";
    [TResourceKeyString]
    public const string SUnknownEnumName = "Borland.Vcl.RTLConsts:SUnknownEnumName";
    [TResourceKeyString]
    public const string SUnknownEnumValue = "Borland.Vcl.RTLConsts:SUnknownEnumValue";
    [TResourceKeyString]
    public const string SInvalidTypeInfoType = "Borland.Vcl.RTLConsts:SInvalidTypeInfoType";
    [TResourceKeyString]
    public const string SNoConstructorFound = "Borland.Vcl.RTLConsts:SNoConstructorFound";
    /// <summary>
    /// Runs once, the first time the class is used other than through its constants.
    /// </summary>
    static Unit() {
      // RunClassConstructor runs the type initializer of Borland.Delphi.System.Unit if it has not
      // run yet and does nothing otherwise, so that unit is ready before InitializeConsts.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
      InitializeConsts();
    }
    /// <summary>
    /// Public and empty, so calling it again from outside changes nothing.
    /// </summary>
    public static void InitializeConsts() {
    }
  }
}
