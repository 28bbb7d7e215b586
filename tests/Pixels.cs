/*
 * Two pixel helpers read a Bitmap with GetPixel. AssertColour compares ARGB values at x,y pairs so
 * named and unnamed colours match, and Count tallies the pixels in a rectangle that pass a test.
 */
using System;
using System.Drawing;
using Xunit;

namespace AWBGraphics.Tests
{
    /// <summary>
    /// Pixel checks shared by the tests.
    /// </summary>
    internal static class Pixels
    {
        /// <summary>
        /// Asserts the colour at each x,y pair given.
        /// </summary>
        public static void AssertColour(Color expected, Bitmap bmp, params int[] xy)
        {
            // Steps two at a time, since x and y values alternate.
            for (int i = 0; i < xy.Length; i += 2)
            {
                Assert.True(expected.ToArgb() == bmp.GetPixel(xy[i], xy[i + 1]).ToArgb(),
                    $"({xy[i]},{xy[i + 1]}) is {bmp.GetPixel(xy[i], xy[i + 1])}, not {expected}");
            }
        }

        public static int Count(Bitmap bmp, Rectangle area, Func<Color, bool> match)
        {
            int count = 0;
            // Right and Bottom are exclusive, so a 3 x 3 rectangle reads exactly 9 pixels.
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (match(bmp.GetPixel(x, y))) count++;
            return count;
        }
    }
}
