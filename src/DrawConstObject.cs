/*
 * Draws the objects of a sky chart that are not taken from the star database onto a bitmap the
 * caller supplies: moon phases, the sun, celestial poles, tinted and catalogue stars, double and
 * variable stars, deep-sky shapes, comets and meteor radiants. SetGraphicsObject must run first.
 * It binds the class's own Graphics and the helper DrawGraphics instance to the same bitmap,
 * copies the pixel sizes used for each shape, and makes the black backgrounds of the resource
 * bitmaps transparent. DrawDSO is the main entry point: it maps a catalogue and a type code to a
 * shape kind, then hands off to DrawDeepSkyObject or one of the star methods, and every one of
 * these paints centred on the given point. SetBlackOnWhiteColours and SetDefaultColours swap the
 * star and moon bitmaps between two colour schemes, and Dispose releases the bitmaps and both
 * Graphics objects.
 */
using AWBLibrary;
using AWBGraphics.My.Resources;
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;

namespace AWBGraphics
{
  /// <summary>
  /// The class owns every bitmap it draws with and the Graphics it creates in SetGraphicsObject, so
  /// callers should Dispose it once charts are no longer drawn to release those GDI+ resources.
  /// </summary>
  public class DrawConstObject : IDisposable
  {
    /// <summary>
    /// Helper that draws lines, ellipses, rectangles and text. SetGraphicsObject points it at the
    /// same bitmap as mGraphics, so its shapes and the images drawn through mGraphics end up on one
    /// image.
    /// </summary>
    private DrawGraphics draw = new DrawGraphics();
    /// <summary>
    /// Null until SetGraphicsObject runs, so every draw method that uses it needs that call first.
    /// Each later call replaces it and disposes the old one.
    /// </summary>
    private Graphics mGraphics;
    // Class that holds all the constellation chart object objects. Also holds deep space objects such as solar system planets

    // Construction and draw instructions are the same as those in DrawConstellation, except objects not in the star database are drawn

    public Graphics GraphicsObject
    {
      // Lets callers draw extra items on the same bitmap with the same Graphics; it returns null
      // before SetGraphicsObject has run.
      get
      {
        return mGraphics;
      }
    }

    /// <summary>
    /// Sentinel for "no magnitude known". DrawDeepSkyObject compares against it to leave the
    /// magnitude out of the label, and DrawDSO uses it as the default for pMag.
    /// </summary>
    public const int NOMAG = -99;
    /// <summary>
    /// Sentinel for "no size known". As with NOMAG, DrawDeepSkyObject leaves the size out of the
    /// label when pSize equals it.
    /// </summary>
    public const int NOSIZE = -99;
    /// <summary>
    /// Catalogue selector for DrawDSO: each value decides which type-code strings are recognised
    /// and which shape each one maps to. The members are numbered explicitly, so the integer behind
    /// each name stays fixed if members are reordered.
    /// </summary>
    public enum DSOCatalogue : int
    {
      /// <summary>
      /// Messier, Caldwell and ObservingList share one code table in DrawDSO (DN, BN, GAL, GC, OC,
      /// PN, SN), and any unknown code falls back to the ngcObject square.
      /// </summary>
      Messier = 0,
      Caldwell = 1,
      /// <summary>
      /// NGC2021 and IC2021 share one table, and they are the only catalogues whose codes are
      /// upper-cased before matching.
      /// </summary>
      NGC2021 = 2,
      IC2021 = 3,
      NGCFinest = 4,
      HyperLedaPGC = 5,
      /// <summary>
      /// Herschell has its own five-letter codes, and its fallback is the galaxy ellipse.
      /// </summary>
      Herschell = 6,
      /// <summary>
      /// Planets, Quasar, Comet and MeteorShowerRadiant ignore the type code in DrawDSO, and each
      /// maps straight to a single shape.
      /// </summary>
      Planets = 7,
      ObservingList = 8,
      Quasar = 9,
      Comet = 10,
      MeteorShowerRadiant = 11,
      /// <summary>
      /// Drawn only through DrawUCAC4Star, with the magnitude rounded to an int. The type code and
      /// the label options are ignored.
      /// </summary>
      UCAC4stars = 12,
      /// <summary>
      /// Drawn by type code: BS, DS, VS, G2V and GUIDE. Any other code draws nothing.
      /// </summary>
      Stars = 13
    }

    // Structure to store the size calculated sizes of the different objects
    public struct DSOSizes
    {
      /// <summary>
      /// Pixel sizes for each shape, copied in by SetGraphicsObject. Most are used as the full
      /// diameter or side length, and DrawDeepSkyObject halves them to centre the shape on the
      /// object's point. A default struct leaves every size at zero.
      /// </summary>
      public int galaxy;
      public int globClutser;
      public int openCluster;
      public int planetNeb;
      public int diffuseNeb;
      public int emissionNeb;
      public int planet;
      public int quasar;
      public int comet;
      public int lx200Star;
      public int ngcObject;
      /// <summary>
      /// meteorShower and g2Star act as a radius rather than a diameter: DrawPointedStar fits the
      /// star into a box twice this size.
      /// </summary>
      public int meteorShower;
      /// <summary>
      /// Variable-star disk diameters, chosen by magnitude in DrawVariableStar. The ring drawn
      /// around the disk is 4 pixels larger than the chosen value.
      /// </summary>
      public int varStarBrighterMag5;
      public int varStarDimmerMag5;
      public int varStarDimmerMag8;
      public int dblStarBrighterMag3;
      public int dblStarDimmerMag3;
      public int g2Star;
    }

    /// <summary>
    /// Working copy of the sizes, filled field by field in SetGraphicsObject and all zero until
    /// then.
    /// </summary>
    private DSOSizes mDSOObjectSize;

    /// <summary>
    /// Drawn at its native size by DrawSun, centred on the given point.
    /// </summary>
    Bitmap sunImg = new Bitmap(Resources.Sun);

    #region Star Bitmap Definitions, for default colours

    // defualt colours
    Bitmap starBmpMagMn1 = new Bitmap(Resources.starMagMn1);
    /// <summary>
    /// Default star images, one per rounded magnitude, from which DrawStar picks. The colour-scheme
    /// methods dispose and reload these ten, which is why they are not readonly: a readonly field
    /// could not be reassigned outside a constructor.
    /// </summary>
    Bitmap starBmpMag0 = new Bitmap(Resources.starMag0);
    Bitmap starBmpMag1 = new Bitmap(Resources.StarMag1);
    Bitmap starBmpMag2 = new Bitmap(Resources.StarMag2);
    Bitmap starBmpMag3 = new Bitmap(Resources.StarMag3);
    Bitmap starBmpMag4 = new Bitmap(Resources.StarMag4);
    Bitmap starBmpMag5 = new Bitmap(Resources.StarMag5);
    Bitmap starBmpMag6 = new Bitmap(Resources.StarMag6);
    Bitmap starBmpMag7 = new Bitmap(Resources.StarMag7);
    Bitmap starBmpMag8 = new Bitmap(Resources.StarMag8);

    /// <summary>
    /// Double-star images chosen in DrawDoubleStar: LT3 for magnitude 3 and brighter, GT3 for
    /// dimmer stars.
    /// </summary>
    Bitmap doubleStarLT3 = new Bitmap(Resources.doubleStarLT3);
    Bitmap doubleStarGT3 = new Bitmap(Resources.doubleStarGT3);

    /// <summary>
    /// Images for DrawUCAC4Star, one per whole magnitude from -1 to 16. They are never reassigned,
    /// so they keep the same look in both colour schemes.
    /// </summary>
    readonly Bitmap ucac4StarBmpMagMn1 = new Bitmap(Resources.ucac4starMagMn1);
    readonly Bitmap ucac4StarBmpMag0 = new Bitmap(Resources.ucac4StarMag0);
    readonly Bitmap ucac4StarBmpMag1 = new Bitmap(Resources.ucac4StarMag1);
    readonly Bitmap ucac4StarBmpMag2 = new Bitmap(Resources.ucac4StarMag2);
    readonly Bitmap ucac4StarBmpMag3 = new Bitmap(Resources.ucac4StarMag3);
    readonly Bitmap ucac4StarBmpMag4 = new Bitmap(Resources.ucac4StarMag4);
    readonly Bitmap ucac4StarBmpMag5 = new Bitmap(Resources.ucac4StarMag5);
    readonly Bitmap ucac4StarBmpMag6 = new Bitmap(Resources.ucac4StarMag6);
    readonly Bitmap ucac4StarBmpMag7 = new Bitmap(Resources.ucac4StarMag7);
    readonly Bitmap ucac4StarBmpMag8 = new Bitmap(Resources.ucac4StarMag8);
    readonly Bitmap ucac4StarBmpMag9 = new Bitmap(Resources.ucac4StarMag9);
    readonly Bitmap ucac4StarBmpMag10 = new Bitmap(Resources.ucac4StarMag10);
    readonly Bitmap ucac4StarBmpMag11 = new Bitmap(Resources.ucac4StarMag11);
    readonly Bitmap ucac4StarBmpMag12 = new Bitmap(Resources.ucac4StarMag12);
    readonly Bitmap ucac4StarBmpMag13 = new Bitmap(Resources.ucac4StarMag13);
    readonly Bitmap ucac4StarBmpMag14 = new Bitmap(Resources.ucac4StarMag14);
    readonly Bitmap ucac4StarBmpMag15 = new Bitmap(Resources.ucac4StarMag15);
    readonly Bitmap ucac4StarBmpMag16 = new Bitmap(Resources.ucac4StarMag16);

    /// <summary>
    /// Master comet image. DrawDeepSkyObject scales a throwaway copy from it for each comet, so
    /// this bitmap itself is never altered.
    /// </summary>
    Bitmap cometBmp = new Bitmap(Resources.Comet);

    /// <summary>
    /// Moon images keyed by the table value DrawMoon computes: 0 to 100 for the waxing half and 110
    /// to 193 for the waning half (200 minus the waxing value). The colour-scheme methods dispose
    /// and replace moon0 to moon100, so references to them taken earlier point at disposed bitmaps
    /// after a switch.
    /// </summary>
    public Bitmap moon0 = new Bitmap(Resources.moon_0);
    public Bitmap moon7 = new Bitmap(Resources.moon_7);
    public Bitmap moon10 = new Bitmap(Resources.moon_10);
    public Bitmap moon20 = new Bitmap(Resources.moon_20);
    public Bitmap moon30 = new Bitmap(Resources.moon_30);
    public Bitmap moon40 = new Bitmap(Resources.moon_40);
    public Bitmap moon50 = new Bitmap(Resources.moon_50);
    public Bitmap moon60 = new Bitmap(Resources.moon_60);
    public Bitmap moon70 = new Bitmap(Resources.moon_70);
    public Bitmap moon80 = new Bitmap(Resources.moon_80);
    public Bitmap moon90 = new Bitmap(Resources.moon_90);
    public Bitmap moon100 = new Bitmap(Resources.moon_100);
    public Bitmap moon110 = new Bitmap(Resources.moon_110);
    public Bitmap moon120 = new Bitmap(Resources.moon_120);
    public Bitmap moon130 = new Bitmap(Resources.moon_130);
    public Bitmap moon140 = new Bitmap(Resources.moon_140);
    public Bitmap moon150 = new Bitmap(Resources.moon_150);
    public Bitmap moon160 = new Bitmap(Resources.moon_160);
    public Bitmap moon170 = new Bitmap(Resources.moon_170);
    public Bitmap moon180 = new Bitmap(Resources.moon_180);
    public Bitmap moon190 = new Bitmap(Resources.moon_190);
    public Bitmap moon193 = new Bitmap(Resources.moon_193);

    #endregion //Star Bitmap Definitions, for default colours

    /// <summary>
    /// Turns pure black into transparent pixels on the resource bitmaps, so that only the object
    /// itself lands on the chart background. It is called from every SetGraphicsObject, so the
    /// bitmaps stay opaque until the first call.
    /// </summary>
    private void MakeBitmapsTransparent()
    {

      sunImg.MakeTransparent(Color.Black); // makes the sun backround transparent


      starBmpMagMn1.MakeTransparent(Color.Black);    // makes the bmp image tranparent, so the backround of checkimg is not drawn on top of the chart
      starBmpMag0.MakeTransparent(Color.Black);
      starBmpMag1.MakeTransparent(Color.Black);
      starBmpMag2.MakeTransparent(Color.Black);
      starBmpMag3.MakeTransparent(Color.Black);
      starBmpMag4.MakeTransparent(Color.Black);
      starBmpMag5.MakeTransparent(Color.Black);
      starBmpMag6.MakeTransparent(Color.Black);
      starBmpMag7.MakeTransparent(Color.Black);
      starBmpMag8.MakeTransparent(Color.Black);

      ucac4StarBmpMagMn1.MakeTransparent(Color.Black);    // makes the bmp image tranparent, so the backround of checkimg is not drawn on top of the chart
      ucac4StarBmpMag0.MakeTransparent(Color.Black);
      ucac4StarBmpMag1.MakeTransparent(Color.Black);
      ucac4StarBmpMag2.MakeTransparent(Color.Black);
      ucac4StarBmpMag3.MakeTransparent(Color.Black);
      ucac4StarBmpMag4.MakeTransparent(Color.Black);
      ucac4StarBmpMag5.MakeTransparent(Color.Black);
      ucac4StarBmpMag6.MakeTransparent(Color.Black);
      ucac4StarBmpMag7.MakeTransparent(Color.Black);
      ucac4StarBmpMag8.MakeTransparent(Color.Black);
      ucac4StarBmpMag9.MakeTransparent(Color.Black);
      ucac4StarBmpMag10.MakeTransparent(Color.Black);
      ucac4StarBmpMag11.MakeTransparent(Color.Black);
      ucac4StarBmpMag12.MakeTransparent(Color.Black);
      ucac4StarBmpMag13.MakeTransparent(Color.Black);
      ucac4StarBmpMag14.MakeTransparent(Color.Black);
      ucac4StarBmpMag15.MakeTransparent(Color.Black);
      ucac4StarBmpMag16.MakeTransparent(Color.Black);

      // Double-star images get the same black-to-transparent treatment as the star sets, so their
      // square backgrounds do not cover neighbouring objects.
      doubleStarLT3.MakeTransparent(Color.Black);
      doubleStarGT3.MakeTransparent(Color.Black);

      cometBmp.MakeTransparent(Color.Black);    // makes the bmp image tranparent, so the backround of checkimg is not drawn on top of the chart

      moon0.MakeTransparent(Color.Black);    // makes the bmp image tranparent, so the backround of backround is not drawn on top of the chart
      moon7.MakeTransparent(Color.Black);
      moon10.MakeTransparent(Color.Black);
      moon20.MakeTransparent(Color.Black);
      moon30.MakeTransparent(Color.Black);
      moon40.MakeTransparent(Color.Black);
      moon50.MakeTransparent(Color.Black);
      moon60.MakeTransparent(Color.Black);
      moon70.MakeTransparent(Color.Black);
      moon80.MakeTransparent(Color.Black);
      moon90.MakeTransparent(Color.Black);
      moon100.MakeTransparent(Color.Black);
      moon110.MakeTransparent(Color.Black);
      moon120.MakeTransparent(Color.Black);
      moon130.MakeTransparent(Color.Black);
      moon140.MakeTransparent(Color.Black);
      moon150.MakeTransparent(Color.Black);
      moon160.MakeTransparent(Color.Black);
      moon170.MakeTransparent(Color.Black);
      moon180.MakeTransparent(Color.Black);
      moon190.MakeTransparent(Color.Black);
      moon193.MakeTransparent(Color.Black);

    }

    /// <summary>
    /// Binds drawing to bmp and loads the shape sizes. Call it before any draw method, and again
    /// whenever the target bitmap changes. The bitmap stays owned by the caller; only the Graphics
    /// made from it is owned here.
    /// </summary>
    public void SetGraphicsObject(Bitmap bmp, DSOSizes pDSOSizes)
    {
      // The previous Graphics, if any, is released first, so repeated calls for new bitmaps do not
      // leave GDI+ handles open.
      mGraphics?.Dispose();
      mGraphics = Graphics.FromImage(bmp);

      // Speed-over-quality settings for the chart's Graphics. They affect only this object;
      // ResizeImage scales comets with its own high-quality Graphics.
      mGraphics.CompositingQuality = CompositingQuality.HighSpeed;
      mGraphics.InterpolationMode = InterpolationMode.Low;
      mGraphics.SmoothingMode = SmoothingMode.HighSpeed;
      mGraphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
      // The helper gets the same bitmap, so its shapes and text interleave correctly with the
      // DrawImage calls made through mGraphics.
      draw.SetGraphicsObject(bmp);

      // Fields are copied one at a time, so a field added to DSOSizes must also be added here or
      // it stays zero.
      mDSOObjectSize.galaxy = pDSOSizes.galaxy;
      mDSOObjectSize.globClutser = pDSOSizes.globClutser;
      mDSOObjectSize.openCluster = pDSOSizes.openCluster;
      mDSOObjectSize.planetNeb = pDSOSizes.planetNeb;
      mDSOObjectSize.diffuseNeb = pDSOSizes.diffuseNeb;
      mDSOObjectSize.emissionNeb = pDSOSizes.emissionNeb;
      mDSOObjectSize.planet = pDSOSizes.planet;
      mDSOObjectSize.quasar = pDSOSizes.quasar;
      mDSOObjectSize.comet = pDSOSizes.comet;
      mDSOObjectSize.lx200Star = pDSOSizes.lx200Star;
      mDSOObjectSize.ngcObject = pDSOSizes.ngcObject;
      mDSOObjectSize.meteorShower = pDSOSizes.meteorShower;
      mDSOObjectSize.varStarBrighterMag5 = pDSOSizes.varStarBrighterMag5;
      mDSOObjectSize.varStarDimmerMag5 = pDSOSizes.varStarDimmerMag5;
      mDSOObjectSize.varStarDimmerMag8 = pDSOSizes.varStarDimmerMag8;
      mDSOObjectSize.dblStarBrighterMag3 = pDSOSizes.dblStarBrighterMag3;
      mDSOObjectSize.dblStarDimmerMag3 = pDSOSizes.dblStarDimmerMag3;
      mDSOObjectSize.g2Star = pDSOSizes.g2Star;

      // now make the bitmaps transparent
      MakeBitmapsTransparent();
    }

    // Draws the moon and sun


    public void DrawMoon(int pX, int pY, int pMoonPhase, float pMoonAgeDays, float pSizeReduction)
    {
      // Picks one of 22 prebuilt moon images from the illuminated percentage and the age, scales
      // it by pSizeReduction, and draws it centred on (pX, pY). pMoonPhase decides how full the
      // disk is; pMoonAgeDays only decides whether the waxing or waning set is used.
      int moonWdth;             // used to scale the figure
      int moonHgt;
      int moonHalfHgt;            // half moon size
      int moonHalfWdth;
      short moonAgeInImageTable = 0;

      // images are 100 by 100
      moonWdth = (int)(Math.Round(moon100.Width * pSizeReduction));
      moonHgt = (int)(Math.Round(moon100.Height * pSizeReduction));
      // The half sizes centre the image: with pSizeReduction 0.5, a 100-pixel image becomes 50 and
      // is drawn from pX-25. Math.Round uses banker's rounding, so an odd size such as 25 halves
      // to 12, not 13.
      moonHalfWdth = (int)(Math.Round((double)moonWdth / 2));
      moonHalfHgt = (int)(Math.Round((double)moonHgt / 2));

      // Age as a percentage of a 29.53-day cycle. For example, 20 days gives about 67.7, which is
      // past 50 and so selects the waning set.
      double moonAgeAsPercentage = (float)((pMoonAgeDays / 29.53) * 100);         // 29.53 is lunar cycle

      // Buckets the illuminated percentage into the nearest prebuilt image: 0 below 1, 7 below
      // 7.5, then steps of 10 centred on each image, and 100 from 95 up. For example, pMoonPhase
      // 30 falls in the 25-to-34 bucket and picks 30.
      if (pMoonPhase < 1) // 1% = new moon 
        moonAgeInImageTable = 0;
      else if (pMoonPhase < 7.5)
        moonAgeInImageTable = 7;
      else if (pMoonPhase < 15) // 10% illuminated
        moonAgeInImageTable = 10;
      else if (pMoonPhase < 25)
        moonAgeInImageTable = 20;
      else if (pMoonPhase < 35)
        moonAgeInImageTable = 30;
      else if (pMoonPhase < 45)
        moonAgeInImageTable = 40;
      else if (pMoonPhase < 55) // 50% illuminated
        moonAgeInImageTable = 50;
      else if (pMoonPhase < 65)
        moonAgeInImageTable = 60;
      else if (pMoonPhase < 75)
        moonAgeInImageTable = 70;
      else if (pMoonPhase < 85)
        moonAgeInImageTable = 80;
      else if (pMoonPhase < 95) // 90% illuminated
        moonAgeInImageTable = 90;
      else // full
        moonAgeInImageTable = 100;

      if (moonAgeAsPercentage > 50)    // past half the lunar cycle, use the waning images
      {
        // Mirrors into the waning numbering: 30 becomes 170, 7 becomes 193, and 100 stays 100. A
        // new moon (0) would give 200, which has no image, so it is folded back to 0.
        moonAgeInImageTable = (short)(200 - moonAgeInImageTable);
        if (moonAgeInImageTable == 200)
          moonAgeInImageTable = 0;
      }

      // Every value the steps above can produce has a case, so one image is always drawn. A value
      // with no case would draw nothing.
      switch (moonAgeInImageTable)
      {
        case 0:  // 0% illuminated
          mGraphics.DrawImage(moon0, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 7:  // 7% illuminated
          mGraphics.DrawImage(moon7, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 10:  // 10% illuminated
          mGraphics.DrawImage(moon10, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 20:  // 20% illuminated
          mGraphics.DrawImage(moon20, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 30:  // 30% illuminated
          mGraphics.DrawImage(moon30, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 40:  // 40% illuminated
          mGraphics.DrawImage(moon40, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 50:  // 50% illuminated
          mGraphics.DrawImage(moon50, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 60:  // 60% illuminated
          mGraphics.DrawImage(moon60, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 70:  // 70% illuminated
          mGraphics.DrawImage(moon70, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 80:  // 80% illuminated
          mGraphics.DrawImage(moon80, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 90:  // 90% illuminated
          mGraphics.DrawImage(moon90, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 100:  // 100% illuminated
          mGraphics.DrawImage(moon100, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 110:
          mGraphics.DrawImage(moon110, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 120:
          mGraphics.DrawImage(moon120, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 130:
          mGraphics.DrawImage(moon130, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 140:
          mGraphics.DrawImage(moon140, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 150:
          mGraphics.DrawImage(moon150, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 160:
          mGraphics.DrawImage(moon160, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 170:
          mGraphics.DrawImage(moon170, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 180:
          mGraphics.DrawImage(moon180, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 190:
          mGraphics.DrawImage(moon190, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
        case 193:
          mGraphics.DrawImage(moon193, pX - moonHalfWdth, pY - moonHalfHgt, moonWdth, moonHgt);
          break;
      }
    }

    // Creating a method, DrawSun, to draw the sun's twilight images, which is drawn when the sun is not visible to make plotting more realistic
    public void DrawSun(int pX, int pY)
    {
      // Half of the sun image's size, used as the offset that centres the native-size image. For
      // example, a 32 x 32 image is drawn from (pX-16, pY-16).
      int sunWidth;
      int sunHeight;

      sunWidth = (int)(Math.Round(sunImg.Width / 2.0));
      sunHeight = (int)(Math.Round(sunImg.Height / 2.0));

      mGraphics.DrawImage(sunImg, pX - sunWidth, pY - sunHeight);
    }

    /// <summary>
    /// Draws a white cross whose arms run pSize pixels each way from the pole, with pLabel printed
    /// above and to the left. With the default of 15, the horizontal arm runs from pX-15 to pX+15.
    /// </summary>
    public void DrawCelestialPole(int pX, int pY, string pLabel, int pSize = 15)
    {
      draw.AwbDrawLine(pX - pSize, pY, pX + pSize, pY, Color.White, 1);
      draw.AwbDrawLine(pX, pY - pSize, pX, pY + pSize, Color.White, 1);
      draw.AwbPrintText(pLabel, pX - 35, pY - 20, Color.White);
    }

    /// <summary>
    /// Draws a default star image chosen by magnitude, centred on (pX, pY), and optionally
    /// recoloured for a spectral type. Because pMag is an int, the fractional bounds below act on
    /// whole numbers only: -1 to 7 each get their own index, -2 and brighter share index -2, and 8
    /// and dimmer share index 8.
    /// </summary>
    public void DrawStar(int pMag, int pX, int pY, string pSpectralType = "")
    {
      int starWidth, starHeight, indexVal;
      Color RBGColours;

      RBGColours = new Color();

      if (pMag <= -1.5)
        indexVal = -2;
      else if (pMag > -1.5 & pMag <= -0.5)
        indexVal = -1;
      else if (pMag > -0.5 & pMag <= 0.5)
        indexVal = 0;
      else if (pMag >= 0.5 & pMag <= 1.5)
        indexVal = 1;
      else if (pMag >= 1.5 & pMag <= 2.5)
        indexVal = 2;
      else if (pMag >= 2.5 & pMag <= 3.5)
        indexVal = 3;
      else if (pMag >= 3.5 & pMag <= 4.5)
        indexVal = 4;
      else if (pMag >= 4.5 & pMag <= 5.5)
        indexVal = 5;
      else if (pMag >= 5.5 & pMag <= 6.5)
        indexVal = 6;
      else if (pMag >= 6.5 & pMag <= 7.5)
        indexVal = 7;
      else
        indexVal = 8;


      // Each case sets the bitmap and the half-size offset that centres it. Indexes -2 and -1 both
      // use the brightest image, and index 8 uses starBmpMag8.
      Bitmap starBmp = null;
      switch (indexVal)
      {
        case -2: // mag -1.5 and less but more than -0.5
          starWidth = (int)(Math.Round(starBmpMag0.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag0.Height / 2.0));
          starBmp = starBmpMagMn1;
          break;
        case -1: // mag -1.5 and less but more than -0.5
          starWidth = (int)(Math.Round(starBmpMag0.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag0.Height / 2.0));
          starBmp = starBmpMagMn1;
          break;
        case 0: // mag -0.5 and less but more than 0.5
          starWidth = (int)(Math.Round(starBmpMag0.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag0.Height / 2.0));
          starBmp = starBmpMag0;
          break;
        case 1: // mag 0.5 and less but more than 1.5
          starWidth = (int)(Math.Round(starBmpMag1.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag1.Height / 2.0));
          starBmp = starBmpMag1;
          break;
        case 2: // mag 1.5 and less but more than 2.5       
          starWidth = (int)(Math.Round(starBmpMag2.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag2.Height / 2.0));
          starBmp = starBmpMag2;
          break;
        case 3: // mag 2.5 and less but more than 3.5   
          starWidth = (int)(Math.Round(starBmpMag3.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag3.Height / 2.0));
          starBmp = starBmpMag3;
          break;
        case 4: // mag 3.5 and less but more than 4.5
          starWidth = (int)(Math.Round(starBmpMag4.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag4.Height / 2.0));
          starBmp = starBmpMag4;
          break;
        case 5: // // mag 4.5 and less but more than 5.5
          starWidth = (int)(Math.Round(starBmpMag5.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag5.Height / 2.0));
          starBmp = starBmpMag5;
          break;
        case 6: // mag 5.5 and less but more than 6.5
          starWidth = (int)(Math.Round(starBmpMag6.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag6.Height / 2.0));
          starBmp = starBmpMag6;
          break;
        case 7: // mag 6.5 and less but more than 7.5
          starWidth = (int)(Math.Round(starBmpMag6.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag6.Height / 2.0));
          starBmp = starBmpMag7;
          break;
        case 8: // mag 7.5 and less but more than 8.5
          starWidth = (int)(Math.Round(starBmpMag6.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag6.Height / 2.0));
          starBmp = starBmpMag8;
          break;
        case 9:
          starWidth = (int)(Math.Round(starBmpMag6.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag6.Height / 2.0));
          starBmp = starBmpMag8;
          break;
        case 10:
          starWidth = (int)(Math.Round(starBmpMag0.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag0.Height / 2.0));
          starBmp = starBmpMag8;
          break;
        default:
          starWidth = (int)(Math.Round(starBmpMag6.Width / 2.0));
          starHeight = (int)(Math.Round(starBmpMag6.Height / 2.0));
          starBmp = starBmpMag8;
          break;
      }

      // With no spectral type, the shared bitmap is drawn as it is. With one, the class letter and
      // the first subtype digit pick a colour.
      if (pSpectralType.Length > 0)
      {
        string stype;
        string subtype;

        // A one-character type such as "K" passes an empty subtype, which makes
        // GetRGBforSpectralType fall back to the first row for that letter. Longer strings use
        // only their second character, so "G2V" looks up G and 2.
        if (pSpectralType.Length > 1)
        {
          stype = pSpectralType.Substring(0, 1);   // e.g get the star A from A1
          subtype = pSpectralType.Substring(1, 1);  // e.g, get the 1 from A1
        }
        else
        {
          stype = pSpectralType.Substring(0, 1);   // e.g get the star A from A1

          subtype = "";
        }

        GetRGBforSpectralType(stype, subtype, ref RBGColours);
        // Tinting is done on a copy of the chosen bitmap, so the spectral colour replaces the
        // bright pixels for this star only and the magnitude's image stays as it was.
        starBmp = new Bitmap(starBmp);
        ChangStarImageToSpectralColour(ref starBmp, RBGColours);
      }

      // move widths and heights i antilaced to the image, this makes the stars center of origin i nthe center of the star
      // and rotates around teh centre, not the top left corner

      mGraphics.DrawImage(starBmp, pX - starWidth, pY - starHeight);
      // Only the tinted copy is disposed. In the untinted case, starBmp is a shared field that
      // later stars still need.
      if (pSpectralType.Length > 0)
        starBmp.Dispose();
    }
    /// <summary>
    /// Draws a catalogue star from the 18 ucac4 images, centred on (pX, pY), with no spectral tint.
    /// As in DrawStar, pMag is an int: whole magnitudes -1 to 15 map to their own image, -2 and
    /// brighter use the -1 image, and 16 and dimmer all use the 16 image.
    /// </summary>
    public void DrawUCAC4Star(int pMag, int pX, int pY)
    {
      int ucac4StarWidth, ucac4StarHeight, indexVal;

      if (pMag <= -1.5)
        indexVal = -2;
      else if (pMag > -1.5 & pMag <= -0.5)
        indexVal = -1;
      else if (pMag > -0.5 & pMag <= 0.5)
        indexVal = 0;
      else if (pMag >= 0.5 & pMag <= 1.5)
        indexVal = 1;
      else if (pMag >= 1.5 & pMag <= 2.5)
        indexVal = 2;
      else if (pMag >= 2.5 & pMag <= 3.5)
        indexVal = 3;
      else if (pMag >= 3.5 & pMag <= 4.5)
        indexVal = 4;
      else if (pMag >= 4.5 & pMag <= 5.5)
        indexVal = 5;
      else if (pMag >= 5.5 & pMag <= 6.5)
        indexVal = 6;
      else if (pMag >= 6.5 & pMag <= 7.5)
        indexVal = 7;
      else if (pMag >= 7.5 & pMag <= 8.5)
        indexVal = 8;
      else if (pMag >= 8.5 & pMag <= 9.5)
        indexVal = 9;
      else if (pMag >= 9.5 & pMag <= 10.5)
        indexVal = 10;
      else if (pMag >= 10.5 & pMag <= 11.5)
        indexVal = 11;
      else if (pMag >= 11.5 & pMag <= 12.5)
        indexVal = 12;
      else if (pMag >= 12.5 & pMag <= 13.5)
        indexVal = 13;
      else if (pMag >= 13.5 & pMag <= 14.5)
        indexVal = 14;
      else if (pMag >= 14.5 & pMag <= 15.5)
        indexVal = 15;
      else if (pMag >= 15.5 & pMag <= 16.5)
        indexVal = 16;
      else
        indexVal = 16;

      Bitmap bmp = null;

      // The chosen field bitmap is drawn directly and never copied, so nothing here needs
      // disposing.
      switch (indexVal)
      {
        case -2: // mag -1.5 and less but more than -0.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMagMn1.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMagMn1.Height / 2.0));
          bmp = ucac4StarBmpMagMn1;
          break;
        case -1: // mag -1.5 and less but more than -0.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMagMn1.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMagMn1.Height / 2.0));
          bmp = ucac4StarBmpMagMn1;
          break;
        case 0: // mag -0.5 and less but more than 0.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag0.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag0.Height / 2.0));
          bmp = ucac4StarBmpMag0;
          break;
        case 1: // mag 0.5 and less but more than 1.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag1.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag1.Height / 2.0));
          bmp = ucac4StarBmpMag1;
          break;
        case 2: // mag 1.5 and less but more than 2.5       
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag2.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag2.Height / 2.0));
          bmp = ucac4StarBmpMag2;
          break;
        case 3: // mag 2.5 and less but more than 3.5   
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag3.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag3.Height / 2.0));
          bmp = ucac4StarBmpMag3;
          break;
        case 4: // mag 3.5 and less but more than 4.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag4.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag4.Height / 2.0));
          bmp = ucac4StarBmpMag4;
          break;
        case 5: // // mag 4.5 and less but more than 5.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag5.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag5.Height / 2.0));
          bmp = ucac4StarBmpMag5;
          break;
        case 6: // mag 5.5 and less but more than 6.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag6.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag6.Height / 2.0));
          bmp = ucac4StarBmpMag6;
          break;
        case 7: // mag 6.5 and less but more than 7.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag7.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag7.Height / 2.0));
          bmp = ucac4StarBmpMag7;
          break;
        case 8: // mag 7.5 and less but more than 8.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag8.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag8.Height / 2.0));
          bmp = ucac4StarBmpMag8;
          break;
        case 9: // mag 8.5 and less but more than 9.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag9.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag9.Height / 2.0));
          bmp = ucac4StarBmpMag9;
          break;
        case 10: // mag 9.5 and less but more than 10.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag10.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag10.Height / 2.0));
          bmp = ucac4StarBmpMag10;
          break;
        case 11: // mag 10.5 and less but more than 11.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag11.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag11.Height / 2.0));
          bmp = ucac4StarBmpMag11;
          break;
        case 12: // mag 11.5 and less but more than 12.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag12.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag12.Height / 2.0));
          bmp = ucac4StarBmpMag12;
          break;
        case 13: // mag 12.5 and less but more than 13.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag13.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag13.Height / 2.0));
          bmp = ucac4StarBmpMag13;
          break;
        case 14: // mag 13.5 and less but more than 14.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag14.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag14.Height / 2.0));
          bmp = ucac4StarBmpMag14;
          break;
        case 15: // mag 14.5 and less but more than 15.5
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag15.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag15.Height / 2.0));
          bmp = ucac4StarBmpMag15;
          break;
        case 16: // mag 15.5 and dimmer
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag16.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag16.Height / 2.0));
          bmp = ucac4StarBmpMag16;
          break;
        default:
          ucac4StarWidth = (int)(Math.Round(ucac4StarBmpMag16.Width / 2.0));
          ucac4StarHeight = (int)(Math.Round(ucac4StarBmpMag16.Height / 2.0));
          bmp = ucac4StarBmpMag16;
          break;
      }

      // move widths and heights i antilaced to the image, this makes the stars center of origin i nthe center of the star
      // and rotates around teh centre, not the top left corner
      mGraphics.DrawImage(bmp, pX - ucac4StarWidth, pY - ucac4StarHeight);
    }
    /// <summary>
    /// Picks one of two fixed double-star images by magnitude; magnitude 3 itself counts as bright
    /// and uses doubleStarLT3. Both images are drawn at native size, centred on the point.
    /// </summary>
    public void DrawDoubleStar(int pMag, int pX, int pY)
    {
      int dblStarWidth, dblStarHeight;

      if (pMag <= 3)
      {
        dblStarWidth = (int)(Math.Round(doubleStarLT3.Width / 2.0));
        dblStarHeight = (int)(Math.Round(doubleStarLT3.Height / 2.0));

        // move widths and heights i antilaced to the image, this makes the stars center of origin i nthe center of the star
        // and rotates around teh centre, not the top left corner
        mGraphics.DrawImage(doubleStarLT3, pX - dblStarWidth, pY - dblStarHeight);
      }
      else
      {
        dblStarWidth = (int)(Math.Round(doubleStarGT3.Width / 2.0));
        dblStarHeight = (int)(Math.Round(doubleStarGT3.Height / 2.0));

        // move widths and heights i antilaced to the image, this makes the stars center of origin i nthe center of the star
        // and rotates around teh centre, not the top left corner
        mGraphics.DrawImage(doubleStarGT3, pX - dblStarWidth, pY - dblStarHeight);
      }
    }

    /// <summary>
    /// Draws a filled white disk with a white ring 4 pixels wider around it, sized by magnitude
    /// from DSOSizes. For example, pMag 6 with varStarDimmerMag5 of 8 fills an 8 x 8 disk from
    /// (pX-4, pY-4) and draws a 12 x 12 ring from (pX-6, pY-6), leaving a 2-pixel gap.
    /// </summary>
    public void DrawVariableStar(int pMag, int pX, int pY)
    {
      // white celcle, with cirlce around the outside

      int varStarSize;
      int varStarWidth, varStarHeight;

      // Tested from dimmest down, so the first matching threshold wins: 8 and over, then 5 to 7,
      // then anything brighter than 5.
      if (pMag >= 8)
        varStarSize = mDSOObjectSize.varStarDimmerMag8;
      else if (pMag >= 5)
        varStarSize = mDSOObjectSize.varStarDimmerMag5;
      else
        varStarSize = mDSOObjectSize.varStarBrighterMag5;

      varStarWidth = (int)(Math.Round(varStarSize / 2.0));
      varStarHeight = (int)(Math.Round(varStarSize / 2.0));

      draw.AwbFillElipse(pX - varStarWidth, pY - varStarHeight, varStarSize, varStarSize, Color.White);

      // Growing the size by 4 and recomputing the half size keeps the ring concentric with the
      // disk.
      varStarSize = varStarSize + 4;
      varStarWidth = (int)(Math.Round(varStarSize / 2.0));
      varStarHeight = (int)(Math.Round(varStarSize / 2.0));

      draw.AwbDrawElipse(pX - varStarWidth, pY - varStarHeight, varStarSize, varStarSize, Color.White);
    }

    /// <summary>
    /// Main entry point: picks a shape from the catalogue and the type code, then draws it centred
    /// on (px, py). pShowSize, pMag and pSize feed the optional label in DrawDeepSkyObject. The
    /// star paths print no label and round pMag with Math.Round, which uses banker's rounding, so
    /// 2.5 becomes 2.
    /// </summary>
    public void DrawDSO(DSOCatalogue pDSOCatalogue, string pChartObjectType, bool pShowSize, int px, int py, float pMag = NOMAG, int pSize = NOSIZE, string pSpectralType = "")
    {

      switch (pDSOCatalogue)
      {
        case DSOCatalogue.Planets:
          DrawDeepSkyObject(DeepSkyDrawType.planet, pShowSize, pMag, pSize, px, py);
          break;
        case DSOCatalogue.Quasar:
          DrawDeepSkyObject(DeepSkyDrawType.quasar, pShowSize, pMag, pSize, px, py);
          break;
        case DSOCatalogue.Comet:
          DrawDeepSkyObject(DeepSkyDrawType.comet, pShowSize, pMag, pSize, px, py);
          break;
        case DSOCatalogue.MeteorShowerRadiant:
          DrawDeepSkyObject(DeepSkyDrawType.meteorShower, pShowSize, pMag, pSize, px, py);
          break;
        case DSOCatalogue.HyperLedaPGC:
          // Codes are matched after Trim but are case-sensitive, and an unrecognised code falls
          // back to the aquamarine ngcObject square. BN and DN both draw the diffuse-nebula
          // square, and SN draws the planetary-nebula shape.
          switch (pChartObjectType.Trim())
          {
            case "GAL":
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
            case "BN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "DN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "GC":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "OC":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "PN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "SN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
              break;
          }
          break;
        // Same code table as HyperLedaPGC, including the ngcObject fallback for unknown codes.
        case DSOCatalogue.Messier:
          switch (pChartObjectType.Trim())
          {

            case "DN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "BN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "GAL":
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
            case "GC":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "OC":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "PN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "SN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
              break;
          }
          break;
        case DSOCatalogue.Caldwell:
          switch (pChartObjectType.Trim())
          {
            case "DN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "BN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "GAL":
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
            case "GC":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "OC":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "PN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "SN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
              break;
          }
          break;
        case DSOCatalogue.ObservingList:
          switch (pChartObjectType.Trim())
          {
            case "DN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "BN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "GAL":
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
            case "GC":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "OC":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "PN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "SN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
              break;
          }
          break;
        // Herschell's fallback is the galaxy ellipse rather than the ngcObject square, and CL+NB
        // is drawn as an open cluster.
        case DSOCatalogue.Herschell:
          switch (pChartObjectType.Trim())
          {
            case "BRTNB":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "CL+NB":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "OPNCL":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "GLOCL":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "PLNNB":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
          }
          break;
        // Codes are upper-cased with the invariant culture before matching, so "gal" and "GAL"
        // both draw a galaxy. The code "NGC" draws the diffuse-nebula square.
        case DSOCatalogue.NGC2021:
        case DSOCatalogue.IC2021:
          switch (pChartObjectType.ToUpper(CultureInfo.InvariantCulture).Trim())
          {
            case "GAL":
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
            case "DN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "PN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "OC":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "GC":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "NGC":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              switch (pChartObjectType.ToUpper(CultureInfo.InvariantCulture).Trim())
              {
                case "NGC":
                  DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
                  break;
              }

              // Within the fallback, "STAR" draws a fixed magnitude-8 untinted star; IC, UKN and
              // any other code draw the ngcObject square.
              switch (pChartObjectType.ToUpper(CultureInfo.InvariantCulture).Trim())
              {
                case "IC":
                  DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
                  break;
                case "STAR":
                  DrawStar(8, px, py, "");
                  break;
                case "UKN":
                  DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
                  break;
                default:
                  DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
                  break;
              }
              break;
          }
          break;
        // NGCFinest uses the same codes and fallback as the Messier table.
        case DSOCatalogue.NGCFinest:
          switch (pChartObjectType.Trim())
          {
            case "GAL":
              DrawDeepSkyObject(DeepSkyDrawType.galaxy, pShowSize, pMag, pSize, px, py);
              break;
            case "GC":
              DrawDeepSkyObject(DeepSkyDrawType.globClutser, pShowSize, pMag, pSize, px, py);
              break;
            case "OC":
              DrawDeepSkyObject(DeepSkyDrawType.openCluster, pShowSize, pMag, pSize, px, py);
              break;
            case "PN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "SN":
              DrawDeepSkyObject(DeepSkyDrawType.planetNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "DN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            case "BN":
              DrawDeepSkyObject(DeepSkyDrawType.diffuseNeb, pShowSize, pMag, pSize, px, py);
              break;
            default:
              DrawDeepSkyObject(DeepSkyDrawType.ngcObject, pShowSize, pMag, pSize, px, py);
              break;
          }
          break;
        // The float magnitude is rounded to the nearest int, with banker's rounding, before the
        // image is chosen.
        case DSOCatalogue.UCAC4stars:
          DrawUCAC4Star(System.Convert.ToInt32(Math.Round(pMag)), px, py);
          break;
        case DSOCatalogue.Stars:
          // Star codes are case-sensitive after Trim, and a code not listed here draws nothing.
          switch (pChartObjectType.Trim())
          {
            // Only BS passes the spectral type on, so only these stars are tinted.
            case "BS":
              DrawStar(System.Convert.ToInt32(Math.Round(pMag)), px, py, pSpectralType);
              break;
            case "DS":
              DrawDoubleStar(System.Convert.ToInt32(Math.Round(pMag)), px, py);
              break;
            case "VS":
              DrawVariableStar(System.Convert.ToInt32(Math.Round(pMag)), px, py);
              break;

            // The pointed G2 marker is drawn first, so the untinted star image lands on top of it.
            case "G2V":
              DrawDeepSkyObject(DeepSkyDrawType.G2Star, pShowSize, pMag, pSize, px, py);
              DrawStar(System.Convert.ToInt32(Math.Round(pMag)), px, py);
              break;
            case "GUIDE":
              DrawStar(System.Convert.ToInt32(Math.Round(pMag)), px, py);
              break;
          }
          break;


      }
    }

    /// <summary>
    /// Shape kinds understood by DrawDeepSkyObject. Unlike DSOCatalogue they carry no catalogue
    /// meaning, so several catalogue codes can share one shape.
    /// </summary>
    private enum DeepSkyDrawType : int
    {
      openCluster = 0,
      globClutser,
      planetNeb,
      diffuseNeb,
      emissionNeb,
      galaxy,
      planet,
      ngcObject,
      comet,
      meteorShower,
      quasar,
      G2Star
    }

    /// <summary>
    /// Draws one shape sized from its DSOSizes entry and centred on (pX, pY), then optionally
    /// prints a yellow size and magnitude label. Shapes with an outline are filled first and
    /// outlined second, so the white outline stays visible.
    /// </summary>
    private void DrawDeepSkyObject(DeepSkyDrawType pType, bool pDrawSize, float pMag, int pSize, int pX, int pY)
    {
      int pOSWidth, pOSHeight;
      int ptempX, ptempY, ptempLen;

      switch (pType)
      {
        // pOSHeight is a quarter of the size, matching the half-size height of the ellipse.
        case DeepSkyDrawType.galaxy: // galaxy
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.galaxy / 2));
          pOSHeight = (int)(Math.Round((double)mDSOObjectSize.galaxy / 2 / 2));

          // Galaxy as a red ellipse size wide and size/2 tall (AwbFillElipse takes the height
          // first). Example: size 16 draws a 16 x 8 box from (pX-8, pY-4).
          draw.AwbFillElipse(pX - pOSWidth, pY - pOSHeight, (int)(Math.Round((double)mDSOObjectSize.galaxy / 2)), mDSOObjectSize.galaxy, Color.Red);
          draw.AwbDrawElipse(pX - pOSWidth, pY - pOSHeight, (int)(Math.Round((double)mDSOObjectSize.galaxy / 2)), mDSOObjectSize.galaxy, Color.White);

          break;
        // A yellow disk with a black cross through its centre and a white ring. The cross is drawn
        // after the fill so the fill does not cover it. For example, size 12 puts the disk at
        // (pX-6, pY-6) with cross arms from pX-6 to pX+6.
        case DeepSkyDrawType.globClutser: // Globular Cluster
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.globClutser / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.globClutser / 2);

          draw.AwbFillElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.globClutser, mDSOObjectSize.globClutser, Color.Yellow);
          draw.AwbDrawLine(pX - pOSWidth, pY, pX + pOSWidth, pY, Color.Black, 1);
          draw.AwbDrawLine(pX, pY - pOSHeight, pX, pY + pOSHeight, Color.Black, 1);
          draw.AwbDrawElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.globClutser, mDSOObjectSize.globClutser, Color.White);
          break;

        case DeepSkyDrawType.openCluster: // Open Cluster
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.openCluster / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.openCluster / 2);

          draw.AwbFillElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.openCluster, mDSOObjectSize.openCluster, Color.Yellow);
          draw.AwbDrawElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.openCluster, mDSOObjectSize.openCluster, Color.White);
          break;

        case DeepSkyDrawType.planetNeb: // planetary nebula
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.planetNeb / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.planetNeb / 2);
          // The cross is drawn before the disk, so the disk hides its middle and only 4-pixel
          // ticks stay visible outside it. For example, size 10 gives a half size of 5 and arms
          // from pX-9 to pX+9, so the ticks run from 5 to 9 pixels out.
          ptempLen = pOSWidth + 4;

          draw.AwbDrawLine(pX - ptempLen, pY, pX + ptempLen, pY, Color.White, 1); // looks better if its drawn accross a bigger gap
          draw.AwbDrawLine(pX, pY - ptempLen, pX, pY + ptempLen, Color.White, 1);

          // A green disk with a white ring, drawn over the middle of the cross.
          draw.AwbFillElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.planetNeb, mDSOObjectSize.planetNeb, Color.Green);
          draw.AwbDrawElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.planetNeb, mDSOObjectSize.planetNeb, Color.White);
          break;

        // A square rather than a circle: green fill with a 1-pixel white border. The
        // emission-nebula case below draws the same shape from its own size.
        case DeepSkyDrawType.diffuseNeb: // diffuse Nebula
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.diffuseNeb / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.diffuseNeb / 2);

          draw.AwbFillRectangle(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.diffuseNeb, mDSOObjectSize.diffuseNeb, Color.Green);
          draw.AwbEmptyRectangle(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.diffuseNeb, mDSOObjectSize.diffuseNeb, Color.White, 1);
          break;

        case DeepSkyDrawType.emissionNeb: // Emission Nebula
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.emissionNeb / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.emissionNeb / 2);

          draw.AwbFillRectangle(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.emissionNeb, mDSOObjectSize.emissionNeb, Color.Green);
          draw.AwbEmptyRectangle(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.emissionNeb, mDSOObjectSize.emissionNeb, Color.White, 1);
          break;

        // The disk is 4 pixels smaller than the ring, leaving a 2-pixel gap. For example, planet
        // size 12 gives an 8 x 8 disk from (pX-4, pY-4) and a 12 x 12 ring from (pX-6, pY-6).
        case DeepSkyDrawType.planet: // Planets
          pOSWidth = (int)(Math.Round((double)(mDSOObjectSize.planet - 4) / 2));
          pOSHeight = (int)Math.Round((double)(mDSOObjectSize.planet - 4) / 2);
          ptempX = (int)(Math.Round((double)mDSOObjectSize.planet / 2));
          ptempY = (int)Math.Round((double)mDSOObjectSize.planet / 2);

          draw.AwbFillElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.planet - 4, mDSOObjectSize.planet - 4, Color.MediumPurple);
          draw.AwbDrawElipse(pX - ptempX, pY - ptempY, mDSOObjectSize.planet, mDSOObjectSize.planet, Color.White);
          break;

        // A white disk 6 pixels smaller than the nominal size, with a diagonal stroke from lower
        // left to upper right that reaches 2 pixels past the disk. For example, size 14 gives an 8
        // x 8 disk from (pX-4, pY-4) and a line from (pX-6, pY+6) to (pX+6, pY-6).
        case DeepSkyDrawType.quasar: // Quasars
          pOSWidth = (int)(Math.Round((double)(mDSOObjectSize.quasar - 6) / 2));
          pOSHeight = (int)Math.Round((double)(mDSOObjectSize.quasar - 6) / 2);
          ptempLen = pOSWidth + 2;

          draw.AwbFillElipse(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.quasar - 6, mDSOObjectSize.quasar - 6, Color.White);
          draw.AwbDrawLine(pX - ptempLen, pY + ptempLen, pX + ptempLen, pY - ptempLen, Color.White, 1);
          break;

        // mDSOObjectSize.comet must be at least 1, because ResizeImage creates a Bitmap of that
        // size and Bitmap rejects a zero width or height.
        case DeepSkyDrawType.comet:
          // Each comet is scaled from cometBmp into a copy, which is disposed once drawn, so
          // every comet starts from the same image.
          Bitmap cometImg = ResizeImage(cometBmp, mDSOObjectSize.comet, mDSOObjectSize.comet);
          // The offsets come from the requested comet size, which is also the size of the scaled
          // image, so the comet is centred.
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.comet / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.comet / 2);
          mGraphics.DrawImage(cometImg, pX - pOSWidth, pY - pOSHeight);
          // Disposed straight after drawing, because a new scaled copy is made for every comet.
          cometImg.Dispose();
          break;
        // Fallback shape for codes that no catalogue table recognises: an aquamarine square with a
        // white border.
        case DeepSkyDrawType.ngcObject: // NGC Object
          pOSWidth = (int)(Math.Round((double)mDSOObjectSize.ngcObject / 2));
          pOSHeight = (int)Math.Round((double)mDSOObjectSize.ngcObject / 2);

          draw.AwbFillRectangle(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.ngcObject, mDSOObjectSize.ngcObject, Color.Aquamarine);
          draw.AwbEmptyRectangle(pX - pOSWidth, pY - pOSHeight, mDSOObjectSize.ngcObject, mDSOObjectSize.ngcObject, Color.White, 1);
          break;

        // DrawPointedStar draws inside a box twice the size, measured from its top-left corner, so
        // subtracting the size once centres the star. For example, size 6 gives a box from (pX-6,
        // pY-6) to (pX+6, pY+6).
        case DeepSkyDrawType.meteorShower: // meteor shower
          ptempX = pX - mDSOObjectSize.meteorShower;
          ptempY = pY - mDSOObjectSize.meteorShower;

          DrawPointedStar(mDSOObjectSize.meteorShower, ptempX, ptempY, Color.Yellow);
          break;
        // Same centring as the meteor radiant, drawn in white from the g2Star size.
        case DeepSkyDrawType.G2Star: // G2 star
          ptempX = pX - mDSOObjectSize.g2Star;
          ptempY = pY - mDSOObjectSize.g2Star;

          DrawPointedStar(mDSOObjectSize.g2Star, ptempX, ptempY, Color.White);
          break;
        // Reached only for a value outside the enum's named members. It shows a message box and
        // then still goes on to the label step.
        default:
          AwbMsg.MsgOK("Invalid type sent to AWBGraphics drawDeepSky", "");
          break;
      }

      // draw the size if selected
      if (pDrawSize)
      {
        // The label is drawn only when at least one of magnitude or size is known, and the three
        // branches below cover each combination. For example, size 12 with magnitude 8.4 gives
        // "sz:12' m:8.4". The "##.0" format drops a leading zero, so 0.5 prints as ".5".
        if (pMag != NOMAG | pSize != NOSIZE)
        {
          string sizeDesc = null;
          if (pMag != NOMAG & pSize != NOSIZE)
          {
            sizeDesc = "sz:" + pSize + @"' m:" + pMag.ToString("##.0");
          }
          if (pMag != NOMAG & pSize == NOSIZE)
          {
            sizeDesc = "m:" + pMag.ToString("##.0");
          }
          if (pMag == NOMAG & pSize != NOSIZE)
          {
            sizeDesc = "sz:" + pSize + @"'";
          }
          // The label sits up and to the left of the object, and its pixel offset does not scale
          // with the shape size.
          draw.AwbPrintText(sizeDesc, pX - 35, pY - 27, Color.Yellow);
        }
      }
    }
    /// <summary>
    /// Scales bmSource to fit inside a new TargetWidth x TargetHeight bitmap, keeping its aspect
    /// ratio and centring it. The margins it does not draw on stay transparent. The caller owns the
    /// returned bitmap and must dispose it.
    /// </summary>
    private Bitmap ResizeImage(Bitmap bmSource, int TargetWidth, int TargetHeight)
    {
      // Format32bppArgb gives the result an alpha channel, so the margins and the source's
      // transparent pixels stay see-through when the result is drawn on the chart.
      Bitmap newImage = new Bitmap(TargetWidth, TargetHeight, PixelFormat.Format32bppArgb);

      // Both ratios are width over height. When they are equal, no adjustment is made and the
      // source fills the whole target.
      float imageRatio = (float)bmSource.Width / bmSource.Height;
      float targetRatio = (float)newImage.Width / newImage.Height;
      int offsetX = 0;
      int offsetY = 0;
      int targetImgWidth = newImage.Width;
      int targetImgHeight = newImage.Height;
      if (targetRatio != imageRatio)
      {
        // The target is relatively wider than the source: keep the full height, narrow the width
        // and centre it horizontally. For example, a 20 x 40 source (ratio 0.5) into 16 x 16 gives
        // width floor(0.5 x 16) = 8 and offsetX 4.
        if (targetRatio > imageRatio)
        {
          targetImgWidth = Convert.ToInt32(Math.Floor(imageRatio * targetImgHeight));
          offsetX = Convert.ToInt32(Math.Floor((double)(newImage.Width - targetImgWidth) / 2));
        }
        else
        {
          // The target is relatively taller: keep the full width, reduce the height and centre it
          // vertically. For example, a 40 x 20 source (ratio 2) into 16 x 16 gives height
          // floor(0.5 x 16) = 8 and offsetY 4.
          targetImgHeight = Convert.ToInt32(Math.Floor(1 / imageRatio * targetImgWidth));
          offsetY = Convert.ToInt32(Math.Floor((double)(newImage.Height - targetImgHeight) / 2));
        }
      }
      // The high-quality settings apply only to this temporary Graphics, which the using block
      // disposes. The chart's own Graphics keeps its high-speed modes.
      using (Graphics newGraphics = Graphics.FromImage(newImage))
      {
        newGraphics.CompositingQuality = CompositingQuality.HighQuality;
        newGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        newGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        newGraphics.SmoothingMode = SmoothingMode.AntiAlias;
        newGraphics.CompositingMode = CompositingMode.SourceOver;

        // Drawn with the computed offset and size, so the source fills only the centred area and
        // leaves the margins untouched.
        newGraphics.DrawImage(bmSource, offsetX, offsetY, targetImgWidth, targetImgHeight);
      }
      return newImage;
    }
    /// <summary>
    /// Fills a five-pointed star whose points lie on a circle of radius pSize, inside a box 2 x
    /// pSize wide whose top-left corner is (pX, pY). Stepping 144 degrees between points makes each
    /// edge skip a vertex, so a single polygon traces the star.
    /// </summary>
    private void DrawPointedStar(int pSize, int pX, int pY, Color pColour)
    {
      // use 5 points defining outer points

      Point[] pDestPoints = new Point[5];

      using (SolidBrush starBrush = new SolidBrush(pColour))
      { 
        double angle = -(Math.PI / 2d);    // -90 degrees to start at the top
        // 0.4 x 2π is 144 degrees. Five steps total 720 degrees, so the outline closes after two
        // full turns.
        double angleStep = 0.4d * 2d * Math.PI;

        // calcuate the 5 points of the 5 pointed star
        for (int cnt = 0; cnt <= 4; cnt++)
        {
          // Offsetting by pSize keeps the coordinates non-negative inside the local box. For
          // example, with pSize 10 the first point is (10, 0), the top centre.
          pDestPoints[cnt].X = (int)Math.Round(pSize + pSize * Math.Cos(angle));
          pDestPoints[cnt].Y = (int)Math.Round(pSize + pSize * Math.Sin(angle));
          angle = angle + angleStep;
        }
        // The points are local to the box, so the translation moves them to (pX, pY).
        // ResetTransform afterwards stops that offset carrying into later drawing on mGraphics,
        // and it also clears any transform a caller had set.
        mGraphics.TranslateTransform(pX, pY);
        mGraphics.FillPolygon(starBrush, pDestPoints);
        mGraphics.ResetTransform();
      }
    }

    // if the blacj and white check box is clicked, a black and whiteo chart should be drawn. Thiis
    // is achieved by swapping the colours of the object bitmaps.
    // Swaps the white and black background colours
    public void SetBlackOnWhiteColours()
    {
      // Switches to the black-on-white scheme: the star images and moon0 to moon100 are disposed,
      // reloaded from resources, and have their pure black and pure white pixels swapped. The
      // waning moons and the UCAC4, double-star, comet and sun images are not touched. An
      // exception stops the switch part way and is shown in a modal message box with this method's
      // name.
      try
      {
        // The flag is set before the work starts, so it reads true even if an exception interrupts
        // the swap.
        chartBlackAndWhite = true;

        // The old bitmaps are disposed before the fields are reassigned; without this, their GDI+
        // handles would stay open until finalisation.
        starBmpMagMn1.Dispose();      // diposes all star bitmaps then make a copy, flip colours, and make transparent
        starBmpMag0.Dispose();
        starBmpMag1.Dispose();
        starBmpMag2.Dispose();
        starBmpMag3.Dispose();
        starBmpMag4.Dispose();
        starBmpMag5.Dispose();
        starBmpMag6.Dispose();
        starBmpMag7.Dispose();
        starBmpMag8.Dispose();

        moon0.Dispose();     // diposes all moon bitmaps then make a copy, flip colours, and make transparent
        moon7.Dispose();
        moon10.Dispose();
        moon20.Dispose();
        moon30.Dispose();
        moon40.Dispose();
        moon50.Dispose();
        moon60.Dispose();
        moon70.Dispose();
        moon80.Dispose();
        moon90.Dispose();
        moon100.Dispose();


        // Fresh bitmaps from resources start from the original images, so the flip never compounds
        // on an image that was already flipped.
        starBmpMagMn1 = new Bitmap(Resources.starMagMn1); // makes copy in black and white, doing it like this is 
        starBmpMag0 = new Bitmap(Resources.starMag0);
        starBmpMag1 = new Bitmap(Resources.StarMag1);
        starBmpMag2 = new Bitmap(Resources.StarMag2);
        starBmpMag3 = new Bitmap(Resources.StarMag3);
        starBmpMag4 = new Bitmap(Resources.StarMag4);
        starBmpMag5 = new Bitmap(Resources.StarMag5);
        starBmpMag6 = new Bitmap(Resources.StarMag6);
        starBmpMag7 = new Bitmap(Resources.StarMag7);
        starBmpMag8 = new Bitmap(Resources.StarMag8);

        // Only moon0 to moon100 are reloaded; moon110 to moon193 keep their original colours in
        // both schemes.
        moon0 = new Bitmap(Resources.moon_0);
        moon7 = new Bitmap(Resources.moon_7);
        moon10 = new Bitmap(Resources.moon_10);
        moon20 = new Bitmap(Resources.moon_20);
        moon30 = new Bitmap(Resources.moon_30);
        moon40 = new Bitmap(Resources.moon_40);
        moon50 = new Bitmap(Resources.moon_50);
        moon60 = new Bitmap(Resources.moon_60);
        moon70 = new Bitmap(Resources.moon_70);
        moon80 = new Bitmap(Resources.moon_80);
        moon90 = new Bitmap(Resources.moon_90);
        moon100 = new Bitmap(Resources.moon_100);

        // Transparency is set before flipping. FlipBlackWhitePixels touches only fully opaque pure
        // black or pure white, so pixels already made transparent keep their state.
        starBmpMagMn1.MakeTransparent();    // makes the bmp image tranparent, so the backround of checkimg is not drawn on top of the chart
        starBmpMag0.MakeTransparent();
        starBmpMag1.MakeTransparent();
        starBmpMag2.MakeTransparent();
        starBmpMag3.MakeTransparent();
        starBmpMag4.MakeTransparent();
        starBmpMag5.MakeTransparent();
        starBmpMag6.MakeTransparent();
        starBmpMag7.MakeTransparent();
        starBmpMag8.MakeTransparent();


        // now flip the black and white pixels

        FlipBlackWhitePixels(ref starBmpMagMn1);
        FlipBlackWhitePixels(ref starBmpMag0);
        FlipBlackWhitePixels(ref starBmpMag1);
        FlipBlackWhitePixels(ref starBmpMag2);
        FlipBlackWhitePixels(ref starBmpMag3);
        FlipBlackWhitePixels(ref starBmpMag4);
        FlipBlackWhitePixels(ref starBmpMag5);
        FlipBlackWhitePixels(ref starBmpMag6);
        FlipBlackWhitePixels(ref starBmpMag7);
        FlipBlackWhitePixels(ref starBmpMag8);

        FlipBlackWhitePixels(ref moon0);
        FlipBlackWhitePixels(ref moon7);
        FlipBlackWhitePixels(ref moon10);
        FlipBlackWhitePixels(ref moon20);
        FlipBlackWhitePixels(ref moon30);
        FlipBlackWhitePixels(ref moon40);
        FlipBlackWhitePixels(ref moon50);
        FlipBlackWhitePixels(ref moon60);
        FlipBlackWhitePixels(ref moon70);
        FlipBlackWhitePixels(ref moon80);
        FlipBlackWhitePixels(ref moon90);
        FlipBlackWhitePixels(ref moon100);

      }
      catch (Exception ex)
      {
        // Shows the exception text with the method name, then returns normally, leaving the fields
        // in whatever state the failure left them.
        Interaction.MsgBox(ex.Message + "\r\nIn Sub: " + MethodBase.GetCurrentMethod().Name, MsgBoxStyle.ApplicationModal, null);
      }
    }

    // if the black and white check box is unclicked, black b ackground is used, the default colours are used, i.e.
    // the same bitmaps as orginally configured
    // Reset instructions to the default Black background colours
    public void SetDefaultColours()
    {
      // Restores the default scheme by disposing and reloading the same star and moon images from
      // resources, without flipping. The moons are made transparent on black, as in
      // MakeBitmapsTransparent, and exceptions are reported the same way as in
      // SetBlackOnWhiteColours.
      try
      {
        chartBlackAndWhite = false;

        starBmpMagMn1.Dispose();      // diposes all star bitmaps then make a copy, flip colours, and make transparent
        starBmpMag0.Dispose();
        starBmpMag1.Dispose();
        starBmpMag2.Dispose();
        starBmpMag3.Dispose();
        starBmpMag4.Dispose();
        starBmpMag5.Dispose();
        starBmpMag6.Dispose();
        starBmpMag7.Dispose();
        starBmpMag8.Dispose();

        moon0.Dispose();     // diposes all moon bitmaps then make a copy, flip colours, and make transparent
        moon7.Dispose();
        moon10.Dispose();
        moon20.Dispose();
        moon30.Dispose();
        moon40.Dispose();
        moon50.Dispose();
        moon60.Dispose();
        moon70.Dispose();
        moon80.Dispose();
        moon90.Dispose();
        moon100.Dispose();


        // Reloading, rather than flipping back, restores the exact original pixels, including
        // those that were neither pure black nor pure white.
        starBmpMagMn1 = new Bitmap(Resources.starMagMn1); // makes copy in black and white, doing it like this is 
        starBmpMag0 = new Bitmap(Resources.starMag0);
        starBmpMag1 = new Bitmap(Resources.StarMag1);
        starBmpMag2 = new Bitmap(Resources.StarMag2);
        starBmpMag3 = new Bitmap(Resources.StarMag3);
        starBmpMag4 = new Bitmap(Resources.StarMag4);
        starBmpMag5 = new Bitmap(Resources.StarMag5);
        starBmpMag6 = new Bitmap(Resources.StarMag6);
        starBmpMag7 = new Bitmap(Resources.StarMag7);
        starBmpMag8 = new Bitmap(Resources.StarMag8);

        moon0 = new Bitmap(Resources.moon_0);
        moon7 = new Bitmap(Resources.moon_7);
        moon10 = new Bitmap(Resources.moon_10);
        moon20 = new Bitmap(Resources.moon_20);
        moon30 = new Bitmap(Resources.moon_30);
        moon40 = new Bitmap(Resources.moon_40);
        moon50 = new Bitmap(Resources.moon_50);
        moon60 = new Bitmap(Resources.moon_60);
        moon70 = new Bitmap(Resources.moon_70);
        moon80 = new Bitmap(Resources.moon_80);
        moon90 = new Bitmap(Resources.moon_90);
        moon100 = new Bitmap(Resources.moon_100);

        starBmpMagMn1.MakeTransparent();    // makes the bmp image tranparent, so the backround of checkimg is not drawn on top of the chart
        starBmpMag0.MakeTransparent();
        starBmpMag1.MakeTransparent();
        starBmpMag2.MakeTransparent();
        starBmpMag3.MakeTransparent();
        starBmpMag4.MakeTransparent();
        starBmpMag5.MakeTransparent();
        starBmpMag6.MakeTransparent();
        starBmpMag7.MakeTransparent();
        starBmpMag8.MakeTransparent();

        // As in MakeBitmapsTransparent, black is passed explicitly, so the moons' black surround
        // becomes transparent on the default dark chart.
        moon0.MakeTransparent(Color.Black);    // makes the bmp image tranparent, so the backround of checkimg is not drawn on top of the chart
        moon7.MakeTransparent(Color.Black);
        moon10.MakeTransparent(Color.Black);
        moon20.MakeTransparent(Color.Black);
        moon30.MakeTransparent(Color.Black);
        moon40.MakeTransparent(Color.Black);
        moon50.MakeTransparent(Color.Black);
        moon60.MakeTransparent(Color.Black);
        moon70.MakeTransparent(Color.Black);
        moon80.MakeTransparent(Color.Black);
        moon90.MakeTransparent(Color.Black);
        moon100.MakeTransparent(Color.Black);
      }
      catch (Exception ex)
      {
        // Reported the same way as in SetBlackOnWhiteColours; any bitmaps not yet reloaded keep
        // their previous scheme.
        Interaction.MsgBox(ex.Message + "\r\nIn Sub: " + MethodBase.GetCurrentMethod().Name, MsgBoxStyle.ApplicationModal, null);
      }
    }
    /// <summary>
    /// Swaps exact opaque black for white and exact opaque white for black, pixel by pixel.
    /// Everything else, including greys and partly transparent pixels, is left as it is. The bitmap
    /// is changed in place, and errors are shown in a message box instead of being thrown.
    /// </summary>
    private static void FlipBlackWhitePixels(ref Bitmap pBmp)
    {
      try
      {
        Color pPixel;

        // The nested loops visit every pixel, column by column, so the cost grows with width times
        // height and is paid once per bitmap on each scheme switch.
        for (int intX = 0; intX <= pBmp.Width - 1; intX++)
        {
          for (int intY = 0; intY <= pBmp.Height - 1; intY++)
          {
            pPixel = pBmp.GetPixel(intX, intY);

            // Color equality also compares whether a colour is a named colour. A pixel read back
            // with GetPixel would not equal Color.Black even with the same ARGB, which is why
            // FromArgb is used on this side.
            if (pPixel == Color.FromArgb(255, 0, 0, 0))
            {
              pBmp.SetPixel(intX, intY, Color.White);
            }
            else if (pPixel == Color.FromArgb(255, 255, 255, 255))
            {
              pBmp.SetPixel(intX, intY, Color.Black);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The bitmap keeps whatever pixels were already flipped before the error.
        Interaction.MsgBox(ex.Message + "\r\nIn Sub: " + MethodBase.GetCurrentMethod().Name, MsgBoxStyle.ApplicationModal, null);
      }
    }

    // The star spectral colour data below was obtained from a blackbody colour table

    public string[,] starSpectralColour = {
        {
            "O",
            "5",
            "155",
            "176",
            "255"
        },
    {
            "O",
            "6",
            "162",
            "184",
            "255"
        },
    {
            "O",
            "7",
            "157",
            "177",
            "255"
        },
    {
            "O",
            "7",
            "157",
            "177",
            "255"
        },
    {
            "O",
            "8",
            "157",
            "177",
            "255"
        },
    {
            "O",
            "9",
            "154",
            "178",
            "255"
        },
    {
            "B",
            "0",
            "156",
            "178",
            "255"
        },
    {
            "B",
            "1",
            "160",
            "182",
            "255"
        },
    {
            "B",
            "2",
            "160",
            "180",
            "255"
        },
    {
            "B",
            "3",
            "165",
            "185",
            "255"
        },
    {
            "B",
            "4",
            "164",
            "184",
            "255"
        },
    {
            "B",
            "5",
            "170",
            "191",
            "255"
        },
    {
            "B",
            "6",
            "172",
            "189",
            "255"
        },
    {
            "B",
            "7",
            "173",
            "191",
            "255"
        },
    {
            "B",
            "8",
            "177",
            "195",
            "255"
        },
    {
            "B",
            "9",
            "181",
            "198",
            "255"
        },
    {
            "A",
            "0",
            "185",
            "201",
            "255"
        },
    {
            "A",
            "1",
            "181",
            "199",
            "255"
        },
    {
            "A",
            "2",
            "187",
            "203",
            "255"
        },
    {
            "A",
            "3",
            "191",
            "207",
            "255"
        },
    {
            "A",
            "5",
            "202",
            "215",
            "255"
        },
    {
            "A",
            "6",
            "199",
            "212",
            "255"
        },
    {
            "A",
            "7",
            "200",
            "213",
            "255"
        },
    {
            "A",
            "8",
            "213",
            "222",
            "255"
        },
    {
            "A",
            "9",
            "219",
            "224",
            "255"
        },
    {
            "F",
            "0",
            "224",
            "229",
            "255"
        },
    {
            "F",
            "2",
            "236",
            "239",
            "255"
        },
    {
            "F",
            "4",
            "224",
            "226",
            "255"
        },
    {
            "F",
            "5",
            "248",
            "247",
            "255"
        },
    {
            "F",
            "6",
            "244",
            "241",
            "255"
        },
    {
            "F",
            "7",
            "246",
            "243",
            "255"
        },
    {
            "F",
            "8",
            "255",
            "247",
            "252"
        },
    {
            "F",
            "9",
            "255",
            "247",
            "252"
        },
    {
            "G",
            "0",
            "255",
            "248",
            "252"
        },
    {
            "G",
            "1",
            "255",
            "247",
            "248"
        },
    {
            "G",
            "2",
            "255",
            "245",
            "242"
        },
    {
            "G",
            "4",
            "255",
            "241",
            "229"
        },
    {
            "G",
            "5",
            "255",
            "244",
            "234"
        },
    {
            "G",
            "6",
            "255",
            "244",
            "235"
        },
    {
            "G",
            "7",
            "255",
            "244",
            "235"
        },
    {
            "G",
            "8",
            "255",
            "237",
            "222"
        },
    {
            "G",
            "9",
            "255",
            "239",
            "221"
        },
    {
            "K",
            "0",
            "255",
            "238",
            "221"
        },
    {
            "K",
            "1",
            "255",
            "224",
            "188"
        },
    {
            "K",
            "2",
            "255",
            "227",
            "196"
        },
    {
            "K",
            "3",
            "255",
            "222",
            "195"
        },
    {
            "K",
            "4",
            "255",
            "216",
            "181"
        },
    {
            "K",
            "5",
            "255",
            "210",
            "161"
        },
    {
            "K",
            "7",
            "255",
            "199",
            "142"
        },
    {
            "K",
            "8",
            "255",
            "209",
            "174"
        },
    {
            "M",
            "0",
            "255",
            "195",
            "139"
        },
    {
            "M",
            "1",
            "255",
            "204",
            "142"
        },
    {
            "M",
            "2",
            "255",
            "196",
            "131"
        },
    {
            "M",
            "3",
            "255",
            "206",
            "129"
        },
    {
            "M",
            "4",
            "255",
            "201",
            "127"
        },
    {
            "M",
            "5",
            "255",
            "204",
            "111"
        },
    {
            "M",
            "6",
            "255",
            "195",
            "112"
        },
    {
            "M",
            "8",
            "255",
            "198",
            "109"
        }
    };

    /// <summary>
    /// Looks up an RGB colour in starSpectralColour, whose rows hold the class letter, the subtype
    /// digit, and the red, green and blue values as strings. An exact letter-and-digit match wins;
    /// failing that, the first row for the letter is used; failing both, white. For example, "A"
    /// with "4" finds no A4 row, so the first A row is used.
    /// </summary>
    private void GetRGBforSpectralType(string pType, string pSubType, ref Color pRGB)
    {
      int r = 0;
      int g = 0;
      int b = 0;
      // Tracks whether either pass found a row, so the white fallback applies only when both
      // passes miss.
      bool gotcolour = false;

      // funtion retruns red gren and blue colour for the star spectrl and sub type. The spctrl suibtype theerefore must exist, and be a t its first index of 0
      for (int cnt = 0; cnt <= starSpectralColour.GetUpperBound(0); cnt++)
      {
        // The loop does not stop at a match, so if a letter and digit were listed twice, the later
        // row would win.
        if (starSpectralColour[cnt, 0] == pType & starSpectralColour[cnt, 1] == pSubType)
        {
          r = System.Convert.ToInt32(starSpectralColour[cnt, 2], CultureInfo.InvariantCulture);
          g = System.Convert.ToInt32(starSpectralColour[cnt, 3], CultureInfo.InvariantCulture);
          b = System.Convert.ToInt32(starSpectralColour[cnt, 4], CultureInfo.InvariantCulture);
          gotcolour = true;
        }
      }

      // if not found do again, but this time just compare the first element
      if (!gotcolour)
      {
        // The second pass compares only the letter and stops at the first hit, the first row
        // listed for that letter. For example, "K" with an empty subtype gets the K0 row.
        for (int cnt = 0; cnt <= starSpectralColour.GetUpperBound(0); cnt++)
        {
          if (starSpectralColour[cnt, 0].Substring(0, 1) == pType)
          {
            r = System.Convert.ToInt32(starSpectralColour[cnt, 2], CultureInfo.InvariantCulture);
            g = System.Convert.ToInt32(starSpectralColour[cnt, 3], CultureInfo.InvariantCulture);
            b = System.Convert.ToInt32(starSpectralColour[cnt, 4], CultureInfo.InvariantCulture);
            gotcolour = true;
            break;
          }
        }
      }

      // if still not found, clour as white
      if (!gotcolour)
      {
        // White is also the result for a lower-case letter, since both comparisons are
        // case-sensitive.
        r = 255;
        g = 255;
        b = 255;
      }

      // An opaque colour; ChangStarImageToSpectralColour keeps each pixel's own alpha, so this
      // alpha is not used.
      pRGB = Color.FromArgb(r, g, b);
    }
    /// <summary>
    /// Recolours a star bitmap in place: every pixel with any channel above 200 takes the spectral
    /// colour but keeps its own alpha, so the glow's transparency survives while its hue changes.
    /// For example, (230, 180, 90) at alpha 128 becomes the spectral colour at alpha 128, while
    /// (150, 150, 150) is unchanged. DrawStar passes a copy, so the shared images are never
    /// altered.
    /// </summary>
    private static void ChangStarImageToSpectralColour(ref Bitmap pStarImage, Color pSpectralCour)
    {
      int intX, intY;
      byte r, g, b;
      // A fixed cutoff on the 0-to-255 scale that marks which pixels count as bright enough to
      // tint.
      int threhold = 200;

      for (intX = 0; intX <= pStarImage.Width - 1; intX++)
      {
        for (intY = 0; intY <= pStarImage.Height - 1; intY++)
        {

          r = pStarImage.GetPixel(intX, intY).R;
          g = pStarImage.GetPixel(intX, intY).G;
          b = pStarImage.GetPixel(intX, intY).B;

          // A single bright channel is enough. The non-short-circuit | still evaluates all three
          // tests but gives the same result as ||.
          if (r > threhold | g > threhold | b > threhold)
          {
            pStarImage.SetPixel(intX, intY, Color.FromArgb(pStarImage.GetPixel(intX, intY).A, pSpectralCour));
          }
        }
      }

    }
    /// <summary>
    /// Records which colour scheme was last applied. SetBlackOnWhiteColours sets it and
    /// SetDefaultColours clears it; it is public so callers can read it.
    /// </summary>
    public bool chartBlackAndWhite = false;

    /// <summary>
    /// Releases everything through Dispose(true), then tells the garbage collector to skip
    /// finalisation for this object.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// With disposing true, releases every bitmap field and both Graphics objects; the caller's
    /// target bitmap is not disposed. After this, calls to the draw methods would use disposed
    /// objects.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        starBmpMagMn1.Dispose();
        starBmpMag0.Dispose();
        starBmpMag1.Dispose();
        starBmpMag2.Dispose();
        starBmpMag3.Dispose();
        starBmpMag4.Dispose();
        starBmpMag5.Dispose();
        starBmpMag6.Dispose();
        starBmpMag7.Dispose();
        starBmpMag8.Dispose();
        moon0.Dispose();
        moon7.Dispose();
        moon10.Dispose();
        moon20.Dispose();
        moon30.Dispose();
        moon40.Dispose();
        moon50.Dispose();
        moon60.Dispose();
        moon70.Dispose();
        moon80.Dispose();
        moon90.Dispose();
        moon100.Dispose();
        moon110.Dispose();
        moon120.Dispose();
        moon130.Dispose();
        moon140.Dispose();
        moon150.Dispose();
        moon160.Dispose();
        moon170.Dispose();
        moon180.Dispose();
        moon190.Dispose();
        moon193.Dispose();
        ucac4StarBmpMagMn1.Dispose();
        ucac4StarBmpMag0.Dispose();
        ucac4StarBmpMag1.Dispose();
        ucac4StarBmpMag2.Dispose();
        ucac4StarBmpMag3.Dispose();
        ucac4StarBmpMag4.Dispose();
        ucac4StarBmpMag5.Dispose();
        ucac4StarBmpMag6.Dispose();
        ucac4StarBmpMag7.Dispose();
        ucac4StarBmpMag8.Dispose();
        ucac4StarBmpMag9.Dispose();
        ucac4StarBmpMag10.Dispose();
        ucac4StarBmpMag11.Dispose();
        ucac4StarBmpMag12.Dispose();
        ucac4StarBmpMag13.Dispose();
        ucac4StarBmpMag14.Dispose();
        ucac4StarBmpMag15.Dispose();
        ucac4StarBmpMag16.Dispose();
        doubleStarLT3.Dispose();
        doubleStarGT3.Dispose();
        cometBmp.Dispose();
        sunImg.Dispose();
        // The ?. guard covers the case where SetGraphicsObject never ran and mGraphics is still
        // null; the helper's Graphics is released through its own property.
        mGraphics?.Dispose();
        draw.GraphicsObject?.Dispose();
      }
    }
  }
}
