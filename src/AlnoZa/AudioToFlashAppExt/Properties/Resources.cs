using System.CodeDom.Compiler;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace AlnoZa.AudioToFlashAppExt.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("AlnoZa.AudioToFlashAppExt.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap _101_Blue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2118), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _102_Green
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2140), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _103_Grey_Dark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2164), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _104_Grey_Light
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2196), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _105_Orange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2230), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _106_Red
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2256), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _107_White
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2276), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _201_Blue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2300), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _202_Green
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2322), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _203_Grey_Dark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2346), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _204_Grey_Light
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2378), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _205_Orange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2412), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _206_Red
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2438), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _301_Blue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2458), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _302_Green
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2480), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _303_Grey_Dark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2504), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _304_Grey_Light
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2536), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _305_Orange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2570), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _306_Red
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2596), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _401_Blue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2616), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _402_Green
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2638), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _403_Grey_Dark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2662), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _404_Grey_Light
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2694), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _405_Orange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2728), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _406_Red
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2754), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _501_Blue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2774), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _502_Green
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2796), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _503_Grey_Dark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2820), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _504_Grey_Light
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2852), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _505_Orange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2886), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _506_Red
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2912), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _601_Blue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2932), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _602_Green
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2954), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _603_Grey_Dark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(2978), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _604_Grey_Light
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3010), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _605_Orange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3044), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap _606_Red
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3070), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Help_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3090), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Help_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3106), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Help_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3122), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Help_4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3138), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Help_5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3154), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Help_6
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3170), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static Bitmap Question
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object o = LookupObject(GetResourceManager(), StringTable.Strings.Get(3186), resourceCulture);
                return (Bitmap)o;
            }
        }

        internal static string AudioPlaylistHelp8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("AudioPlaylistHelp8", resourceCulture);
            }
        }

        internal static string KaraokePlayerHelp10
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("KaraokePlayerHelp10", resourceCulture);
            }
        }

        internal static string RadioStationHelp8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("RadioStationHelp8", resourceCulture);
            }
        }

        internal static string SpecialOrNewYearHelp9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("SpecialOrNewYearHelp9", resourceCulture);
            }
        }

        internal static string HelpForm_text_7
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("HelpForm_text_7", resourceCulture);
            }
        }

        internal static string HelpForm_text_8
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("HelpForm_text_8", resourceCulture);
            }
        }

        internal static string HelpForm_text_9
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("HelpForm_text_9", resourceCulture);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceManager()
        {
            return ResourceManager;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LookupObject(object o, object r, object s)
        {
            return ((ResourceManager)o).GetObject((string)r, (CultureInfo)s);
        }
    }
}
