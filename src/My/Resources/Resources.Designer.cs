using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
namespace AWBGraphics.My.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    [global::Microsoft.VisualBasic.HideModuleName]
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new("AWBGraphics.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap Comet
        {
            get
            {
                object obj = ResourceManager.GetObject("Comet", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap diffuseNeb
        {
            get
            {
                object obj = ResourceManager.GetObject("diffuseNeb", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap emision_neb
        {
            get
            {
                object obj = ResourceManager.GetObject("emision_neb", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap galaxy
        {
            get
            {
                object obj = ResourceManager.GetObject("galaxy", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap globularCluster
        {
            get
            {
                object obj = ResourceManager.GetObject("globularCluster", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap lx200Star
        {
            get
            {
                object obj = ResourceManager.GetObject("lx200Star", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap meteorShower
        {
            get
            {
                object obj = ResourceManager.GetObject("meteorShower", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_0
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_0", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_10
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_10", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_100
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_100", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_110
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_110", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_120
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_120", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_130
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_130", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_140
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_140", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_150
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_150", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_160
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_160", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_170
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_170", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_180
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_180", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_190
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_190", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_193
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_193", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_20
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_20", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_30
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_30", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_40
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_40", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_50
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_50", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_60
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_60", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_7
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_7", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_70
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_70", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_80
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_80", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap moon_90
        {
            get
            {
                object obj = ResourceManager.GetObject("moon_90", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ngcObject
        {
            get
            {
                object obj = ResourceManager.GetObject("ngcObject", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap openCluster
        {
            get
            {
                object obj = ResourceManager.GetObject("openCluster", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap planet
        {
            get
            {
                object obj = ResourceManager.GetObject("planet", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap planetaryNeb
        {
            get
            {
                object obj = ResourceManager.GetObject("planetaryNeb", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Quasar
        {
            get
            {
                object obj = ResourceManager.GetObject("Quasar", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap starMag0
        {
            get
            {
                object obj = ResourceManager.GetObject("starMag0", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag1
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag2
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag2", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag3
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag3", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag4
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag4", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag5
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag5", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag6
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag6", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag7
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag7", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap StarMag8
        {
            get
            {
                object obj = ResourceManager.GetObject("StarMag8", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap doubleStarLT3
        {
            get
            {
                object obj = ResourceManager.GetObject("doubleStarLT3", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap doubleStarGT3
        {
            get
            {
                object obj = ResourceManager.GetObject("doubleStarGT3", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap starMagMn1
        {
            get
            {
                object obj = ResourceManager.GetObject("starMagMn1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap starMagMn2
        {
            get
            {
                object obj = ResourceManager.GetObject("starMagMn2", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap Sun
        {
            get
            {
                object obj = ResourceManager.GetObject("Sun", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag0
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag0", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag1
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag10
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag10", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag11
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag11", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag12
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag12", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag13
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag13", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag14
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag14", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag15
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag15", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag16
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag16", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag2
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag2", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag3
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag3", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag4
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag4", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag5
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag5", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag6
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag6", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag7
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag7", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag8
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag8", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4StarMag9
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4StarMag9", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4starMagMn1
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4starMagMn1", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }

        internal static global::System.Drawing.Bitmap ucac4starMagMn2
        {
            get
            {
                object obj = ResourceManager.GetObject("ucac4starMagMn2", resourceCulture);
                return (global::System.Drawing.Bitmap)obj;
            }
        }
    }
}
