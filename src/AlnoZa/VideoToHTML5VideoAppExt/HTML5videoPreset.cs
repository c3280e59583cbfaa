/*
 * A named, growable list of ThemeParam entries, each pairing an element with a color, which
 * HTML5videoPlayerTheme.SetPreset applies to those elements.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    public class HTML5videoPreset
    {
        public String m_strName;
        /// <summary>
        /// Starts as an empty array so ThemeParams is not null for SetPreset to loop over;
        /// AddThemeParams replaces it with a new array one longer each time.
        /// </summary>
        private ThemeParam[] m_ThemeParams = new ThemeParam[0];
        public HTML5videoPreset()
        {
            m_strName = "";
        }
        public ThemeParam[] ThemeParams
        {
            get { return m_ThemeParams; }
        }
        public void AddThemeParams(ThemeParam param)
        {
            ArrayList list = new ArrayList();
            if (m_ThemeParams != null)
            {
                list = new ArrayList(m_ThemeParams);
            }
            list.Add(param);
            m_ThemeParams = (ThemeParam[])list.ToArray(typeof(ThemeParam));
        }
        public String Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
    }
}
