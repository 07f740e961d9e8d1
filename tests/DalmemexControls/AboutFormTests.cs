using System.Drawing;
using System.Windows.Forms;
using DALMEMEX.Forms;
using Xunit;

namespace Tests.DalmemexControls
{
    public class AboutFormTests
    {
        class Box : About
        {
            public Button Close { get { return CloseButton; } }
            public GroupBox Assemblies { get { return AssembliesGrp; } }
        }

        [Fact]
        public void CloseStandsBesideTheAssembliesAndClosesTheBox()
        {
            using (var about = new Box())
            {
                about.Show();
                var panel = about.Close.Parent;
                var centre = new Point(about.Close.Left + about.Close.Width / 2, about.Close.Top + about.Close.Height / 2);
                Assert.Same(about.Close, panel.GetChildAtPoint(centre));
                Assert.True(about.Assemblies.Bottom <= panel.ClientSize.Height);
                about.Close.PerformClick();
                Assert.False(about.Visible);
            }
        }
    }
}
