/*
 * Models one visual piece of an HTML5 video player: a preview image, a rectangle given by
 * Left/Top/Width/Height, a background color, three flags and a list of nested child elements. The
 * image constructor takes its size from the image, while the parameterless one keeps the defaults
 * set by Initialize. Children live in a plain array that AddElement rebuilds on each call, so an
 * array already returned by Elements is replaced rather than changed when a child is added.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
namespace AlnoZa.VideoToHTML5VideoAppExt
{
    public class HTML5videoPlayerElement
    {
        #region private members
        private String m_strName;
        private String m_strjsName;

        private Image m_ImagePreview;
        private Color m_BackgroundColor;
        private int m_intWidth, m_intHeight;
        private int m_intTop, m_intLeft;
        private bool m_blDisplayed, m_blSwitched, m_blColored;
        /// <summary>
        /// Stays null until the first AddElement, so Elements may return null; ElementsCount
        /// reports 0 in that case.
        /// </summary>
        private HTML5videoPlayerElement[] m_ChildElements = null;
        #endregion
        #region constructors
        public HTML5videoPlayerElement(Image imgElems)
        {
            // Initialize runs first so the size read from the image below overrides its zeroed
            // width and height; imgElems must not be null or reading Width throws.
            Initialize();
            m_ImagePreview = imgElems;
            m_intWidth = m_ImagePreview.Width;
            m_intHeight = m_ImagePreview.Height;
        }
        public HTML5videoPlayerElement()
        {
            Initialize();
        }
        /// <summary>
        /// Shared defaults for both constructors: zero geometry, displayed but not switched or
        /// colored, transparent background, no image and empty names. The child array is not
        /// touched here.
        /// </summary>
        private void Initialize()
        {
            m_intWidth = 0;
            m_intHeight = 0;
            m_intTop = 0;
            m_intLeft = 0;
            m_blDisplayed = true;
            m_blSwitched = false;
            m_blColored = false;
            m_BackgroundColor = System.Drawing.Color.Transparent;
            m_ImagePreview = null;
            m_strName = "";
            m_strjsName = "";
        }
        #endregion
        #region public members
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
        public int Width
        {
            get { return m_intWidth; }
            set { m_intWidth = value; }
        }
        public int Height
        {
            get { return m_intHeight; }
            set { m_intHeight = value; }
        }
        public int Top
        {
            get { return m_intTop; }
            set { m_intTop = value; }
        }
        public int Left
        {
            get { return m_intLeft; }
            set { m_intLeft = value; }
        }
        public bool Displayed
        {
            get { return m_blDisplayed; }
            set { m_blDisplayed = value; }
        }
        public bool Switched
        {
            get { return m_blSwitched; }
            set { m_blSwitched = value; }
        }
        public bool Colored
        {
            get { return m_blColored; }
            set { m_blColored = value; }
        }
        public Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }
        public Image ImagePreview
        {
            get { return m_ImagePreview; }
            set { m_ImagePreview = value; }
        }
        /// <summary>
        /// Read-only; children are added only through AddElement. Returns null when none have been
        /// added yet.
        /// </summary>
        public HTML5videoPlayerElement[] Elements
        {
            get { return m_ChildElements; }
        }
        public int ElementsCount
        {
            get 
            {
                // Guards the null array so a fresh element counts as 0 instead of throwing.
                int count = 0;
                if (m_ChildElements != null)
                {
                    count = m_ChildElements.Length;
                }
                return count;
            }
        }
        /// <summary>
        /// Copies the current children into an ArrayList, appends, and converts back to a typed
        /// array, so each call allocates a new array one longer than before; two children become a
        /// new three-element array. Null and duplicate entries are stored as given.
        /// </summary>
        public void AddElement(HTML5videoPlayerElement elem)
        {
            ArrayList list = null;
            if (m_ChildElements != null)
            {
                list = new ArrayList(m_ChildElements);
            }
            else
            {
                list = new ArrayList();
            }
            list.Add(elem);
            m_ChildElements = (HTML5videoPlayerElement[])list.ToArray(typeof(HTML5videoPlayerElement));
        }
        #endregion
    }
}
