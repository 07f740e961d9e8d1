/*
 * An internal TUniqueTypeModifier subclass with no members of its own.
 */
namespace Borland.Delphi.System
{
    internal class InternalUniqueTypeModifier : TUniqueTypeModifier
    {
    }
}
