using System;
using System.Threading;
using System.Windows.Forms;
using Dalvibex.EnDeCrypt;
using ESELLERATECONTROL350Lib;
using vbAccelerator.Components.Clipboard;
using Xunit;

namespace Tests.Studio
{
    public class StandInTests
    {
        [Fact]
        public void ESellerateRefusesSerialAndPurchase()
        {
            var seller = new eSellerClass();
            Assert.False(seller.ValidateSerialNumber("ABCDEFG-1234-5678", "", "", "key") > 0);
            Assert.NotEqual(0, seller.Purchase("p", "r", "", "u", "t", "", 0, "", "", "", "", ""));
            Assert.Equal("", seller.GetSerialNumber(seller.GetSerialNumberCount()));
        }

        [Fact]
        public void CipherRoundTrips()
        {
            const string key = "{00000000-0000-0000-0000-000000000000}";
            string secret = EncDec.Encrypt("Serial 12/31/2026 ü", key);
            Assert.NotEqual("Serial 12/31/2026 ü", secret);
            Assert.Equal("Serial 12/31/2026 ü", EncDec.Decrypt(secret, key));
            Assert.Equal("", EncDec.Decrypt("", key));
        }

        [Fact]
        public void ClipboardNotifierRaisesOnTextChange()
        {
            int raised = 0;
            Clipboard.SetText("first");
            var notifier = new ClipboardChangeNotifier();
            notifier.ClipboardChanged += (s, e) => raised++;
            notifier.Install();
            Pump(1000, () => false);
            Assert.Equal(0, raised);
            Clipboard.SetText("second " + Guid.NewGuid());
            Pump(3000, () => raised > 0);
            notifier.Uninstall();
            Assert.Equal(1, raised);
        }

        static void Pump(int ms, Func<bool> done)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end && !done()) { Application.DoEvents(); Thread.Sleep(20); }
        }
    }
}
