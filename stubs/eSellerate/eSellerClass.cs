// Stand-in for ESELLERATECONTROL350Lib.eSellerClass (the eSellerate purchase and serial-number
// control, a billing service): it always answers unpaid. No serial validates, Purchase fails as
// "engine not found" (-2) and no serial number is ever stored.
namespace ESELLERATECONTROL350Lib
{
    public class eSellerClass
    {
        public int ValidateSerialNumber(string serial, string name, string extra, string publisherKey) => 0;

        public int Purchase(string publisherID, string refNum, string arg3, string url, string title,
            string arg6, int flags, string arg8, string arg9, string arg10, string arg11, string arg12) => -2;

        public int GetSerialNumberCount() => 0;

        public string GetSerialNumber(int index) => "";
    }
}
