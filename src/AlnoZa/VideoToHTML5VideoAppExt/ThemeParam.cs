/*
 * Pairs a player element with the background color a preset assigns to it, and formats that color
 * for script output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace AlnoZa.VideoToHTML5VideoAppExt
{
    public class ThemeParam
    {
        public ThemeParam()
        {
            Element = null;
            BackgroundColor = Color.Transparent;
        }
        public ThemeParam(HTML5videoPlayerElement pParam, Color pValue)
        {
            Element = null;
            BackgroundColor = Color.Transparent;
            Element = pParam;
            BackgroundColor = pValue;
        }
        public HTML5videoPlayerElement Element;
        public Color BackgroundColor;
        /// <summary>
        /// Builds six uppercase hex digits from red, green and blue with no leading '#', and alpha
        /// is ignored; R=255, G=128, B=0 gives "FF8000".
        /// </summary>
        public String jsBackgroundColor
        {
            get
            {
                String color = BackgroundColor.R.ToString("X2") + BackgroundColor.G.ToString("X2") + BackgroundColor.B.ToString("X2");
                return color;
            }
        }
    }
}
