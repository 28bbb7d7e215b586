/*
 * Draws text and shapes onto a bitmap through one GDI+ Graphics object that SetGraphicsObject
 * creates over a caller-supplied bitmap. Each drawing method checks the flag that
 * SetGraphicsObject sets and throws if it is not set, so that call must come first. Each drawing
 * method builds its own pen or brush and disposes it when the call ends. AWBCurrentX and
 * AWBCurrentY hold a current position: AwbDrawLine and AwbDrawPoint set it, and AwbDrawLineTo
 * draws from it and then moves it. The distance helpers and the byte-array image loader do not use
 * the Graphics object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace AWBGraphics
{
    public class DrawGraphics
    {

        /// <summary>
        /// Dash and gap lengths of five each, used only when a dashed line or circle is drawn
        /// without its own pattern; GDI+ scales these values by the pen width, so a 2-pixel pen
        /// gives 10-pixel dashes.
        /// </summary>
        private readonly float[] gDefaultDashPattern = new float[]
        {
            5,
            5
        };

        /// <summary>
        /// One exception instance is built here and thrown by every drawing method's guard.
        /// </summary>
        private readonly Exception graphicsObjectNotSet =
            new InvalidOperationException("The graphics object has not been set: call SetGraphicsObject first.");

        private Graphics mGraphics;
        private bool mGrphicsSet;
        /// <summary>
        /// Public, so callers can set it directly to choose where the next AwbDrawLineTo starts; it
        /// starts at 0, so a first AwbDrawLineTo with no earlier move draws from the origin.
        /// </summary>
        public int AWBCurrentX;

        public int AWBCurrentY;
        /// <summary>
        /// Used by AwbPrintText whenever no font is passed; the constants below are compile-time
        /// values, so declaring them after this field does no harm.
        /// </summary>
        private readonly Font defaultFont = new(FONT_NAME, FONT_SIZE, FONT_STYLE);
        private const string FONT_NAME = "Microsoft Sans Serif";

        private const float FONT_SIZE = 9.75F;
        private const FontStyle FONT_STYLE = FontStyle.Regular;

        public Graphics GraphicsObject => mGraphics;


        public void SetGraphicsObject(Bitmap bmp)
        {
            // Frees the Graphics built over the previous bitmap before replacing it; the bitmaps
            // themselves stay with the caller.
            mGraphics?.Dispose();
            mGraphics = Graphics.FromImage(bmp);
            // These settings hold for every later draw; with anti-aliasing on, edge pixels blend
            // with the background instead of taking the exact colour given.
            mGraphics.CompositingMode = CompositingMode.SourceOver;
            mGraphics.CompositingQuality = CompositingQuality.HighQuality;
            mGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            mGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            mGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // Set only after the Graphics is built and configured, so the guards never pass with a
            // half-set object.
            mGrphicsSet = true;
        }


        public void AwbPrintText(string str, int x, int y, Color colour, Font pFont = null)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using SolidBrush borderBrush = new(colour);
            if (pFont == null)
            {
                mGraphics.DrawString(str, defaultFont, borderBrush, x, y);
            }
            else
            {
                mGraphics.DrawString(str, pFont, borderBrush, x, y);
            }
        }


        public void AwbFillRectangle(int x, int y, int width, int height, Color colour)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using SolidBrush borderBrush = new(colour);
            mGraphics.FillRectangle(borderBrush, x, y, width, height);
        }

        public void AwbEmptyRectangle(int x, int y, int width, int height, Color colour, int pLineWidth = 1)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using Pen borderPen = new(colour, pLineWidth);
            mGraphics.DrawRectangle(borderPen, x, y, width, height);
        }

        public void AwbDrawPolygon(Point[] lpoints, Color colour, int pLineWidth = 1)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using Pen borderPen = new(colour, pLineWidth);
            mGraphics.DrawPolygon(borderPen, lpoints);
        }

        public void AwbDrawCurve(Point[] lpoints, Color colour, int pPointsCt, int pLineWidth = 1,
            float pTension = 0.5f)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using Pen borderPen = new(colour, pLineWidth);
            // The count passed is a number of segments starting at point 0, so it must be at most
            // the point count minus one: four points and a count of 3 draw the whole curve. A
            // tension of 0 gives straight segments.
            mGraphics.DrawCurve(borderPen, lpoints, 0, pPointsCt, pTension);
        }


        public void AwbFillPolygon(Point[] lpoints, Color colour, int pLineWidth = 1)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using SolidBrush borderBrush = new(colour);
            mGraphics.FillPolygon(borderBrush, lpoints);
        }

        public void AwbDrawLine(int x1, int y1, int x2, int y2, Color colour, int pLineWidth = 1,
            DashStyle pDashStyle = DashStyle.Solid, float[] pDashPattern = null)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using var borderPen = new Pen(colour, pLineWidth)
            {
                DashStyle = pDashStyle
            };
            // A pattern is applied only for DashStyle.Dash; with other styles any pattern passed
            // is ignored.
            if (pDashStyle == DashStyle.Dash)
            {
                if (pDashPattern == null)
                {
                    borderPen.DashPattern = gDefaultDashPattern;
                }
                else
                {
                    borderPen.DashPattern = pDashPattern;
                }
            }

            mGraphics.DrawLine(borderPen, x1, y1, x2, y2);
            // Records the end point so a following AwbDrawLineTo continues from it.
            AWBCurrentX = x2;
            AWBCurrentY = y2;
        }

        public void AwbDrawLineTo(int x, int y, Color colour, int pLineWidth = 1, DashStyle pDashStyle = DashStyle.Solid,
            float[] pDashPattern = null)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using var borderPen = new Pen(colour, pLineWidth)
            {
                DashStyle = pDashStyle
            };
            if (pDashStyle == DashStyle.Dash)
            {
                if (pDashPattern == null)
                {
                    borderPen.DashPattern = gDefaultDashPattern;
                }
                else
                {
                    borderPen.DashPattern = pDashPattern;
                }
            }

            // Example: after AwbDrawLine(0, 0, 10, 10), AwbDrawLineTo(20, 5) draws from 10,10 to
            // 20,5 and leaves the position at 20,5.
            mGraphics.DrawLine(borderPen, AWBCurrentX, AWBCurrentY, x, y);
            AWBCurrentX = x;
            AWBCurrentY = y;
        }

        public void AwbDrawPoint(int x, int y, Color colour, int pSize = 2)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using SolidBrush b = new(colour);
            // x and y are the top-left corner of the pSize square holding the dot, not its centre,
            // yet they become the current position.
            mGraphics.FillEllipse(b, x, y, pSize, pSize);
            AWBCurrentX = x;
            AWBCurrentY = y;
        }



        public void AwbDrawCircle(int xc, int yc, int radius, Color colour, DashStyle pDashStyle = DashStyle.Solid,
            float[] pDashPattern = null)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }
            // The pen width here is fixed at 1, unlike the line methods.
            using var borderPen = new Pen(colour)
            {
                DashStyle = pDashStyle
            };
            if (pDashStyle == DashStyle.Dash)
            {
                if (pDashPattern == null)
                {
                    borderPen.DashPattern = gDefaultDashPattern;
                }
                else
                {
                    borderPen.DashPattern = pDashPattern;
                }
            }

            // Turns centre and radius into a bounding box: centre 50,40 with radius 10 gives a 20
            // by 20 box at 40,30.
            mGraphics.DrawEllipse(borderPen, xc - radius, yc - radius, radius * 2, radius * 2);
        }

        public void AwbClear(Color pColour)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            mGraphics.Clear(pColour);
        }

        public void AwbFillCircle(int xc, int yc, int radius, Color colour)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using SolidBrush b = new(colour);
            mGraphics.FillEllipse(b, xc - radius, yc - radius, radius * 2, radius * 2);
        }

        public void AwbDrawElipse(int xc, int yc, int height, int width, Color colour)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using Pen pen = new(colour);
            // Here xc and yc are the top-left corner of the box, not a centre, and height comes
            // before width in the parameters but after it in the call.
            mGraphics.DrawEllipse(pen, xc, yc, width, height);
        }

        public void AwbFillElipse(int xc, int yc, int height, int width, Color colour)
        {
            if (!mGrphicsSet)
            {
                throw graphicsObjectNotSet;
            }

            using SolidBrush b = new(colour);
            mGraphics.FillEllipse(b, xc, yc, width, height);
        }

        public float DistanceBetweenPoints(Point p1, Point p2)
        {
            // Euclidean distance; points 0,0 and 3,4 give 5.
            return (float)Math.Sqrt(Math.Pow(Math.Abs(p2.X - p1.X), 2) + Math.Pow(Math.Abs(p2.Y - p1.Y), 2));
        }

        public float DistanceBetweenPoints(int X1, int Y1, int X2, int Y2)
        {
            return (float)Math.Sqrt(Math.Pow(Math.Abs(X2 - X1), 2) + Math.Pow(Math.Abs(Y2 - Y1), 2));
        }

        public static Image ImageFromByteArray(byte[] pBytes)
        {
            // The stream is left open: the image reads from it for as long as the image is in use.
            MemoryStream ms = new(pBytes, 0, pBytes.Length);
            // Passing true makes the decoder apply colour-management data embedded in the image.
            return Image.FromStream(ms, true);
        }
    }
}
