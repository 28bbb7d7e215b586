/*
 * Draws a 24-hour altitude chart onto a bitmap shown in a supplied PictureBox, with hourly slots
 * running from noon to the next noon. Init12to12AltAzChart builds a fresh bitmap and paints the
 * frame, 3D axes, tick labels, optional night band, grid lines and titles, and stores the axis
 * pixel positions in fields. DrawAltAzChart reads PlotXYPoints row by row and draws each slot as a
 * 3D bar or as line segments, with altitude and azimuth labels and an optional current-time
 * marker. It normally calls Init12to12AltAzChart itself, but AddPlot skips that step so another
 * data set is drawn over the existing image using the stored axis positions. Pens, brushes, fonts,
 * the bitmap and its Graphics are held in fields and released by Dispose.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace AWBGraphics
{
    public class AltAzGraph : IDisposable
    {
        private string m_title = "Title";

        /// <summary>
        /// Depth in pixels of the 3D effect. Every axis face, bar side, grid line and the night
        /// band is shifted up and right by this amount, so changing it moves all of them together.
        /// </summary>
        public int AxisWidth
        {
            get => m_3d_axis_width;

            set => m_3d_axis_width = value;
        }

        private int m_3d_axis_width = 8;

        public string XAxisTitle
        {
            get => m_x_axis_title;

            set => m_x_axis_title = value;
        }

        public string YAxisTitle
        {
            get => m_y_axis_title;

            set => m_y_axis_title = value;
        }

        private readonly Color Colour_AltAzBorderLineColour;
        private readonly Color Colour_AltAzGphBackground;
        private readonly Color Colour_AltAzGph3DBorder;
        private readonly Color Colour_AltAzGraphDataLines;
        private readonly Color Colour_AltAzGraphContainerBackgroundStart;
        private readonly Color Colour_AltAzGraphContainerBackgroundEnd;
        private readonly Color Colour_AltAzGraphNight;
        private readonly Color Colour_AltAzAltLabelColour;


        public string Title
        {
            get => m_title;
            set => m_title = value;
        }

        private string m_x_axis_title = "X Title";
        private string m_y_axis_title = "Altitude";
        private int m_x_axis_size_pcnt = 100;

        public int XAxisSizePcnt
        {
            get => m_x_axis_size_pcnt;

            set => m_x_axis_size_pcnt = value;
        }

        private int m_y_axis_size_pcnt = 100;

        public int YAxisSizePcnt
        {
            get => m_y_axis_size_pcnt;

            set => m_y_axis_size_pcnt = value;
        }

        private int m_bar_width = 10;

        public int BarWidth
        {
            get => m_bar_width;
            set => m_bar_width = value;
        }


        /// <summary>
        /// Inset in pixels from the PictureBox edge. It shrinks the raised border rectangle and
        /// pushes all axis end points inward.
        /// </summary>
        private int m_border_size;
        private readonly PictureBox m_pb;
        private Bitmap m_img;
        /// <summary>
        /// Drawing surface on m_img. Several methods dispose and recreate it before drawing, so any
        /// transform set on one instance is not carried over to the next.
        /// </summary>
        private Graphics m_graphics;

        public int BorderSize
        {
            get => m_border_size;
            set => m_border_size = value;
        }

        private bool m_ShowNightZone = true;

        public bool ShowNightZone
        {
            get => m_ShowNightZone;
            set => m_ShowNightZone = value;
        }

        private bool m_showAltitudeGridLines = true;

        public bool ShowAltitudeGridLines
        {
            get => m_showAltitudeGridLines;
            set => m_showAltitudeGridLines = value;
        }

        private bool m_showAltitudeLabel = true;

        public bool ShowAltitudeValues
        {
            get => m_showAltitudeLabel;
            set => m_showAltitudeLabel = value;
        }

        private bool m_showAzimuthLabels = true;

        public bool ShowAzimuthLabels
        {
            get => m_showAzimuthLabels;
            set => m_showAzimuthLabels = value;
        }

        private float m_sun_set;

        public float SunSetTime
        {
            get => m_sun_set;
            set => m_sun_set = value;
        }

        private float m_sun_rise;

        public float SunRiseTime
        {
            get => m_sun_rise;
            set => m_sun_rise = value;
        }

        /// <summary>
        /// Default data set of 24 rows by 3 float columns. DrawAltAzChart draws one slot per row,
        /// so the row count sets how many slots are plotted, while the tick marks are always drawn
        /// for 24 hours.
        /// </summary>
        private Array m_plotPoints = Array.CreateInstance(typeof(float), 24, 3);

        public Array PlotXYPoints
        {
            get => m_plotPoints;
            set
            {
                // The array is expected to be 2D, with column 0 unused, column 1 holding azimuth
                // and column 2 holding altitude.
                m_plotPoints = value;
            }
        }


        private bool m_draw_bar = true;
        /// <summary>
        /// DrawAsLine and DrawAsBar share two flags, and setting either one sets the other flag to
        /// its opposite, so exactly one mode is active. Bars are the default.
        /// </summary>
        public bool DrawAsLine
        {
            get => m_draw_line;
            set
            {
                m_draw_line = value;
                m_draw_bar = !value;
            }
        }

        private bool m_draw_line;

        public bool DrawAsBar
        {
            get => m_draw_bar;
            set
            {
                m_draw_bar = value;
                m_draw_line = !value;
            }
        }

        private bool m_fill = true;
        public bool Fill
        {
            get => m_fill;
            set => m_fill = value;
        }

        private bool m_scaleAltitude;
        public bool ScaleAltitude
        {
            get => m_scaleAltitude;
            set => m_scaleAltitude = value;
        }

        /// <summary>
        /// Top of the altitude axis in degrees. DrawAltAzChart sets it before the axis is drawn,
        /// and Init12to12AltAzChart uses it to space the Y ticks.
        /// </summary>
        private int m_max_altitude = 90;

        private readonly Font m_AxisLabelFont = new Font("Arial", 10, FontStyle.Bold);
        private readonly Font m_AxisSmallLabelFont = new Font("Arial", 8, FontStyle.Regular);
        private readonly Font m_TitleFont = new Font("Arial", 12, FontStyle.Bold);
        private readonly Font m_LabelFont = new Font("Arial", 8, FontStyle.Regular);

        private Color m_dataLinePenColour;

        public Color DataLinePenColour
        {
            get => m_dataLinePenColour;
            set
            {
                m_dataLinePenColour = value;
                // The old pen is disposed before the new one replaces it.
                dataLinePen?.Dispose();
                dataLinePen = new Pen(value, 7);
            }
        }

        /// <summary>
        /// Pixel positions of the axis ends, filled by Init12to12AltAzChart. DrawAltAzChart and
        /// DrawNightZone read them, so Init12to12AltAzChart must have run at least once before
        /// either is used.
        /// </summary>
        private int m_x_axis_0_pt;
        private int m_y_axis_0_pt;
        private int m_x_axis_max_pt;
        private int m_y_axis_max_pt;
        private int m_x_axis_mid_pt;

        /// <summary>
        /// Pixel distance between neighbouring hour ticks (X) and between neighbouring 10-degree
        /// ticks (Y). These two values convert time and altitude into pixels throughout the class.
        /// </summary>
        private short m_x_axis_label_dist;
        private short m_y_axis_label_dist;


        private LinearGradientBrush m_myBrush;
        private readonly SolidBrush brush3DBorder;
        private readonly SolidBrush brushAxisLine;
        private readonly SolidBrush brushDataLine;
        private readonly SolidBrush brushAltAzGphBackground;
        private readonly SolidBrush BrushAxisText;
        private readonly SolidBrush BrushAltText;
        private readonly SolidBrush BrushNightZone;
        private readonly Pen axisPen;
        private Pen dataLinePen;
        private readonly Pen timeNowPen = new Pen(Color.White, 2);

        /// <summary>
        /// The colours are fixed here because the brushes and the axis pen are built from them once
        /// and stored in readonly fields. Only the data line pen can be replaced later, through
        /// DataLinePenColour.
        /// </summary>
        public AltAzGraph(ref PictureBox pPb, string ptitle,
            Color pColourAltAzBorderLineColour,
            Color pColourAltAzGphBackground,
            Color pColourAltAzGph3DBorder,
            Color pColourAltAzGraphDataLines,
            Color pColourAltAzGraphContainerBackgroundStart,
            Color pColourAltAzGraphContainerBackgroundEnd,
            Color pColourAltAzGraphNight,
            Color pColourAltAzAltLabelColour)
        {
            // The PictureBox is checked first so that no brushes or pens are created for a graph
            // that cannot be shown.
            if (pPb == null)
                throw new ArgumentNullException(nameof(pPb));

            Colour_AltAzBorderLineColour = pColourAltAzBorderLineColour;
            Colour_AltAzGphBackground = pColourAltAzGphBackground;
            Colour_AltAzGph3DBorder = pColourAltAzGph3DBorder;
            Colour_AltAzGraphDataLines = pColourAltAzGraphDataLines;
            Colour_AltAzGraphContainerBackgroundStart = pColourAltAzGraphContainerBackgroundStart;
            Colour_AltAzGraphContainerBackgroundEnd = pColourAltAzGraphContainerBackgroundEnd;
            Colour_AltAzGraphNight = pColourAltAzGraphNight;
            Colour_AltAzAltLabelColour = pColourAltAzAltLabelColour;

            brush3DBorder = new SolidBrush(Colour_AltAzGph3DBorder);
            brushAxisLine = new SolidBrush(Colour_AltAzBorderLineColour);
            brushDataLine = new SolidBrush(Colour_AltAzGraphDataLines);
            brushAltAzGphBackground = new SolidBrush(Colour_AltAzGphBackground);
            // BrushAxisText and brushAxisLine are separate brush objects built from the same
            // border colour, so axis lines, tick labels and titles all share one colour.
            BrushAxisText = new SolidBrush(Colour_AltAzBorderLineColour);
            BrushAltText = new SolidBrush(Colour_AltAzAltLabelColour);
            BrushNightZone = new SolidBrush(Colour_AltAzGraphNight);
            axisPen = new Pen(Colour_AltAzBorderLineColour);

            m_pb = pPb;
            m_pb.BorderStyle = BorderStyle.FixedSingle;
            m_title = ptitle;
            dataLinePen = new Pen(Colour_AltAzGraphDataLines, 7);
        }

        /// <summary>
        /// Builds the chart background from scratch on a new bitmap. m_max_altitude must already be
        /// set, because it controls the Y tick spacing. The sun times are passed only to
        /// DrawNightZone.
        /// </summary>
        public void Init12to12AltAzChart(double pSunRise, double pSunSet, bool pMultiplePlot = false, bool pcompactView = false, bool pSmallFont = false)
        {
            try
            {
                // first do a canvas to draw on. The last one is disposed once the picturebox shows
                // the new one.
                var oldImg = m_img;
                // The bitmap takes the PictureBox size at the time of the call, so a resized
                // control is picked up on the next call.
                m_img = new Bitmap(m_pb.Width, m_pb.Height);
                m_graphics?.Dispose();
                m_graphics = Graphics.FromImage(m_img);


                // set some constants depending on size of picturebox and whether it is a fully detailed graph or a compact graph
                if (!pcompactView)
                {
                    // Full layout keeps a 50-pixel left margin for the altitude labels, 70 pixels
                    // below the axis for the hour labels and captions, and 30 pixels on the right
                    // and top. For example, a 600x400 box with no border gives x from 50 to 570
                    // and y from 330 up to 30.
                    m_x_axis_0_pt = 50 + m_border_size;
                    m_y_axis_0_pt = m_pb.Height - 50 - m_border_size - 20;
                    m_x_axis_max_pt = m_pb.Width - m_border_size - 30;
                    m_y_axis_max_pt = m_border_size + 30;
                    // This is half the axis length, measured from zero rather than from
                    // m_x_axis_0_pt. With the numbers above it is (570-50)/2 = 260, and the
                    // captions are placed relative to that value.
                    m_x_axis_mid_pt = (int)Math.Round((m_x_axis_max_pt - m_x_axis_0_pt) / (double)2);
                }
                else
                {
                    // Compact layout lets the axes run right to the border, leaving no margin for
                    // captions or titles.
                    m_x_axis_0_pt = m_border_size;
                    m_y_axis_0_pt = m_pb.Height - m_border_size;
                    m_x_axis_max_pt = m_pb.Width - m_border_size;
                    m_y_axis_max_pt = m_border_size;
                    m_x_axis_mid_pt = (int)Math.Round((m_x_axis_max_pt - m_x_axis_0_pt) / (double)2);
                }


                // draw a border around the container
                var picBoxRect = m_pb.ClientRectangle;
                // A negative inflate shrinks the rectangle by the border size on every side, so
                // the raised border and the gradient fill sit inside the inset.
                picBoxRect.Inflate(-m_border_size, -m_border_size);
                ControlPaint.DrawBorder3D(m_graphics, picBoxRect, Border3DStyle.Raised);

                // fill in container area with a gradient
                m_myBrush?.Dispose();
                m_myBrush = new LinearGradientBrush(picBoxRect, Colour_AltAzGraphContainerBackgroundStart, Colour_AltAzGraphContainerBackgroundEnd, LinearGradientMode.Vertical);
                m_graphics.FillRectangle(m_myBrush, picBoxRect);

                // add 3d effect for X axis
                Point p0 = new Point(m_x_axis_0_pt, m_y_axis_0_pt);
                Point p1 = new Point(m_x_axis_max_pt, m_y_axis_0_pt);
                // p2 and p3 shift the top edge of the axis by the 3D depth up and to the right,
                // which turns the axis into a slanted strip.
                Point p2 = new Point(m_x_axis_max_pt + m_3d_axis_width, m_y_axis_0_pt - m_3d_axis_width);
                Point p3 = new Point(m_x_axis_0_pt + m_3d_axis_width, m_y_axis_0_pt - m_3d_axis_width);
                Point[] myPoints = new[] { p0, p1, p2, p3 };
                m_graphics.FillPolygon(brush3DBorder, myPoints);
                m_graphics.DrawPolygon(axisPen, myPoints);

                // Add X axis label ticks - 24 hours
                m_x_axis_label_dist = (short)Math.Round((m_x_axis_max_pt - m_x_axis_0_pt) / (double)24);
                // j is incremented before use, so the first tick is labelled 12. It counts through
                // 23, wraps to 0 and ends at 11, so the axis runs noon to noon.
                int j = 11;
                for (int i = 0; i <= 23; i++)
                {
                    j++;
                    if (j == 24) j = 0;
                    int x = m_x_axis_0_pt + i * m_x_axis_label_dist;
                    // Each tick gets a 10-pixel mark below the axis and a diagonal line up into
                    // the 3D strip.
                    m_graphics.DrawLine(axisPen, x, m_y_axis_0_pt, x, m_y_axis_0_pt + 10);
                    m_graphics.DrawLine(axisPen, x, m_y_axis_0_pt, x + m_3d_axis_width, m_y_axis_0_pt - m_3d_axis_width);
                    if (pcompactView)
                    {
                        // In compact view the hour labels sit directly on the axis line because
                        // there is no margin below it.
                        m_graphics.DrawString(Convert.ToString(j, CultureInfo.InvariantCulture), m_LabelFont, brushAxisLine, x - 10, m_y_axis_0_pt);
                    }
                    else
                    {
                        m_graphics.DrawString(Convert.ToString(j, CultureInfo.InvariantCulture), m_LabelFont, brushAxisLine, x - 10, m_y_axis_0_pt + 10);
                    }
                }

                // axis label
                if (!pcompactView)
                {
                    if (pSmallFont)
                    {
                        m_graphics.DrawString("Time (24Hr Local)", m_AxisSmallLabelFont, brushAxisLine, m_x_axis_mid_pt - 20, m_y_axis_0_pt + 35);
                    }
                    else
                    {
                        m_graphics.DrawString("Time (24Hr Local)", m_AxisLabelFont, brushAxisLine, m_x_axis_mid_pt - 20, m_y_axis_0_pt + 35);
                    }

                    // The multiple-plot caption replaces the azimuth caption, because the azimuth
                    // labels belong to only one of the plots.
                    if (pMultiplePlot)
                    {
                        if (pSmallFont)
                        {
                            m_graphics.DrawString("Azimuth differs for each plot", m_AxisSmallLabelFont, brushAxisLine, m_x_axis_mid_pt - 45, m_y_axis_0_pt + 47);
                        }
                        else
                        {
                            m_graphics.DrawString("Azimuth differs for each plot", m_AxisLabelFont, brushAxisLine, m_x_axis_mid_pt - 45, m_y_axis_0_pt + 47);
                        }
                    }
                    else if (m_showAzimuthLabels)
                    {
                        if (pSmallFont)
                        {
                            m_graphics.DrawString("Azimuth", m_AxisSmallLabelFont, brushAxisLine, m_x_axis_mid_pt + 10, m_y_axis_0_pt + 47);
                        }
                        else
                        {
                            m_graphics.DrawString("Azimuth", m_AxisLabelFont, brushAxisLine, m_x_axis_mid_pt + 10, m_y_axis_0_pt + 47);
                        }
                    }
                }


                // add 3d effect for Y axis
                p0 = new Point(m_x_axis_0_pt, m_y_axis_0_pt);
                // The Y-axis strip reuses the myPoints array from the X axis. The four points are
                // overwritten in the same order so the polygon closes correctly.
                p1 = new Point(m_x_axis_0_pt, m_y_axis_max_pt);
                p2 = new Point(m_x_axis_0_pt + m_3d_axis_width, m_y_axis_max_pt - m_3d_axis_width);
                p3 = new Point(m_x_axis_0_pt + m_3d_axis_width, m_y_axis_0_pt - m_3d_axis_width);
                myPoints[0] = p0;
                myPoints[1] = p1;
                myPoints[2] = p2;
                myPoints[3] = p3;
                m_graphics.FillPolygon(brush3DBorder, myPoints);
                m_graphics.DrawPolygon(axisPen, myPoints);

                // Add Y axis label ticks
                m_y_axis_label_dist = (short)Math.Round((m_y_axis_0_pt - m_y_axis_max_pt) / (m_max_altitude / (double)10));
                int iAltMark;
                // This is the number of 10-degree steps. The loop runs from 0 to this count
                // inclusive, so a 90-degree axis gets 10 ticks labelled 0 to 90.
                iAltMark = (int)Math.Round(m_max_altitude / (double)10);

                for (int i = 0; i <= iAltMark; i++)
                {
                    int y = m_y_axis_0_pt - i * m_y_axis_label_dist;
                    m_graphics.DrawLine(axisPen, m_x_axis_0_pt, y, m_x_axis_0_pt - 10, y);
                    m_graphics.DrawLine(axisPen, m_x_axis_0_pt, y, m_x_axis_0_pt + m_3d_axis_width, y - m_3d_axis_width);
                    // The label sits 30 pixels left of the axis and 10 pixels above the tick so
                    // that the text lines up with it.
                    m_graphics.DrawString(Convert.ToString(i * 10, CultureInfo.InvariantCulture), m_LabelFont, brushAxisLine, m_x_axis_0_pt - 30, y - 10);
                }

                // inner graph background
                m_graphics.FillRectangle(brushAltAzGphBackground, m_x_axis_0_pt + m_3d_axis_width, m_y_axis_max_pt - m_3d_axis_width, m_x_axis_max_pt - m_x_axis_0_pt, m_y_axis_0_pt - m_y_axis_max_pt);

                // night zone
                if (m_ShowNightZone)
                    DrawNightZone(pSunRise, pSunSet);

                if (m_showAltitudeGridLines)
                {
                    // Altitude Grid lines
                    int iAltMarkLines;
                    iAltMarkLines = (int)Math.Round(m_max_altitude / (double)10);
                    for (int i = 0; i <= iAltMarkLines; i++)
                    {
                        // The grid lines use the same Y spacing as the ticks but are shifted by
                        // the 3D depth, so each one starts from the back edge of the Y-axis strip.
                        int y = m_y_axis_0_pt - i * m_y_axis_label_dist;
                        m_graphics.DrawLine(axisPen, m_x_axis_0_pt + m_3d_axis_width, y - m_3d_axis_width, m_x_axis_max_pt, y - m_3d_axis_width);
                    }
                }

                // titles and axis titles
                if (!pcompactView)
                {
                    // title
                    m_graphics.DrawString(m_title, m_TitleFont, BrushAxisText, m_x_axis_0_pt + m_3d_axis_width, m_border_size + 2);

                    // Y Axis label
                    m_graphics.RotateTransform(90);
                    // After a 90-degree rotation, the point (50, -20) lands 20 pixels from the
                    // left and 50 from the top, and the text runs downward.
                    m_graphics.DrawString(m_y_axis_title, m_AxisLabelFont, BrushAxisText, 50, -20);
                    m_graphics.RotateTransform(0);
                }



                // add what we've just drawn to the picturebox
                m_pb.Image = m_img;
                oldImg?.Dispose();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Draws the data set over a chart background. When pAddPlot is false it rebuilds that
        /// background first. When it is true it draws on the existing bitmap, so the background
        /// must already exist.
        /// </summary>
        public void DrawAltAzChart(double pSunRise, double pSunSet, bool pAddPlot = false, bool pCompact = false, bool pSmallFont = false, bool pShowTimeNow = false)
        {
            try
            {
                // see if we want to use automatic scaling
                if (m_scaleAltitude)
                {
                    // Start below any real altitude so the first sample always replaces it. A peak
                    // below about 5 degrees would round to a maximum of 0 or less, so the axis is
                    // kept at least 10 degrees high.
                    m_max_altitude = -90;
                    // Scans column 2 of every row for the highest altitude. Conversions.ToInteger
                    // rounds each value to a whole number before the comparison.
                    for (int i = 0; i <= m_plotPoints.GetLength(0) - 1; i++)
                    {
                        if (Conversions.ToInteger(m_plotPoints.GetValue(i, 2)) > m_max_altitude)
                        {
                            m_max_altitude = Conversions.ToInteger(m_plotPoints.GetValue(i, 2));
                        }
                    }

                    // Adds 6 degrees of headroom, then rounds to the nearest 10. For example, a
                    // peak of 47 gives 53, which rounds to 50, and a peak of 39 gives 45, which
                    // rounds to 40 because the rounding goes to the even multiple.
                    m_max_altitude = RoundToSignificant(m_max_altitude + 6, 10);
                    if (m_max_altitude > 90)
                        m_max_altitude = 90;
                    if (m_max_altitude < 10)
                        m_max_altitude = 10;

                }
                else
                {
                    // Without scaling the axis always covers the full 0 to 90 degrees.
                    m_max_altitude = 90;
                }

                // on first call to this code in AddPlot mode, we will not have been through Init12to12AltAzChart
                if (!pAddPlot)  // if true, skip as Init12to12AltAzChart was called just before this subroutine
                {
                    // Because this branch only runs when pAddPlot is false, the value passed as
                    // pMultiplePlot here is always false.
                    Init12to12AltAzChart(pSunRise, pSunSet, pAddPlot, pCompact, pSmallFont);
                }

                // set up our graph again
                m_graphics?.Dispose();
                // A new Graphics is taken on the current m_img, which is either the bitmap just
                // built or, in add-plot mode, the one from the last Init12to12AltAzChart call.
                // Tick spacing from that call is reused.
                m_graphics = Graphics.FromImage(m_img);

                short nBarHeight;
                short nBarX;

                // Stays true unless some slot has a positive altitude, and drives the message
                // shown after the loop.
                bool noValue = true;

                // flags to aid in drawing lines as opposed to bars
                int lastX = 0;
                int lastY = 0;

                int firstX = 0;
                int firstY = 0;

                float lastData = 0;
                float firstData = 0;

                // Draw the altitude values and plot
                float nMaxAlt = 0;
                int nMaxAltX = 0;
                int nMaxAltLabelY = 0;
                int nTimeNowX = 0;


                // Row i is drawn at hour slot i after noon, so row 0 is 12:00 and row 23 is 11:00
                // the next morning.
                for (int i = 0; i <= m_plotPoints.GetLength(0) - 1; i++)
                {
                    Conversions.ToSingle(m_plotPoints.GetValue(i, 0));
                    float az = Conversions.ToSingle(m_plotPoints.GetValue(i, 1));
                    float alt;


                    alt = Conversions.ToSingle(m_plotPoints.GetValue(i, 2));

                    // nBarX is the slot's tick position moved left by half the bar width. For
                    // example, with slot 3, 22-pixel spacing and a 10-pixel bar, 50 + 66 - 5 =
                    // 111. The line mode uses the same x value.
                    nBarX = (short)(m_x_axis_0_pt + i * m_x_axis_label_dist);
                    nBarX = (short)Math.Round(nBarX - m_bar_width / (double)2);


                    // get the time now and calculate the x axis position for the graph

                    var timeNow = DateTime.Now.Hour + (DateTime.Now.Minute / (double)60);
                    // Times from 12:00 up to midnight fall on the first half of the axis. Earlier
                    // hours belong to the next morning and are shifted by 24 slots, e.g. 02:30
                    // gives (2.5-12+24) = 14.5 steps.
                    if (timeNow >= 12 & timeNow < 24)
                    {
                        // For example, 18:15 is 6.25 slots past noon, giving 50 + 137.5, which
                        // rounds to 188 and then becomes 183 after the half-bar shift below.
                        nTimeNowX = (int)Math.Round(m_x_axis_0_pt + (timeNow - 12) * m_x_axis_label_dist);
                    }
                    else
                    {
                        nTimeNowX = (int)Math.Round(m_x_axis_0_pt + (timeNow - 12) * m_x_axis_label_dist + (24 * m_x_axis_label_dist));
                    }

                    // The same half-bar shift as the bars keeps the marker lined up with the
                    // plotted slots.
                    nTimeNowX = (int)Math.Round(nTimeNowX - m_bar_width / (double)2);


                    // The height scales the altitude by the pixels per 10 degrees. For example, 40
                    // degrees with 33-pixel spacing gives 4 x 33 = 132 pixels. Zero or negative
                    // altitudes produce no bar because of the check below.
                    nBarHeight = (short)Math.Round(alt / 10f * m_y_axis_label_dist);


                    if (alt > 0)
                    {
                        noValue = false;

                        if (m_draw_bar)
                        {
                            // Front face of the bar: a rectangle one 3D depth wide, rising from
                            // the axis to the bar height.
                            Point p0 = new Point(nBarX, m_y_axis_0_pt);
                            Point p1 = new Point(nBarX, m_y_axis_0_pt - nBarHeight);
                            Point p2 = new Point(nBarX + m_3d_axis_width, m_y_axis_0_pt - nBarHeight);
                            Point p3 = new Point(nBarX + m_3d_axis_width, m_y_axis_0_pt);
                            Point[] myPoints = new[] { p0, p1, p2, p3 };
                            m_graphics.FillPolygon(brushDataLine, myPoints);
                            m_graphics.DrawPolygon(axisPen, myPoints);

                            // Top face: a parallelogram slanted up and to the right by the 3D
                            // depth.
                            p0 = new Point(nBarX, m_y_axis_0_pt - nBarHeight);
                            p1 = new Point(nBarX + m_3d_axis_width, m_y_axis_0_pt - nBarHeight - m_3d_axis_width);
                            p2 = new Point(nBarX + m_3d_axis_width * 2, m_y_axis_0_pt - nBarHeight - m_3d_axis_width);
                            p3 = new Point(nBarX + m_3d_axis_width, m_y_axis_0_pt - nBarHeight);
                            myPoints[0] = p0;
                            myPoints[1] = p1;
                            myPoints[2] = p2;
                            myPoints[3] = p3;
                            m_graphics.FillPolygon(brushDataLine, myPoints);
                            m_graphics.DrawPolygon(axisPen, myPoints);

                            // Right side face: it joins the front face's right edge to the slanted
                            // back edge, which completes the 3D block.
                            p0 = new Point(nBarX + m_3d_axis_width, m_y_axis_0_pt);
                            p1 = new Point(nBarX + m_3d_axis_width, m_y_axis_0_pt - nBarHeight);
                            p2 = new Point(nBarX + m_3d_axis_width * 2, m_y_axis_0_pt - nBarHeight - m_3d_axis_width);
                            p3 = new Point(nBarX + m_3d_axis_width * 2, m_y_axis_0_pt - m_3d_axis_width);
                            myPoints[0] = p0;
                            myPoints[1] = p1;
                            myPoints[2] = p2;
                            myPoints[3] = p3;
                            m_graphics.FillPolygon(brushDataLine, myPoints);
                            m_graphics.DrawPolygon(axisPen, myPoints);
                        }
                    }

                    // In line mode, each row becomes a point at the bar's left x and its top y,
                    // and segments join consecutive points.
                    if (m_draw_line)
                    {

                        // range check the line drawing
                        if (i == 0)
                        {
                            firstX = nBarX;
                            firstY = m_y_axis_0_pt - nBarHeight;
                            firstData = alt;
                        }

                        // Slot 0 only records a start point and draws nothing.
                        if (i == 0)  // first time only... we want to start the line one coordinate early... continue until next day...
                        {
                            lastX = nBarX;
                            lastY = m_y_axis_0_pt - nBarHeight;
                            lastData = alt;

                        }
                        else
                        {
                            // A segment is drawn only when both ends are above the horizon, so the
                            // line breaks wherever the object is below it.
                            if (alt > 0 & lastData > 0)
                            {
                                m_graphics.DrawLine(dataLinePen, lastX, lastY, nBarX, m_y_axis_0_pt - nBarHeight);
                            }

                            lastX = nBarX;
                            lastY = m_y_axis_0_pt - nBarHeight;
                            lastData = alt;
                        }

                        // for the last value - join it to the first value, placed one slot on at the next noon, to close the curve.

                        if (i == m_plotPoints.GetLength(0) - 1)
                        {
                            if (lastData > 0 & firstData > 0)
                            {
                                // With 24 rows and 22-pixel spacing, the end point is firstX +
                                // 528, one slot past the last row. That places the end point at
                                // the next noon slot.
                                m_graphics.DrawLine(dataLinePen, lastX, lastY, firstX + m_plotPoints.GetLength(0) * m_x_axis_label_dist, firstY);
                            }
                        }
                    }

                    // Draw labels for altitude - fully detailed graph only.
                    if (m_showAltitudeLabel & !pCompact)
                    {
                        if (alt > 0)
                        {
                            // The "00" format rounds to a whole number with at least two digits,
                            // so 7.6 prints as "08". The label is placed 20 pixels above the bar
                            // top.
                            m_graphics.DrawString(Strings.Format(alt, "00"), m_LabelFont, BrushAltText, nBarX, (float)(m_y_axis_0_pt - nBarHeight) - 20);
                        }
                    }

                    // capture max data and position
                    if (alt > nMaxAlt)
                    {
                        nMaxAlt = alt;
                        nMaxAltX = nBarX;
                        nMaxAltLabelY = m_y_axis_0_pt - nBarHeight - 20;
                    }

                    // Draw Azimuth labels
                    // only if not multiplot - we have a default label on the x axis - in multiplot it confuses
                    if (!pAddPlot)
                    {
                        if (m_showAzimuthLabels)
                        {
                            // The "#00" format gives at least two digits, so 5 prints as "05" and
                            // 245 as "245".
                            m_graphics.DrawString(Strings.Format(az, "#00"), m_LabelFont, BrushAxisText, nBarX, m_y_axis_0_pt + 20);
                        }
                    }

                }

                // Draw max altitude - compact gaph only - fully detailed graph labelled all 
                if (pCompact & nMaxAlt > 0)
                {
                    // The 20 pixels subtracted when the position was stored are added back here,
                    // so the compact label sits at the bar top instead of above it.
                    m_graphics.DrawString(Strings.Format(nMaxAlt, "00"), m_LabelFont, BrushAltText, nMaxAltX, nMaxAltLabelY + 20);
                }

                // object never above the required altitude - skip for multiplot as will be reset to true
                if (noValue & !pAddPlot)
                {
                    if (pCompact)
                    {
                        // Compact view has no caption margin, so the message starts near the left
                        // edge instead of near the axis midpoint.
                        m_graphics.DrawString("OBJECT NEVER RISES", m_TitleFont, BrushAxisText, 10, m_y_axis_0_pt - 50);
                    }
                    else
                    {
                        m_graphics.DrawString("OBJECT NEVER RISES", m_TitleFont, BrushAxisText, m_x_axis_mid_pt, m_y_axis_0_pt - 50);
                    }
                }

                // Time Now
                // draw vertical line representing current time
                if (pShowTimeNow)
                {
                    // The line starts at the axis and rises by the full image height, so it
                    // reaches past the top of the plot area.
                    m_graphics.DrawLine(timeNowPen, nTimeNowX, m_y_axis_0_pt, nTimeNowX, m_y_axis_0_pt - m_img.Height);
                }

                // Add what we've just drawn on to the picturebox
                m_pb.Image = m_img;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shades the part of the plot area between the sunset and sunrise hours. Both times are
        /// rounded to whole hours, so the band edges always fall on tick positions.
        /// </summary>
        private void DrawNightZone(double pSunRise, double pSunSet)
        {
            // Math.Round rounds half to even, so 19.5 and 20.5 both become 20.
            int nSunSet = (int)Math.Round(pSunSet);
            int nSunRise = (int)Math.Round(pSunRise);
            // This Graphics replaces the one Init12to12AltAzChart was using. Init12to12AltAzChart
            // then goes on drawing grid lines and titles with the replacement.
            m_graphics?.Dispose();
            m_graphics = Graphics.FromImage(m_img);

            // Work out x position for sunset and sunrise plot points
            int nSunSetX;
            // This uses the same noon-based wrap as the time-now marker: hours before 12 move to
            // the second half of the axis, and 24 (a time that rounds up to midnight) stays at
            // midnight.
            if (nSunSet >= 12 & nSunSet <= 24)
            {
                // For example, a sunset at hour 20 with 22-pixel spacing gives 50 + 8 x 22 = 226,
                // which becomes 221 after the half-bar shift.
                nSunSetX = m_x_axis_0_pt + (nSunSet - 12) * m_x_axis_label_dist;
            }
            else
            {
                nSunSetX = m_x_axis_0_pt + (nSunSet - 12) * m_x_axis_label_dist + (24 * m_x_axis_label_dist);
            }

            nSunSetX = (int)Math.Round(nSunSetX - m_bar_width / (double)2);


            int nSunRiseX;
            if (nSunRise >= 12 & nSunRise <= 24)
            {
                nSunRiseX = m_x_axis_0_pt + (nSunRise - 12) * m_x_axis_label_dist;
            }
            else
            {
                // For example, a sunrise at hour 5 gives 50 - 154 + 528 = 424, which becomes 419
                // after the half-bar shift, so the band runs from x 221 to 419.
                nSunRiseX = m_x_axis_0_pt + (nSunRise - 12) * m_x_axis_label_dist + (24 * m_x_axis_label_dist);
            }

            nSunRiseX = (int)Math.Round(nSunRiseX - m_bar_width / (double)2);


            // draw rectangle for night
            int y = m_y_axis_max_pt;
            // The band runs from the back edge of the X-axis strip up to the top of the axis. Both
            // sides are shifted by the 3D depth to match the plot background.
            Point p0 = new Point(nSunSetX + m_3d_axis_width, m_y_axis_0_pt - m_3d_axis_width);
            Point p1 = new Point(nSunRiseX + m_3d_axis_width, m_y_axis_0_pt - m_3d_axis_width);
            Point p2 = new Point(nSunRiseX + m_3d_axis_width, y);
            Point p3 = new Point(nSunSetX + m_3d_axis_width, y);
            Point[] myPoints = new[] { p0, p1, p2, p3 };
            m_graphics.FillPolygon(BrushNightZone, myPoints);
        }

        public void AddPlot()
        {
            // The sun times are passed as 0 but go unused, because add-plot mode skips
            // Init12to12AltAzChart and so never redraws the night band.
            DrawAltAzChart(0, 0, true);
        }

        /// <summary>
        /// Rounds pNumb to the nearest multiple of pSig, with halves going to the even multiple.
        /// For example, 53 with 10 gives 50, 45 gives 40 and 9 gives 10.
        /// </summary>
        private static int RoundToSignificant(int pNumb, int pSig)
        {
            return (int)Math.Round(Math.Round((double)pNumb / pSig, 0) * pSig);
        }

        #region IDisposable Support

        // Dispose(True) is called by the Dispose method.
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases anything. The PictureBox passed to the constructor
            // is not disposed here.
            if (disposing)
            {
                brush3DBorder.Dispose();
                brushAxisLine.Dispose();
                brushDataLine.Dispose();
                brushAltAzGphBackground.Dispose();
                BrushAxisText.Dispose();
                BrushAltText.Dispose();
                BrushNightZone.Dispose();
                axisPen.Dispose();
                dataLinePen.Dispose();
                timeNowPen.Dispose();
                m_AxisLabelFont.Dispose();
                m_AxisSmallLabelFont.Dispose();
                m_TitleFont.Dispose();
                m_LabelFont.Dispose();
                m_myBrush?.Dispose();
                m_img?.Dispose();
                m_graphics?.Dispose();
            }
        }

        public void Dispose()
        {
            // Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // GC.SuppressFinalize tells the runtime that no finalizer needs to run for this
            // object, because its resources have already been released.
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
