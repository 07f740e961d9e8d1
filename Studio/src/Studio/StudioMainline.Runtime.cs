using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Registry;
using Borland.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Small holders with one or a few fields, laid out automatically. They carry state between helper
/// calls and have no behaviour of their own.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct StreamHolder {
   public Borland.Vcl.Classes.TStream Stream;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct EnabledState {
   public bool Enabled;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct VisibleState {
   public bool Visible;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct TextPair {
   public string First;
   public string Second;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct NamePair {
   public string Name;
   public string Value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct CpInfoHolder {
   public Borland.Vcl.Windows._cpinfo CodePageInfo;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct ClassHolder {
   public Borland.Delphi.System.ClassReference ClassRef;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct ReflectionState {
   public System.Reflection.MemberInfo Member;
   public System.Type MemberType;
   public System.MarshalByRefObject Target;
   public bool Found;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct LookupState {
   public object Value;
   public System.Reflection.MemberInfo Address;
   public bool Error;
   public System.MarshalByRefObject Instance;
   public System.ComponentModel.Component Component;
   public System.ComponentModel.Component Owner;
   public Borland.Vcl.Classes.TFindMethodNameEvent MethodCallback;
   public Borland.Vcl.Classes.TWriter Writer;
   public System.ComponentModel.Component Root;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct ValueHolder {
   public object Value;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct TextHolder {
   public string Text;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct ComponentHolder {
   public object Value;
   public System.ComponentModel.Component Component;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct PathHolder {
   public System.MarshalByRefObject Target;
   public System.String Path;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct MemberHolder {
   public System.MarshalByRefObject Target;
   public System.Reflection.MemberInfo Member;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct ComponentListState {
   public System.ComponentModel.Component[] Components;
   public Borland.Vcl.Classes.TFilerFlags Flags;
   public System.ComponentModel.Component Component;
   public System.String Name;
   public System.ComponentModel.Component Parent;
   public string Text;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct ListPair {
   public Borland.Vcl.Classes.TList Items;
   public Borland.Vcl.Classes.TList Extras;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct WriterHolder {
   public Borland.Vcl.Classes.TWriter Writer;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct FilerHolder {
   public Borland.Vcl.Classes.TFiler Filer;
}

namespace Borland.Delphi.System
{
public delegate void TVCLFreeNotify(object AInstance);
public delegate string TVCLGetClassName(global::System.Type AType, string ASuggestedName);
public delegate void TVCLInitLocaleOverride();
public delegate void _FinalizeHandler();
/// <summary>
/// A 16-bit boolean in which 0 is false and -1, with all bits set, is true. Any other nonzero value
/// is outside the two named members.
/// </summary>
[TSignedSubrange(-2147483648, 2147483647, typeof(short))]
[TSubrange]
public enum WordBool : short {
MinValue = 0,
MaxValue = -1
}

public interface IProxySystemSupport {
bool GetMethodAddress([TAliasType(typeof(TClass))] ClassReference AClass, [In] string AName, out global::System.Reflection.MemberInfo ACode);
}

}
namespace Borland.Vcl.Classes
{
/// <summary>
/// Bit-set form of TFilerFlag: each flag's value is 1 shifted left by the matching ordinal. For
/// example, ffInline has ordinal 2 and bit value 4. Keep the two enums in step.
/// </summary>
[System.Serializable]
[System.FlagsAttribute]
public enum TFilerFlags : byte {
ffInherited = 1,
ffChildPos = 2,
ffInline = 4
}

[System.Serializable]
[System.FlagsAttribute]
public enum TComponentState : ushort {
csLoading = 1,
csReading = 2,
csWriting = 4,
csDestroying = 8,
csDesigning = 16,
csAncestor = 32,
csUpdating = 64,
csFixups = 128,
csFreeNotification = 256,
csInline = 512,
csDesignInstance = 1024,
csNotificationSent = 2048
}

[System.Serializable]
[System.FlagsAttribute]
public enum TComponentStyle : byte {
csInheritable = 1,
csCheckPropAvail = 2,
csSubComponent = 4,
csTransient = 8
}

[System.Serializable]
[System.FlagsAttribute]
public enum TStringsDefined : byte {
sdDelimiter = 1,
sdQuoteChar = 2,
sdNameValueSeparator = 4,
sdLineBreak = 8
}

public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, [TAliasType(typeof(TPersistentClass))] Borland.Delphi.System.ClassReference ComponentClass, ref global::System.ComponentModel.Component Component);
public enum TCollectionNotification : byte {
cnAdded = 0,
cnExtracting = 1,
cnDeleting = 2
}

public delegate void TCreateComponentEvent(TReader Reader, [TAliasType(typeof(TComponentClass))] Borland.Delphi.System.ClassReference ComponentClass, ref global::System.ComponentModel.Component Component);
public enum TDuplicates : byte {
dupIgnore = 0,
dupAccept = 1,
dupError = 2
}

/// <summary>
/// Ordinal form of TFilerFlags. These values are bit positions, not masks, so they must not be ORed
/// together.
/// </summary>
public enum TFilerFlag : byte {
ffInherited = 0,
ffChildPos = 1,
ffInline = 2
}

public delegate void TFindAncestorEvent(TWriter Writer, global::System.ComponentModel.Component Component, string Name, ref global::System.ComponentModel.Component Ancestor, ref global::System.ComponentModel.Component RootAncestor);
public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, [TAliasType(typeof(TComponentClass))] ref Borland.Delphi.System.ClassReference ComponentClass);
public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);
public delegate global::System.ComponentModel.Component TFindGlobalComponent(string Name);
public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref global::System.Reflection.MemberInfo Address, ref bool Error);
public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref global::Borland.Delphi.System.TMethod Method, ref bool Error);
public delegate void TFindMethodNameEvent(TWriter Writer, global::Borland.Delphi.System.TMethod Method, ref string MethodName);
public delegate void TGetChildProc(global::System.ComponentModel.Component Child);
public delegate void TGetClass([TAliasType(typeof(TPersistentClass))] Borland.Delphi.System.ClassReference AClass);
public delegate void TGetLookupInfoEvent(ref global::System.MarshalByRefObject Ancestor, ref global::System.ComponentModel.Component Root, ref global::System.ComponentModel.Component LookupRoot, ref global::System.ComponentModel.Component RootAncestor);
[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(false)]
public interface IComponentLike {
   void set_Name([In] [TComponentName] string NewName);
   bool UpdateAction(TBasicAction Action);
   void SetParentComponent(global::System.ComponentModel.Component Value);
   bool HasParent();
   global::System.ComponentModel.Component GetParentComponent();
   bool ExecuteAction(TBasicAction Action);
   void WriteState(TWriter Writer);
   void ValidateInsert(global::System.ComponentModel.Component AComponent);
   void ValidateContainer(global::System.ComponentModel.Component AComponent);
   void ValidateRename(global::System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName);
   void Updated();
   void Updating();
   void SetChildOrder(global::System.ComponentModel.Component Child, int Order);
   void SetName([In] [TComponentName] string NewName);
   void ReadState(TReader Reader);
   void PaletteCreated();
   void Notification(global::System.ComponentModel.Component AComponent, TOperation Operation);
   void Loaded();
   global::System.ComponentModel.Component GetChildParent();
   global::System.ComponentModel.Component GetChildOwner();
   void GetChildren(TGetChildProc Proc, global::System.ComponentModel.Component Root);
}

[System.CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(false)]
public interface IOwnedObject {
   global::Borland.Vcl.Classes.IDesignerNotify GetRootDesigner();
   string GetNamePath();
   void Assign(global::System.MarshalByRefObject Source);
   global::System.MarshalByRefObject GetOwner();
   void DefineProperties(Borland.Vcl.Classes.TFiler Filer);
   void AssignTo(global::System.MarshalByRefObject Dest);
}
/// <summary>
/// Ordinal form of TComponentState. Shift 1 left by a value here to get the matching mask.
/// </summary>
public enum ComponentStage : byte {
csLoading = 0,
csReading = 1,
csWriting = 2,
csDestroying = 3,
csDesigning = 4,
csAncestor = 5,
csUpdating = 6,
csFixups = 7,
csFreeNotification = 8,
csInline = 9,
csDesignInstance = 10,
csNotificationSent = 11
}

public enum ComponentStyleValue : byte {
csInheritable = 0,
csCheckPropAvail = 1,
csSubComponent = 2,
csTransient = 3
}

public enum StringsPart : byte {
sdDelimiter = 0,
sdQuoteChar = 1,
sdNameValueSeparator = 2,
sdLineBreak = 3
}

/// <summary>
/// Only laCopy replaces the destination outright; the other operations combine the destination with
/// the source.
/// </summary>
public enum TListAssignOp : byte {
laCopy = 0,
laAnd = 1,
laOr = 2,
laXor = 3,
laSrcUnique = 4,
laDestUnique = 5
}

public enum TListNotification : byte {
lnAdded = 0,
lnExtracted = 1,
lnDeleted = 2
}

public delegate int TListSortCompare(object Item1, object Item2);
public delegate void TNotifyEvent(object Sender);
public delegate void TReadComponentsProc(global::System.ComponentModel.Component Component);
public delegate void TReaderError(TReader Reader, string Message, ref bool Handled);
public delegate void TReaderProc(TReader Reader);
public delegate void TReferenceNameEvent(TReader Reader, ref string Name);
public delegate void TSetNameEvent(TReader Reader, global::System.ComponentModel.Component Component, ref string Name);
public delegate void TStreamProc(TStream Stream);
public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);
public delegate void TThreadMethod();
public delegate void TWriterProc(TWriter Writer);
public enum TOperation : byte {
opInsert = 0,
opRemove = 1
}

public delegate bool TIsUniqueGlobalComponentName(string Name);

public enum TThreadPriority : byte {
tpLowest = 0,
tpLower = 1,
tpNormal = 2,
tpHigher = 3,
tpHighest = 4
}

public delegate bool TIdentToInt(string Ident, ref int Int);

public delegate bool TIntToIdent(int Int, ref string Ident);

public enum TSeekOrigin : byte {
soBeginning = 0,
soCurrent = 1,
soEnd = 2
}

/// <summary>
/// The numeric values are part of the stored stream format. Reordering or inserting members would
/// misread existing data.
/// </summary>
public enum TValueType : byte {
vaNull = 0,
vaList = 1,
vaInt8 = 2,
vaInt16 = 3,
vaInt32 = 4,
vaExtended = 5,
vaString = 6,
vaIdent = 7,
vaFalse = 8,
vaTrue = 9,
vaBinary = 10,
vaSet = 11,
vaLString = 12,
vaNil = 13,
vaCollection = 14,
vaSingle = 15,
vaCurrency = 16,
vaDate = 17,
vaWString = 18,
vaInt64 = 19,
vaUTF8String = 20,
vaDouble = 21
}

public interface IDesignCollection {
int GetAttrCount();
string GetAttr(int Index);
string GetItemAttr(int Index, int ItemIndex);
}

public interface IDesignCollectionItem {
global::System.MarshalByRefObject GetOwner();
}

public interface IDesignerNotify {
void Modified();
void Notification(global::System.MarshalByRefObject AnObject, TOperation Operation);
}

}
namespace Borland.Vcl.Registry
{
public enum TRegDataType : byte {
rdUnknown = 0,
rdString = 1,
rdExpandString = 2,
rdInteger = 3,
rdBinary = 4
}

}
namespace Borland.Vcl.StrUtils
{
public delegate bool TCompareTextProc(string AText, string AOther);
/// <summary>
/// The allowed length is 1 through int.MaxValue, so zero is outside the range.
/// </summary>
[TSubrange]
[TUnsignedSubrange(1u, 2147483647u, typeof(uint))]
public enum TSoundexLength : uint {
MinValue = 1u,
MaxValue = 2147483647u
}

}
namespace Borland.Vcl.SysUtils
{
[System.Serializable]
[System.FlagsAttribute]
public enum TReplaceFlags : byte {
rfReplaceAll = 1,
rfIgnoreCase = 2
}

public enum ReplaceFlag : byte {
rfReplaceAll = 0,
rfIgnoreCase = 1
}

public enum TFloatFormat : byte {
ffGeneral = 0,
ffExponent = 1,
ffFixed = 2,
ffNumber = 3,
ffCurrency = 4
}

public interface IReadWriteSync {
void BeginRead();
void EndRead();
bool BeginWrite();
void EndWrite();
}

}
namespace Borland.Vcl.TypInfo
{
[System.Serializable]
[System.FlagsAttribute]
public enum TParamFlags : byte {
pfVar = 1,
pfConst = 2,
pfArray = 4,
pfAddress = 8,
pfReference = 16,
pfOut = 32
}

[System.Serializable]
[System.FlagsAttribute]
public enum TTypeKinds : uint {
tkUnknown = 1u,
tkInteger = 2u,
tkChar = 4u,
tkEnumeration = 8u,
tkFloat = 16u,
tkString = 32u,
tkSet = 64u,
tkClass = 128u,
tkMethod = 256u,
tkWChar = 512u,
tkLString = 1024u,
tkWString = 2048u,
tkVariant = 4096u,
tkArray = 8192u,
tkRecord = 16384u,
tkInterface = 32768u,
tkInt64 = 65536u,
tkDynArray = 131072u
}

[System.Serializable]
[System.FlagsAttribute]
public enum TCachedDataBits : byte {
ciMinValue = 1,
ciMaxValue = 2,
ciParams = 4
}

public enum TCachedDataBit : byte {
ciMinValue = 0,
ciMaxValue = 1,
ciParams = 2
}

public enum TFloatType : byte {
ftSingle = 0,
ftDouble = 1,
ftExtended = 2,
ftComp = 3,
ftCurr = 4
}

public enum TMethodKind : byte {
mkProcedure = 0,
mkFunction = 1,
mkConstructor = 2,
mkDestructor = 3,
mkClassProcedure = 4,
mkClassFunction = 5,
mkClassConstructor = 6,
mkOperatorOverload = 7,
mkSafeProcedure = 8,
mkSafeFunction = 9
}

public enum TOrdType : byte {
otSByte = 0,
otUByte = 1,
otSWord = 2,
otUWord = 3,
otSLong = 4,
otULong = 5
}

public enum TParamFlag : byte {
pfVar = 0,
pfConst = 1,
pfArray = 2,
pfAddress = 3,
pfReference = 4,
pfOut = 5
}

public enum TTypeKind : byte {
tkUnknown = 0,
tkInteger = 1,
tkChar = 2,
tkEnumeration = 3,
tkFloat = 4,
tkString = 5,
tkSet = 6,
tkClass = 7,
tkMethod = 8,
tkWChar = 9,
tkLString = 10,
tkWString = 11,
tkVariant = 12,
tkArray = 13,
tkRecord = 14,
tkInterface = 15,
tkInt64 = 16,
tkDynArray = 17
}

/// <summary>
/// Each member returns false when it cannot handle the request, so callers can fall back to another
/// lookup.
/// </summary>
public interface IProxyTypInfoSupport {
bool GetMethodProp(object AInstance, global::System.Reflection.MemberInfo APropInfo, out global::Borland.Delphi.System.TMethod AMethod);
bool SetMethodProp(object AInstance, global::System.Reflection.MemberInfo APropInfo, [In] global::Borland.Delphi.System.TMethod AMethod);
bool GetUnitName(global::System.Type ATypeInfo, out string AUnitName);
}

}
namespace Borland.Vcl.Variants
{
public enum TBooleanToStringRule : byte {
bsrAsIs = 0,
bsrLower = 1,
bsrUpper = 2
}

public enum TNullCompareRule : byte {
ncrError = 0,
ncrStrict = 1,
ncrLoose = 2
}

public enum TSimpleType : byte {
stErr = 0,
stEmp = 1,
stNul = 2,
stBoo = 3,
stI32 = 4,
stU32 = 5,
stI64 = 6,
stU64 = 7,
stDec = 8,
stDtm = 9,
stDbl = 10,
stStr = 11,
stObj = 12
}

public enum TVariantRelationship : byte {
vrEqual = 0,
vrLessThan = 1,
vrGreaterThan = 2,
vrNotEqual = 3
}

}
namespace Borland.Vcl.Windows
{
public delegate int TFNWndProc([HWND] uint p1, uint p2, int p3, int p4);
}
namespace IdBuffer
{
public delegate void TIdBufferBytesRemoved(object ASender, int ABytes);
}
