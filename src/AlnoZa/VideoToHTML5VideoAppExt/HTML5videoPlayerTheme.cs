/*
 * Groups player elements into a theme and holds the color presets that can be applied to them.
 * Elements and presets each live in arrays that AddElement, InsertElement and AddPreset rebuild
 * through an ArrayList on every call. CurrentPreset falls back to the first added preset when none
 * was chosen. SetPreset writes each parameter's stored color onto the element object that
 * parameter references, so presets act on the same element instances the theme holds.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    public class HTML5videoPlayerTheme
    {
        #region private members

        private String m_strName;
        private String m_strjsName;
        private HTML5videoPlayerElement[] m_Elements = null;
        private HTML5videoPreset[] m_Presets = null;
        /// <summary>
        /// Null until set explicitly or first read while presets exist.
        /// </summary>
        private HTML5videoPreset m_CurrentPreset;
        #endregion
        #region constructors
        public HTML5videoPlayerTheme()
        {
            m_strjsName = "";
            m_strName = "";
        }
        #endregion
        #region public members
        public HTML5videoPreset CurrentPreset
        {
            get
            {
                // Lazy default: with no chosen preset, the first in the array becomes current and
                // is remembered, so presets added later do not change it. With no presets the
                // getter returns null.
                if (m_CurrentPreset == null)
                {
                    if (m_Presets != null)
                    {
                        if (m_Presets.Length > 0)
                        {
                            m_CurrentPreset = m_Presets[0];
                        }
                    }
                }
                return m_CurrentPreset;
            }
            set { m_CurrentPreset = value; }
        }
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        public string jsName
        {
            get { return m_strjsName; }
            set { m_strjsName = value; }
        }
        public HTML5videoPreset[] Presets
        {
            get { return m_Presets; }

        }
        public void AddPreset(HTML5videoPreset Preset)
        {
            // The empty list is replaced by a copy when presets exist; either way the result is a
            // new array one longer than before.
            ArrayList list = new ArrayList();
            if (m_Presets != null)
            {
                list = new ArrayList(m_Presets);
            }
            list.Add(Preset);
            m_Presets = (HTML5videoPreset[])list.ToArray(typeof(HTML5videoPreset));
        }
        public HTML5videoPlayerElement[] Elements
        {
            get { return m_Elements; }
            set { m_Elements = value; }
        }
        public void AddElement(HTML5videoPlayerElement element)
        {
            ArrayList list = null;
            if (m_Elements != null)
            {
                list = new ArrayList(m_Elements);
            }
            else
            {
                list = new ArrayList();
            }
            list.Add(element);
            m_Elements = (HTML5videoPlayerElement[])list.ToArray(typeof(HTML5videoPlayerElement));
        }
        /// <summary>
        /// InsertIndex follows ArrayList.Insert: 0 up to the current count is allowed, where the
        /// count appends, and anything else throws ArgumentOutOfRangeException. On an empty theme
        /// only 0 works. Inserting X at 1 into [A, B] gives [A, X, B].
        /// </summary>
        public void InsertElement(HTML5videoPlayerElement element, int InsertIndex)
        {
            ArrayList list = null;
            if (m_Elements != null)
            {
                list = new ArrayList(m_Elements);
            }
            else
            {
                list = new ArrayList();
            }
            list.Insert(InsertIndex, element);
            m_Elements = (HTML5videoPlayerElement[])list.ToArray(typeof(HTML5videoPlayerElement));
        }
        /// <summary>
        /// Only changes element colors; CurrentPreset is left as it was. Each ThemeParam's Element
        /// must be non-null. The elements altered are the ones the preset references, with no check
        /// that they belong to this theme.
        /// </summary>
        public void SetPreset(HTML5videoPreset preset)
        {
            for (int i = 0; i < preset.ThemeParams.Length; i++)
            {
                preset.ThemeParams[i].Element.BackgroundColor = preset.ThemeParams[i].BackgroundColor;
            }

        }
        /// <summary>
        /// Linear search by exact, case-sensitive string comparison, returning the first match or
        /// null. Elements must already hold an array, otherwise reading its Length throws.
        /// </summary>
        public HTML5videoPlayerElement GetElementByName(String NameOfElement)
        {
            for (int i = 0; i < Elements.Length; i++)
            {
                if (Elements[i].Name == NameOfElement)
                {
                    return Elements[i];
                }
            }
            return null;
        }
        #endregion
    }
}
