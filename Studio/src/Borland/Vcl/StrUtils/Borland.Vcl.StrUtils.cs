/*
 * Offers Delphi-style string helpers over .NET strings: prefix and suffix tests, repetition,
 * offset search and Soundex phonetic codes. Soundex builds its result letter by letter through
 * SoundexCode, and SoundexSimilar and SoundexProc compare two such codes. The helpers go through
 * CompareStrings where plain .NET calls would fail on null.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;


namespace Borland.Vcl.StrUtils
{
   public class Unit
{
      public static TCompareTextProc ResemblesProc;
      internal static byte[] SpareBuffer;
      internal static readonly SByte[] SoundexCodes;
      /// <summary>
      /// The CompareStrings test against null keeps StartsWith from being called on a text that
      /// compares equal to null; in that case the result is false.
      /// </summary>
      public static bool StartsStr([In] string ASubText,[In] string AText)
      {
        return Borland.Delphi.System.Unit.CompareStrings(AText,null)!=0&&AText.StartsWith(ASubText);
      }

      public static bool EndsStr([In] string ASubText,[In] string AText)
      {
        return Borland.Delphi.System.Unit.CompareStrings(AText,null)!=0&&AText.EndsWith(ASubText);
      }

      /// <summary>
      /// The capacity is length times count, or 0 when ACount is 0 or below, and then the result is
      /// empty. For example, ("ab",3) gives "ababab".
      /// </summary>
      public static string DupeString([In] string AText,int ACount)
      {
        StringBuilder LResult;
        LResult = new StringBuilder((ACount>0)?(((AText!=null)?(AText.Length):(0))*ACount):(0));
        if (ACount>0) do { LResult.Append(AText); --ACount; } while (ACount>0);
        return LResult.ToString();
      }

      /// <summary>
      /// Offset is 1-based, and the result is too. IndexOf returns -1 on a miss, which the +1 turns
      /// into 0. For example, PosEx("b","abcb",3) searches from index 2, finds index 3 and returns
      /// 4.
      /// </summary>
      public static int PosEx([In] string SubStr,[In] string S,[DefaultParameterValue(1)] int Offset)
      {
        if (Offset<=0||Borland.Delphi.System.Unit.CompareStrings(S,null)==0||Offset>((S!=null)?(S.Length):(0))) return 0;
        return S.IndexOf(SubStr,Offset-1)+1;
      }

      /// <summary>
      /// Only codes 65 to 122 are looked up in SoundexCodes, at offset ACharCode-65. Any other
      /// character gives 0, which Soundex skips.
      /// </summary>
      internal static int SoundexCode(int ACharCode)
      {
        int LResult = 0;
        if (ACharCode>=65&&ACharCode<=122) LResult = SoundexCodes[ACharCode-65];
        return LResult;
      }

      public static string Soundex([In] string AText,[DefaultParameterValue((TSoundexLength)4)] TSoundexLength ALength)
      {
        int __LForEndIndex;
        int LCode;
        int LIndex;
        int LLastCode;
        string LResult = "";
        if (Borland.Delphi.System.Unit.CompareStrings(AText,"")!=0)
        {
           LResult = Borland.Delphi.System.Unit.CharToString(Borland.Delphi.System.Unit.UpCase(AText[0]));
           LLastCode = SoundexCode(AText[0]);
           __LForEndIndex = ((AText!=null)?(AText.Length):(0));
           // LIndex is a 1-based position that starts at the second character.
           for (LIndex = 2; ; ++LIndex)
           {
             if (LIndex>__LForEndIndex) break;
             LCode = SoundexCode(AText[LIndex-1]);
             if (LCode>0&&LCode!=LLastCode)
             {
                LResult = LResult+(Borland.Vcl.SysUtils.Unit.IntToStr(LCode));
                if ((uint)(((LResult!=null)?(LResult.Length):(0)))==(uint)ALength) break;
             }
             // A code of -1 leaves LLastCode unchanged, so letters with the same code on either
             // side of such a letter still count as one.
             if (LCode!=-1) LLastCode = LCode;
           }
           // Short codes are padded with zeros and then cut to ALength. For example, "A2" with
           // length 4 becomes "A2"+"0000", and copying 4 characters leaves "A200".
           if (((LResult!=null)?(LResult.Length):(0))<(int)(uint)ALength) LResult = Borland.Delphi.System.Unit.Copy(LResult+DupeString("0",(int)(uint)ALength),1,(int)(uint)ALength);
        }
        return LResult;
      }

      public static bool SoundexSimilar([In] string AText,[In] string AOther,[DefaultParameterValue((TSoundexLength)4)] TSoundexLength ALength)
      {
        return Borland.Delphi.System.Unit.CompareStrings(Soundex(AText,ALength),Soundex(AOther,ALength))==0;
      }

      public static bool SoundexProc([In] string AText,[In] string AOther)
      {
        return SoundexSimilar(AText,AOther,(TSoundexLength)4);
      }

      /// <summary>
      /// Returns an empty array rather than null, so callers can always read Length.
      /// </summary>
      public static char[] CharArrayOf([In] string AText)
      {
        char[] Result = null;
        if (Borland.Delphi.System.Unit.CompareStrings(AText,null)!=0) Result = AText.ToCharArray();
        else Result = new char[]{};
        return Result;
      }

      public static void InitStrUtils() {}
}
}
