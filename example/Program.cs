/*
 * Main takes an output folder from the first argument, creates it, then builds three images in
 * turn and hands each bitmap to Save, which writes it as a PNG and prints its path. The star chart
 * and the shape sheet are bitmaps that their drawing objects are bound to with SetGraphicsObject
 * before any drawing call. The altitude chart is different: AltAzGraph draws into the PictureBox's
 * Image, which is read back after DrawAltAzChart. Each Save runs inside its using block, so the
 * image is written before its owner is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using AWBGraphics;

// Draws one picture with each of the library's three classes and saves them as PNGs in the folder
// given as the first argument.
internal static class Program
{
    private static void Main(string[] args)
    {
        // With no argument, args[0] throws IndexOutOfRangeException before any file is written.
        string folder = args[0];
        // CreateDirectory also makes any missing parent folders and does nothing if the folder
        // exists.
        Directory.CreateDirectory(folder);

        // A star chart of symbols on black.
        using (var chartBmp = new Bitmap(400, 300))
        using (var chart = new DrawConstObject())
        {
            // A new Bitmap starts fully transparent, so the chart is given a black sky before the
            // symbols go on.
            using (var g = Graphics.FromImage(chartBmp)) g.Clear(Color.Black);
            // Symbol sizes by object kind; the tests show that binding again with other sizes
            // changes how a later comet is drawn.
            var sizes = new DrawConstObject.DSOSizes
            {
                galaxy = 16, globClutser = 14, openCluster = 14, planetNeb = 12, diffuseNeb = 14,
                emissionNeb = 14, planet = 14, quasar = 14, comet = 16, ngcObject = 12,
                meteorShower = 8, varStarBrighterMag5 = 10, varStarDimmerMag5 = 8, varStarDimmerMag8 = 6,
                g2Star = 8
            };
            // Binds the chart to the bitmap and sizes; every Draw call below paints onto chartBmp.
            chart.SetGraphicsObject(chartBmp, sizes);
            // Arguments are centre, percent lit, age in days and scale; the tests map 40 percent
            // at age 5 to the waxing 40 image, drawn here at half its natural size.
            chart.DrawMoon(60, 60, 40, 5f, 0.5f);
            // Magnitude comes first; the band sets the image size (20 px at magnitude 0 in the
            // tests) and the spectral type string tints it.
            chart.DrawStar(0, 150, 40, "B2");
            chart.DrawStar(2, 200, 50, "K5");
            chart.DrawStar(5, 250, 40, "M2");
            // In the tests a UCAC4 star of magnitude 12 is an 8 px square.
            chart.DrawUCAC4Star(12, 300, 50);
            chart.DrawDoubleStar(2, 350, 40);
            chart.DrawVariableStar(6, 150, 120);
            // Arguments are catalogue, type code, label flag, centre, magnitude and size; a label
            // is only drawn when the flag is set and a size or magnitude is given.
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Messier, "GAL", true, 70, 190, 8.4f, 12);
            chart.DrawDSO(DrawConstObject.DSOCatalogue.NGC2021, "gc", true, 200, 190, 6.2f);
            // The named pSize skips the magnitude, which keeps its default.
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Caldwell, "PN", true, 330, 190, pSize: 2);
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Herschell, "OPNCL", true, 70, 270, 5.5f, 20);
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Planets, "", true, 200, 270, -2.1f);
            chart.DrawDSO(DrawConstObject.DSOCatalogue.MeteorShowerRadiant, "", false, 330, 270);
            Save(chartBmp, folder, "starchart.png");
        }

        // Shapes, a line continued with AwbDrawLineTo, and text.
        using (var shapesBmp = new Bitmap(300, 200))
        {
            var draw = new DrawGraphics();
            // Must precede every drawing call; the tests show that drawing first throws
            // InvalidOperationException.
            draw.SetGraphicsObject(shapesBmp);
            draw.AwbClear(Color.White);
            draw.AwbFillRectangle(10, 10, 60, 40, Color.Blue);
            draw.AwbEmptyRectangle(80, 10, 60, 40, Color.Red, 2);
            draw.AwbFillCircle(180, 30, 20, Color.Green);
            draw.AwbDrawElipse(220, 10, 40, 60, Color.Purple);
            draw.AwbFillPolygon(new[] { new Point(10, 150), new Point(50, 80), new Point(90, 150) }, Color.Orange);
            // Sets the end point (150,90) that the next AwbDrawLineTo starts from.
            draw.AwbDrawLine(110, 150, 150, 90, Color.Black, 2);
            // Continues the zigzag from (150,90) to (190,150), and the next call goes on to
            // (230,90) dashed.
            draw.AwbDrawLineTo(190, 150, Color.Black, 2);
            draw.AwbDrawLineTo(230, 90, Color.Black, 2, System.Drawing.Drawing2D.DashStyle.Dash);
            draw.AwbPrintText("AWBGraphics", 10, 170, Color.Black);
            Save(shapesBmp, folder, "shapes.png");
        }

        // An altitude chart from noon to noon, drawn into a PictureBox that is never shown.
        var pb = new PictureBox { Width = 600, Height = 350 };
        // pb is passed by ref and its Image is where the chart ends up; as in the tests, the
        // fourth colour fills the data and the seventh shades the night zone.
        using (var graph = new AltAzGraph(ref pb, "Example object", Color.White, Color.Black, Color.DimGray,
            Color.SkyBlue, Color.SteelBlue, Color.Navy, Color.FromArgb(40, 40, 80), Color.Yellow))
        {
            // One row per hour from noon; column 1 is azimuth, column 2 altitude, and column 0
            // stays 0.
            var rows = new float[24, 3];
            for (int i = 0; i < 24; i++)
            {
                // One row an hour from noon: azimuth, then an altitude that peaks at midnight.
                rows[i, 1] = (90 + i * 15) % 360;
                // At i = 12 the cosine is 1, giving 85 degrees; at i = 0 it is -1, giving 5, so
                // the object never sets.
                rows[i, 2] = (float)(45 + 40 * Math.Cos((i - 12) * Math.PI / 12));
            }
            graph.PlotXYPoints = rows;
            // Sunrise then sunset in decimal hours; the tests round these to 06:00 and 20:00 for
            // the night zone.
            graph.DrawAltAzChart(6.5, 19.75);
            // pb.Image is set by the drawing call above.
            Save((Bitmap)pb.Image, folder, "altaz.png");
        }
    }

    private static void Save(Bitmap bmp, string folder, string name)
    {
        string path = Path.Combine(folder, name);
        bmp.Save(path, ImageFormat.Png);
        Console.WriteLine(path);
    }
}
