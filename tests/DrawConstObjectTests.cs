/*
 * Checks DrawConstObject by drawing onto a 100 x 100 black bitmap and reading pixels back through
 * the Pixels helpers. xUnit builds a new instance for each test, so every test gets its own bitmap
 * and chart, bound in the constructor and released in Dispose. AssertSquare confirms a square
 * image by its two diagonal corners and the black pixels just outside them. The moon test swaps
 * the chart's moon images through reflection for flat colours, so the colour drawn tells which
 * image was chosen.
 */
using System;
using System.Drawing;
using Xunit;

namespace AWBGraphics.Tests
{
    public class DrawConstObjectTests : IDisposable
    {
        private readonly Bitmap bmp = new Bitmap(100, 100);
        private readonly DrawConstObject chart = new DrawConstObject();

        public DrawConstObjectTests()
        {
            // Fields left unset, such as quasar and g2Star, stay at 0.
            var sizes = new DrawConstObject.DSOSizes
            {
                galaxy = 30, globClutser = 30, openCluster = 30, planetNeb = 30, diffuseNeb = 30, planet = 30,
                ngcObject = 30, comet = 16, varStarBrighterMag5 = 20, varStarDimmerMag5 = 12, varStarDimmerMag8 = 6
            };
            // Black matters because AssertSquare expects black just outside each drawn square.
            Clear(Color.Black);
            chart.SetGraphicsObject(bmp, sizes);
        }

        public void Dispose()
        {
            chart.Dispose();
            bmp.Dispose();
        }

        private void Clear(Color colour)
        {
            // The using declaration disposes the Graphics when Clear returns.
            using var g = Graphics.FromImage(bmp);
            g.Clear(colour);
        }

        /// <summary>
        /// Asserts that a square of the colour with the given edges was drawn, and nothing just
        /// outside it.
        /// </summary>
        private void AssertSquare(Color colour, int left, int top, int right, int bottom)
        {
            // Only the top-left and bottom-right corners are read. For 42 to 57 that is (42,42)
            // and (57,57), followed by black at (41,41) and (58,58).
            Pixels.AssertColour(colour, bmp, left, top, right, bottom);
            Pixels.AssertColour(Color.Black, bmp, left - 1, top - 1, right + 1, bottom + 1);
        }

        [Fact]
        public void DrawMoonPicksTheImageForPhaseAndAgeScaledAndCentred()
        {
            // Suffixes of the moon image fields; image k is filled with (k*10, 255-k*10, 128), so
            // each step has its own colour, up to (210, 45, 128) for 193.
            int[] steps = { 0, 7, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 193 };
            for (int k = 0; k < steps.Length; k++)
            {
                var image = new Bitmap(100, 100);
                using (var g = Graphics.FromImage(image)) g.Clear(Color.FromArgb(k * 10, 255 - k * 10, 128));
                // GetField finds only public fields, so this relies on the moon images being
                // public fields named moon plus the step.
                typeof(DrawConstObject).GetField("moon" + steps[k]).SetValue(chart, image);
            }

            // Percent illuminated, age in days, and the image step expected.
            int[,] cases =
            {
                { 0, 5, 0 }, { 5, 5, 7 }, { 10, 5, 10 }, { 20, 5, 20 }, { 30, 5, 30 }, { 40, 5, 40 }, { 50, 5, 50 },
                { 60, 5, 60 }, { 70, 5, 70 }, { 80, 5, 80 }, { 90, 5, 90 }, { 100, 20, 100 }, { 90, 20, 110 },
                { 80, 20, 120 }, { 70, 20, 130 }, { 60, 20, 140 }, { 50, 20, 150 }, { 40, 20, 160 }, { 30, 20, 170 },
                { 20, 20, 180 }, { 10, 20, 190 }, { 5, 20, 193 }, { 0, 20, 0 }
            };
            // The age splits the phases, so 90 percent is step 90 at 5 days but 110 at 20 days,
            // while 0 percent is step 0 at either age.
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                Clear(Color.Black);
                // Scale 0.5 turns the 100 px image into 50 px centred on (50,50), which gives the
                // square from 25 to 74.
                chart.DrawMoon(50, 50, cases[i, 0], cases[i, 1], 0.5f);
                int k = Array.IndexOf(steps, cases[i, 2]);
                AssertSquare(Color.FromArgb(k * 10, 255 - k * 10, 128), 25, 25, 74, 74);
            }
        }

        [Fact]
        public void DrawSunIsCentredAtItsNaturalSize()
        {
            chart.DrawSun(50, 50);
            // A 16 px square from 42 to 57 around (50,50) is the sun image drawn unscaled.
            AssertSquare(Color.White, 42, 42, 57, 57);
        }

        [Fact]
        public void DrawCelestialPoleDrawsWhiteArmsOfTheGivenSize()
        {
            // With arm size 10 the lit cross runs 40 to 60 across and 50 to 70 down. Each 3 px
            // band must hold at least 21 lit pixels, and the strips beyond the arm ends must stay
            // dark.
            chart.DrawCelestialPole(50, 60, "", 10);
            var lit = new Func<Color, bool>(c => c.R > 100);
            Assert.True(Pixels.Count(bmp, new Rectangle(40, 59, 21, 3), lit) >= 21);
            Assert.True(Pixels.Count(bmp, new Rectangle(49, 50, 3, 21), lit) >= 21);
            Assert.Equal(0, Pixels.Count(bmp, new Rectangle(30, 58, 8, 5), lit) + Pixels.Count(bmp, new Rectangle(63, 58, 8, 5), lit));
            Assert.Equal(0, Pixels.Count(bmp, new Rectangle(48, 40, 5, 8), lit) + Pixels.Count(bmp, new Rectangle(48, 73, 5, 8), lit));
        }

        [Fact]
        public void DrawStarSizeFollowsTheMagnitudeBandAndTheTypeTintsIt()
        {
            // Magnitude 2 gives a 16 px square from 17 to 32, tinted the K5 colour.
            chart.DrawStar(2, 25, 25, "K5");
            AssertSquare(Color.FromArgb(255, 210, 161), 17, 17, 32, 32);
            // A4 is not in the table, so it takes the first A row, A0.
            chart.DrawStar(5, 75, 25, "A4");
            // Magnitude 5 gives a 10 px square, 70 to 79 around x 75.
            AssertSquare(Color.FromArgb(185, 201, 255), 70, 20, 79, 29);
            chart.DrawStar(0, 25, 75, "X1");
            // Magnitude 0 gives 20 px; the unknown type X1 leaves the image white.
            AssertSquare(Color.White, 15, 65, 34, 84);
            // The tint is for that star alone: the next star of the band keeps the plain image.
            chart.DrawStar(2, 75, 75, "");
            AssertSquare(Color.White, 67, 67, 82, 82);
        }

        [Fact]
        public void DrawUCAC4StarSizeFollowsTheMagnitude()
        {
            chart.DrawUCAC4Star(12, 25, 25);
            // Magnitude 12 is 8 px (21 to 28) and magnitude 18 is 4 px (73 to 76).
            AssertSquare(Color.White, 21, 21, 28, 28);
            chart.DrawUCAC4Star(18, 75, 75);
            AssertSquare(Color.White, 73, 73, 76, 76);
        }

        [Fact]
        public void DoubleAndVariableStarsFollowTheirMagnitudeBands()
        {
            // A double star of magnitude 3 is 16 px and one of magnitude 4 is 10 px.
            chart.DrawDoubleStar(3, 25, 25);
            AssertSquare(Color.White, 17, 17, 32, 32);
            chart.DrawDoubleStar(4, 75, 25);
            AssertSquare(Color.White, 70, 20, 79, 29);

            // Disc diameters 20, 12 and 6 by band, each with a ring 2 px out.
            int[,] cases = { { 4, 10 }, { 5, 6 }, { 8, 3 } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                Clear(Color.Black);
                chart.DrawVariableStar(cases[i, 0], 50, 50);
                // For magnitude 4 and radius 10, x 59 is disc, 61 is gap and 62 is ring. After
                // that, x 64 to 67 must be dark from y 40 to 59.
                int r = cases[i, 1];
                Assert.True(bmp.GetPixel(50 + r - 1, 50).R > 200, $"mag {cases[i, 0]}: disc");
                Assert.True(bmp.GetPixel(50 + r + 1, 50).R < 100, $"mag {cases[i, 0]}: gap");
                Assert.True(bmp.GetPixel(50 + r + 2, 50).R > 100, $"mag {cases[i, 0]}: ring");
                Assert.Equal(0, Pixels.Count(bmp, new Rectangle(50 + r + 4, 40, 4, 20), c => c.R > 100));
            }
        }

        [Fact]
        public void DrawDSOPicksTheSymbolByCatalogueAndTypeCode()
        {
            var red = Color.Red;
            var green = Color.Green;
            var yellow = Color.Yellow;
            var aqua = Color.Aquamarine;
            var white = Color.White;
            var black = Color.Black;
            // Catalogue, type code, then the colours expected just up and left of the centre, 3 px
            // below it, and 12 px up and left, where only a square reaches. A globular cluster has
            // a black cross through its centre, and a star from the NGC list is 4 px.
            var cases = new (DrawConstObject.DSOCatalogue, string, Color, Color, Color)[]
            {
                (DrawConstObject.DSOCatalogue.Messier, "GAL", red, red, black),
                (DrawConstObject.DSOCatalogue.Messier, "gal", aqua, aqua, aqua),
                (DrawConstObject.DSOCatalogue.Caldwell, "BN", green, green, green),
                (DrawConstObject.DSOCatalogue.ObservingList, "GC ", yellow, black, black),
                (DrawConstObject.DSOCatalogue.HyperLedaPGC, "OC", yellow, yellow, black),
                (DrawConstObject.DSOCatalogue.NGCFinest, "SN", green, green, black),
                (DrawConstObject.DSOCatalogue.Herschell, "GX", red, red, black),
                (DrawConstObject.DSOCatalogue.NGC2021, "gal", red, red, black),
                (DrawConstObject.DSOCatalogue.IC2021, "ngc", green, green, green),
                (DrawConstObject.DSOCatalogue.IC2021, "ukn", aqua, aqua, aqua),
                (DrawConstObject.DSOCatalogue.NGC2021, "Star", white, black, black),
                (DrawConstObject.DSOCatalogue.Planets, "", Color.MediumPurple, Color.MediumPurple, black),
                (DrawConstObject.DSOCatalogue.Stars, "BS", white, white, black),
                (DrawConstObject.DSOCatalogue.Stars, "XX", black, black, black),
            };
            foreach (var (catalogue, code, centre, near, corner) in cases)
            {
                Clear(Color.Black);
                // Label off, magnitude 5 and no size, so only the symbol is drawn.
                chart.DrawDSO(catalogue, code, false, 50, 50, 5f);
                // Pairs for (49,49) just up-left of the centre, (50,53) below it and (38,38) far
                // up-left.
                int[] probes = { 49, 49, 50, 53, 38, 38 };
                var expected = new[] { centre, near, corner };
                for (int i = 0; i < 3; i++)
                {
                    var actual = bmp.GetPixel(probes[2 * i], probes[2 * i + 1]);
                    // ARGB values are compared because Color equality also weighs whether a colour
                    // is named, and GetPixel returns unnamed colours.
                    Assert.True(expected[i].ToArgb() == actual.ToArgb(), $"{catalogue} {code}: probe {i} is {actual}");
                }
            }
        }

        [Fact]
        public void DrawDSOScalesEachCometFromTheSameImage()
        {
            // A redraw at another zoom changes the comet size; back at 16 px it must look the same.
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Comet, "", false, 25, 50);
            var sizes = new DrawConstObject.DSOSizes { comet = 3 };
            chart.SetGraphicsObject(bmp, sizes);
            // At size 3 this comet sits at (50,90), below both windows compared afterwards.
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Comet, "", false, 50, 90);
            sizes.comet = 16;
            chart.SetGraphicsObject(bmp, sizes);
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Comet, "", false, 75, 50);
            // The 20 px window around (25,50) must match the one around (75,50) pixel for pixel.
            for (int x = 15; x < 35; x++)
                for (int y = 40; y < 60; y++)
                    Assert.Equal(bmp.GetPixel(x, y), bmp.GetPixel(x + 50, y));
        }

        [Fact]
        public void DrawDSOLabelsOnlyAKnownSizeOrMagnitude()
        {
            // The area is x 15 to 74 and y 23 to 36, above the symbol; yellow is tested loosely
            // because the text is antialiased.
            var label = new Rectangle(15, 23, 60, 14);
            Func<Color, bool> yellow = c => c.R > 150 && c.G > 150 && c.B < 100;
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Messier, "GAL", true, 50, 50);
            Assert.Equal(0, Pixels.Count(bmp, label, yellow));
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Messier, "GAL", false, 50, 50, 7.5f, 12);
            Assert.Equal(0, Pixels.Count(bmp, label, yellow));
            // The earlier calls left no yellow, so any yellow found here comes from this size-only
            // label.
            chart.DrawDSO(DrawConstObject.DSOCatalogue.Messier, "GAL", true, 50, 50, pSize: 12);
            Assert.True(Pixels.Count(bmp, label, yellow) > 10);
        }

        [Fact]
        public void BlackOnWhiteFlipsTheMoonAndDefaultColoursRestoreIt()
        {
            // Grey keeps the background apart from both the black and the white moon centre.
            Clear(Color.Gray);
            chart.SetBlackOnWhiteColours();
            chart.DrawMoon(50, 50, 50, 5f, 0.5f);
            Pixels.AssertColour(Color.Black, bmp, 50, 50);

            chart.SetDefaultColours();
            chart.DrawMoon(50, 50, 50, 5f, 0.5f);
            Pixels.AssertColour(Color.White, bmp, 50, 50);
        }
    }
}
