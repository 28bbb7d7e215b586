using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace AWBGraphics.Tests
{
    /// <summary>
    /// A 600 x 350 chart. In the full view the axes run from x 50 to 570 and from y 280 up to 30,
    /// 22 px an hour from noon, with the 3D offset of 8 px; a bar at hour slot i starts at
    /// x 45 + 22i.
    /// </summary>
    public class AltAzGraphTests : IDisposable
    {
        private static readonly Color Night = Color.FromArgb(40, 40, 80);
        private static readonly Color Data = Color.SkyBlue;
        private readonly AltAzGraph graph;
        private PictureBox pb = new PictureBox { Width = 600, Height = 350 };

        public AltAzGraphTests()
        {
            graph = new AltAzGraph(ref pb, "Test", Color.White, Color.Black, Color.Gray, Data, Color.Blue, Color.Navy,
                Night, Color.Yellow);
        }

        public void Dispose()
        {
            graph.Dispose();
            pb.Dispose();
        }

        private Bitmap Image => (Bitmap)pb.Image;

        /// <summary>
        /// 24 hourly rows from noon, each at the altitude that the function gives for its slot.
        /// </summary>
        private void Plot(Func<int, double> altitude)
        {
            var rows = new float[24, 3];
            for (int i = 0; i < 24; i++)
            {
                rows[i, 1] = i * 15;
                rows[i, 2] = (float)altitude(i);
            }
            graph.PlotXYPoints = rows;
        }

        private bool IsData(int x, int y) => Image.GetPixel(x, y).ToArgb() == Data.ToArgb();

        private int WhiteIn(Rectangle area) => Pixels.Count(Image, area, c => c.R > 200 && c.G > 200 && c.B > 200);

        [Fact]
        public void InitDrawsAxesNightZoneAndGridInBothViews()
        {
            // Sunset 19.75 rounds to 20:00, sunrise 6.5 to 06:00, so the night runs from x 229 to 449.
            graph.Init12to12AltAzChart(6.5, 19.75);
            Pixels.AssertColour(Night, Image, 300, 100, 240, 60, 440, 260);
            Pixels.AssertColour(Color.Black, Image, 150, 100, 500, 100);
            Pixels.AssertColour(Color.White, Image, 150, 244, 300, 244);
            Pixels.AssertColour(Color.Gray, Image, 100, 276, 54, 150);
            Assert.NotEqual(Color.Black.ToArgb(), Image.GetPixel(300, 300).ToArgb());

            // A sunset that rounds to 24 starts the night at midnight, x 317.
            graph.Init12to12AltAzChart(6.5, 23.6);
            Pixels.AssertColour(Night, Image, 320, 100, 440, 100);
            Pixels.AssertColour(Color.Black, Image, 310, 100, 460, 100);

            // The compact view fills the box: axes at x 0 and y 350, 25 px an hour, 39 px per 10 degrees.
            graph.Init12to12AltAzChart(6.5, 19.75, pcompactView: true);
            Pixels.AssertColour(Night, Image, 300, 100, 210, 60, 445, 320);
            Pixels.AssertColour(Color.Black, Image, 100, 100, 500, 100, 150, 300);
            Pixels.AssertColour(Color.White, Image, 150, 303, 300, 303);
        }

        [Fact]
        public void BarsOnlyForRowsAboveTheHorizonElseNeverRises()
        {
            var neverRisesText = new Rectangle(265, 232, 125, 10);
            Plot(i => i >= 16 ? 30 : -10);
            graph.DrawAltAzChart(0, 0);
            // A 30 degree bar is 84 px high.
            Assert.True(IsData(445, 240) && IsData(445, 200) && !IsData(445, 190));
            Assert.False(IsData(93, 240));
            Assert.Equal(0, WhiteIn(neverRisesText));

            Plot(i => -5);
            graph.DrawAltAzChart(0, 0);
            Assert.False(IsData(445, 240));
            Assert.True(WhiteIn(neverRisesText) > 10);
        }

        [Fact]
        public void LineModeJoinsNeighboursAndStaysWholeThroughMidnight()
        {
            // Culminates at 70 degrees at midnight and is below the horizon around noon.
            Plot(i => 60 * Math.Cos((i - 12) * Math.PI / 12) + 10);
            graph.DrawAsLine = true;
            graph.DrawAltAzChart(0, 0);
            // Halfway from 23:00 (287,90) to 00:00 (309,84), and from 02:00 (353,107) to 03:00 (375,133).
            Assert.True(IsData(298, 87));
            Assert.True(IsData(364, 120));
            Assert.False(IsData(357, 240));

            // Up at both noons, down between: the last row joins to the next noon at 40 degrees
            // (y 168), not back across the chart to the first.
            Plot(i => i < 4 || i > 20 ? 40 : -10);
            graph.DrawAltAzChart(0, 0);
            Assert.True(IsData(562, 168));
            Assert.False(IsData(300, 168));
        }

        [Fact]
        public void ScaleAltitudeRoundsTheTopOfTheAxis()
        {
            // A 47 degree peak gives a 50 degree axis, 50 px per 10 degrees, so the bar reaches y 45.
            Plot(i => i == 18 ? 47 : -10);
            graph.ScaleAltitude = true;
            graph.DrawAltAzChart(0, 0);
            Assert.True(IsData(445, 60) && IsData(445, 270));
            Assert.False(IsData(445, 30));
        }

        [Fact]
        public void AddPlotDrawsOverTheFirstDataSet()
        {
            Plot(i => i == 2 ? 30 : -10);
            graph.DrawAltAzChart(0, 0);
            Plot(i => i == 18 ? 30 : -10);
            graph.AddPlot();
            Assert.True(IsData(93, 240));
            Assert.True(IsData(445, 240));
        }
    }
}
