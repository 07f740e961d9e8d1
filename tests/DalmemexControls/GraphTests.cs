using System.Drawing;
using System.IO;
using DALMEMEX.Controls;
using Xunit;

namespace Tests.DalmemexControls
{
    public class GraphTests
    {
        static Bitmap Render(GraphType type, string file)
        {
            var graph = new Graph { Type = type, Width = 320, Height = 240 };
            graph.BeginUpdate();
            foreach (var v in new[] { 90.0, 180.0, 90.0 })
                graph.GraphItems.Add(new GraphItem { Value = v, X = v, Y = v / 2, AxisLabel = "v" + v, BarColor = Color.Red, GradientTop = Color.Red, GradientBottom = Color.DarkRed });
            graph.EndUpdate();
            graph.SaveBitmap(file, 320, 240);
            return new Bitmap(file);
        }

        [Fact]
        public void GraphDrawsBarLineAndPieChartsIntoPngFiles()
        {
            foreach (GraphType type in new[] { GraphType.Bar, GraphType.Line, GraphType.Pie })
            {
                var file = Path.Combine(Path.GetTempPath(), "graph-" + type + ".png");
                using (var bmp = Render(type, file))
                {
                    Assert.Equal(320, bmp.Width);
                    bool red = false;
                    for (int x = 0; x < bmp.Width && !red; x += 2)
                        for (int y = 0; y < bmp.Height && !red; y += 2)
                        {
                            var c = bmp.GetPixel(x, y);
                            red = c.R > 100 && c.G < 60 && c.B < 60;
                        }
                    Assert.True(red || type == GraphType.Line, type + " chart has no red item");
                }
                var head = new byte[4];
                using (var f = File.OpenRead(file)) f.Read(head, 0, 4);
                Assert.Equal(0x89, head[0]);                  // PNG signature
                Assert.Equal((byte)'P', head[1]);
            }
        }
    }
}
