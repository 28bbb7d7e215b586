/*
 * Tests DrawGraphics by drawing on a bitmap that starts black and reading pixels back with the
 * Pixels helpers. Canvas gives each test its own 120 x 120 bitmap with a DrawGraphics bound to it.
 * The line test relies on the state kept between AwbDrawLine or AwbDrawPoint and the next
 * AwbDrawLineTo. The other tests need no bitmap, or check the error thrown when none is bound.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace AWBGraphics.Tests
{
    public class DrawGraphicsTests
    {
        private static (Bitmap, DrawGraphics) Canvas(int width = 120, int height = 120)
        {
            var bmp = new Bitmap(width, height);
            var draw = new DrawGraphics();
            draw.SetGraphicsObject(bmp);
            // With black everywhere, any other colour found later was drawn.
            draw.AwbClear(Color.Black);
            return (bmp, draw);
        }

        [Fact]
        public void ShapesAndTextLeaveTheirColourWhereTheCodePutsThem()
        {
            var (bmp, draw) = Canvas();
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(60, 60).ToArgb());

            // X, y, width, height: the inner pixels 11 to 28 are red, and x 32 shows nothing
            // spilled right.
            draw.AwbFillRectangle(10, 10, 20, 20, Color.Red);
            Pixels.AssertColour(Color.Red, bmp, 11, 11, 28, 28);
            Pixels.AssertColour(Color.Black, bmp, 32, 20);

            // A 3 px outline, so the left, right and top edges are lit while the middle (50,20)
            // stays black.
            draw.AwbEmptyRectangle(40, 10, 20, 20, Color.Lime, 3);
            Pixels.AssertColour(Color.Lime, bmp, 40, 20, 60, 20, 50, 10);
            Pixels.AssertColour(Color.Black, bmp, 50, 20);

            // Centre then radius: (93,20) is 8 px out and filled, while (97,20) is 12 px out and
            // black.
            draw.AwbFillCircle(85, 20, 10, Color.Blue);
            Pixels.AssertColour(Color.Blue, bmp, 85, 20, 93, 20);
            Pixels.AssertColour(Color.Black, bmp, 97, 20, 75, 10);

            // A radius of 14 puts the ring near x 99, inside the 3 px box from 98 to 100.
            draw.AwbDrawCircle(85, 20, 14, Color.Yellow);
            Assert.True(Pixels.Count(bmp, new Rectangle(98, 19, 3, 3), c => c.R > 100 && c.G > 100 && c.B < 100) > 0);

            // Top-left at 10,40, height 10 then width 40.
            draw.AwbFillElipse(10, 40, 10, 40, Color.Cyan);
            // The box is x 10 to 50 by y 40 to 50, so row 45 is filled across. Row 52 lies below
            // it and the corner (10,40) lies outside the curve.
            Pixels.AssertColour(Color.Cyan, bmp, 30, 45, 15, 45, 45, 45);
            Pixels.AssertColour(Color.Black, bmp, 30, 52, 10, 40);
            // Same box shifted to x 60 to 100: the centre (80,45) is empty and the right edge is
            // near x 99.
            draw.AwbDrawElipse(60, 40, 10, 40, Color.Cyan);
            Pixels.AssertColour(Color.Black, bmp, 80, 45);
            Assert.True(Pixels.Count(bmp, new Rectangle(98, 44, 3, 3), c => c.G > 100) > 0);

            var triangle = new[] { new Point(10, 60), new Point(50, 60), new Point(10, 100) };
            // Right angle at (10,60), so (15,65) is inside and (45,95) is beyond the hypotenuse.
            draw.AwbFillPolygon(triangle, Color.Magenta);
            Pixels.AssertColour(Color.Magenta, bmp, 15, 65);
            Pixels.AssertColour(Color.Black, bmp, 45, 95);

            draw.AwbDrawPolygon(new[] { new Point(60, 60), new Point(100, 60), new Point(60, 100) }, Color.White, 3);
            Pixels.AssertColour(Color.White, bmp, 80, 60, 60, 80);
            Pixels.AssertColour(Color.Black, bmp, 65, 65);

            // Tension 0 gives straight segments through the first three points.
            draw.AwbDrawCurve(new[] { new Point(60, 110), new Point(100, 110), new Point(100, 70) }, Color.Orange, 2, 3, 0f);
            // (80,110) lies on the first segment and (100,90) on the second.
            Pixels.AssertColour(Color.Orange, bmp, 80, 110, 100, 90);
            Pixels.AssertColour(Color.Black, bmp, 50, 50);

            var textArea = new Rectangle(10, 104, 20, 14);
            // The area is checked empty first, so the count afterwards comes from the text alone.
            Assert.Equal(0, Pixels.Count(bmp, textArea, c => c.G > 100));
            draw.AwbPrintText("Wg", 10, 104, Color.Lime);
            Assert.True(Pixels.Count(bmp, textArea, c => c.G > 100) > 10);

            draw.AwbClear(Color.Navy);
            // Clear overwrites earlier shapes, the rectangle, circle and ellipse included.
            Pixels.AssertColour(Color.Navy, bmp, 20, 20, 85, 20, 30, 45);
        }

        [Fact]
        public void LineToContinuesFromTheLastLineOrPoint()
        {
            var (bmp, draw) = Canvas();
            draw.AwbDrawLine(10, 10, 50, 10, Color.Red, 3);
            draw.AwbDrawLineTo(50, 50, Color.Lime, 3);
            // Each LineTo starts at the last end, tracing (10,10) to (50,10) to (50,50) to
            // (10,50).
            draw.AwbDrawLineTo(10, 50, Color.Blue, 3);
            Pixels.AssertColour(Color.Red, bmp, 30, 10);
            Pixels.AssertColour(Color.Lime, bmp, 50, 30);
            Pixels.AssertColour(Color.Blue, bmp, 30, 50);

            draw.AwbDrawPoint(80, 10, Color.White, 4);
            // The point at (80,10) becomes the start, so the line runs straight down x 80 rather
            // than from (10,50).
            draw.AwbDrawLineTo(80, 50, Color.Blue, 3);
            Pixels.AssertColour(Color.Blue, bmp, 80, 30);
            Pixels.AssertColour(Color.Black, bmp, 65, 30);

            // The default dash pattern scales with the width: 10 pixels on and 10 off at width 2.
            draw.AwbDrawLine(0, 100, 100, 100, Color.White, 2, DashStyle.Dash);
            // At width 2 the dashes are 0 to 9 and 20 to 29 lit, and 10 to 19 and 30 to 39 dark.
            Pixels.AssertColour(Color.White, bmp, 5, 100, 25, 100);
            Pixels.AssertColour(Color.Black, bmp, 15, 100, 35, 100);
        }

        [Fact]
        public void DistanceBetweenPointsIsEuclideanInBothForms()
        {
            var draw = new DrawGraphics();
            // dx 3 and dy 4 give 5.
            Assert.Equal(5f, draw.DistanceBetweenPoints(new Point(1, 2), new Point(4, 6)));
            // The four-number form takes x1, y1, x2, y2: dx 12 and dy 5 give 13.
            Assert.Equal(13f, draw.DistanceBetweenPoints(20, 30, 8, 35));
        }

        [Fact]
        public void ImageFromByteArrayGivesBackThePng()
        {
            using var original = new Bitmap(7, 5);
            // Other pixels of a new Bitmap stay transparent, which the alpha check at (0,0) relies
            // on.
            original.SetPixel(3, 2, Color.Red);
            using var ms = new MemoryStream();
            original.Save(ms, ImageFormat.Png);

            // The decoded PNG must keep the size, the red pixel and the transparency.
            using var image = (Bitmap)DrawGraphics.ImageFromByteArray(ms.ToArray());
            Assert.Equal(original.Size, image.Size);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(3, 2).ToArgb());
            Assert.Equal(0, image.GetPixel(0, 0).A);
        }

        [Fact]
        public void DrawingBeforeSetGraphicsObjectThrowsItsOwnException()
        {
            var ex = Assert.Throws<InvalidOperationException>(() => new DrawGraphics().AwbFillRectangle(0, 0, 5, 5, Color.Red));
            // The message must name the graphics object, so the error comes from DrawGraphics
            // itself.
            Assert.Contains("graphics object", ex.Message);
        }
    }
}
