/*
 * Helper routines for FTP reply text, plus the type initializer that brings up the Indy and Delphi
 * runtime units this code depends on. The static constructor forces each listed unit's initializer
 * to run, in the listed order, and then calls the empty IdFTP hook. ExtractQuotedText and
 * ParseSemicolonList work on 1-based Delphi-style strings through the Borland.Delphi.System and
 * IdGlobal helpers, so both rely on those units being initialized first.
 */
using System;

namespace IdFTP
{
    public class Unit
    {
        /// <summary>
        /// RunClassConstructor runs a type's initializer only if it has not run yet. Units already
        /// brought up elsewhere are skipped, so the order below only matters for units that are not
        /// yet initialized.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdAssignedNumbers.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdGlobal.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdCustomTransparentProxy.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdExceptionCore.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdExplicitTLSClientServerBase.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdFTPCommon.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdFTPList.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdFTPListParseBase.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdException.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdIOHandler.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerSocket.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdReplyFTP.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdReplyRFC.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdReply.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdSocketHandle.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdStreamVCL.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPConnection.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdTCPClient.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdThread.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdZLibCompressorBase.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdComponent.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdResourceStringsCore.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdIOHandlerStack.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdResourceStringsProtocols.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdSSL.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdGlobalProtocols.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdStack.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdSimpleServer.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdOTPCalculator.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdStreamVCLBase.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IdBaseComponent.Unit).TypeHandle);
            // Called last, after every dependency above is initialized; its body is empty.
            IdFTP();
        }

        /// <summary>
        /// Returns the text between the first and second double quote of text. Example: for 257
        /// "/pub" is current, the Delete removes everything through the first quote and leaves
        /// /pub" is current. The next quote is then at position 5, so Copy takes characters 1 to 4
        /// and returns /pub.
        /// </summary>
        internal static String ExtractQuotedText([System.Runtime.InteropServices.In] String text)
        {
            String result = text;
            // Delete works on the local variable; .NET strings are immutable, so the caller's text
            // is left unchanged.
            Borland.Delphi.System.Unit.Delete(ref result, 1, IdGlobal.Unit.IndyPos.Invoke("\"", result));
            result = Borland.Delphi.System.Unit.Copy(result, 1, IdGlobal.Unit.IndyPos.Invoke("\"", result) - 1);
            return result;
        }

        internal static void ParseSemicolonList([System.Runtime.InteropServices.In] String text, Borland.Vcl.Classes.TStrings list)
        {
            String rest = text  ;
            // The list is cleared first, so its old entries are replaced rather than added to.
            list.Clear();
            // A do-while runs the body at least once, so empty text still adds one entry, whatever
            // Fetch returns for an empty string. Each pass takes the text before the next
            // semicolon out of rest. For example, a;b;c gives a, b and c, and a;;b keeps an empty
            // middle entry. A trailing semicolon, as in a;b;, adds no empty last entry because
            // rest is already empty.
            do
            {
                list.Add(IdGlobal.Unit.Fetch(ref rest, ";", true, true));
            } while (Borland.Delphi.System.Unit.Length(rest) != 0);
            
        }
        public static void IdFTP()
        {
        }
    }
}
