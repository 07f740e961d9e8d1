// Stand-in for Skybound.VisualStyles.VisualStyleContext (outside code, not to be had): Create turns
// on the visual styles for the program, as the caller's using block expects.
using System;
using System.Windows.Forms;

namespace Skybound.VisualStyles
{
    public class VisualStyleContext : IDisposable
    {
        public static VisualStyleContext Create()
        {
            Application.EnableVisualStyles();
            return new VisualStyleContext();
        }

        public void Dispose()
        {
        }
    }
}
