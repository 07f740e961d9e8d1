using System;
using System.Diagnostics;
using System.Windows.Forms;
using DALMEMEX.Controls;
using Xunit;

namespace Tests.DalmemexControls
{
    public class DesktopAlertTests
    {
        class QuickAlert : DesktopAlert
        {
            public QuickAlert() : base("From", "Subject", "Message") { Timer2.Interval = 50; Timer3.Interval = 10; }
            public bool Fading { get { return Timer2.Enabled || Timer3.Enabled; } }
            public void Hover() { MainPanel_MouseEnter(MainPanel, EventArgs.Empty); }
            public void Leave() { MainPanel_MouseLeave(MainPanel, EventArgs.Empty); }
        }

        static bool PumpUntil(Func<bool> done, int ms)
        {
            var sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
            return done();
        }

        [Fact]
        public void AlertShowsBottomRightStopsFadingWhileHoveredAndClosesOnItsTimer()
        {
            var alert = new QuickAlert();
            bool closed = false;
            alert.FormClosed += (s, e) => closed = true;
            alert.Show();
            var area = Screen.PrimaryScreen.WorkingArea;
            Assert.Equal(area.Right, alert.Right);
            Assert.Equal(area.Bottom, alert.Bottom);
            Assert.IsType<Panel>(alert.Controls[0]);          // 016 relies on the panel's place

            alert.Hover();
            Assert.False(alert.Fading);
            Assert.False(PumpUntil(() => closed, 300));
            Assert.Equal(1.0, alert.Opacity);

            alert.Leave();
            Assert.True(PumpUntil(() => closed, 5000));
        }
    }
}
