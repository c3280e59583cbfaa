/*
 * Adds HTML5 video sample-page generation to a host WinForms application through IAppExtender.
 * Init must run first: it stores the log, main form and property services, initializes an inner
 * categorized extender, and builds the player settings object and the theme selector dialog that
 * receives it. OnLoad then hides the browse button, widens a combo box and adds a themes button
 * and a checkbox just once; UpdateLabels and OnLangChange rely on those two controls existing.
 * CompleteProcessVideoFile fills the player settings from a processed file's path, writes a sample
 * page and opens it only when the checkbox is ticked. Get answers host property queries by name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.CategorizedByFormatAppExt;
using AlnoZa.Utils;
using AlnoZa.Resources;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    public partial class AppExtender : IAppExtender
    {
        #region PrivateFields

        /// <summary>
        /// Static, so the most recent Init call on any instance decides which log writer is stored
        /// here.
        /// </summary>
        private static ILogWriter Log;

        private RegistryPropsWriter rProps;

        /// <summary>
        /// Reference to main form UI
        /// </summary>
        private Form MainForm;

        /// <summary>
        /// Form for selecting themes
        /// </summary>
        private ThemesSelectorForm ThemesSelectorForm;

        /// <summary>
        /// Player settings used for the generated sample page
        /// </summary>
        private HTML5videoPlayer Html5videoPlayer;

        private Button SetThemesButton = null;

        private CheckBox cbxShowVideoTitle;

        private IPropsCache propsCacheAndProvider;

        #endregion PrivateFields

        #region CategorizedMethods

        /// <summary>
        /// Inner extender that receives most of the same arguments in Init, but a null props cache.
        /// </summary>
        AlnoZa.CategorizedByFormatAppExt.AppExtender categorizedAppExt = new AlnoZa.CategorizedByFormatAppExt.AppExtender();

        #endregion CategorizedMethods
        #region IAppExtender members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Init(ILogWriter log, Form mainForm, ILocalizedFormList locMgr, IPropsCache propsCacheAndProvider, IPropMan propman, string regKey)
        {
            Log = log;
            MainForm = mainForm;
            this.propman = propman;
            // Passes null rather than propsCacheAndProvider, so the inner extender gets no props
            // cache from here.
            categorizedAppExt.Init(log, mainForm, locMgr, null, propman, regKey);
            this.propsCacheAndProvider = propsCacheAndProvider;
            rProps = new RegistryPropsWriter(regKey);

            Html5videoPlayer = new HTML5videoPlayer();
            // The dialog is constructed with the same player settings object that
            // CompleteProcessVideoFile later fills and hands to the page creator.
            ThemesSelectorForm = new ThemesSelectorForm(Html5videoPlayer);
            ThemesSelectorForm.Icon = mainForm.Icon;
            ThemesSelectorForm.Text = StringResources.ChooseTheme;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object DoAction(string action, Form form, object obj1, object obj2, object obj3 = null)
        {
            // Converts the action name to its enum value and forwards it to the enum-based
            // overload; obj3 is not forwarded.
            object returnObj = DoAction(Defs.StringToAction(action), form, obj1, obj2);
            return returnObj;
        }

        /// <summary>
        /// Updates the texts of the extender's controls after a language change
        /// </summary>
        /// <param name="form">The main form</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLangChange(Form form)
        {
            UpdateLabels();

            // UpdateLabels writes to controls created in OnLoad, so a language change before
            // OnLoad throws on a null control.
            ThemesSelectorForm.UpdateLocale();
        }

        /// <summary>
        /// Assigns the information, which is in the Html5videoPlayer structure
        /// </summary>
        /// <param name="FilePath">Path to the processed video file</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CompleteProcessVideoFile(string FilePath)
        {
            FileInfo fInfo = new FileInfo(FilePath);

            // The extension is cut from the file name: for "clip.avi", Name has 8 characters and
            // Extension ".avi" has 4, leaving "clip" before the H.264 suffix is appended. A name
            // with no extension is kept whole.
            Html5videoPlayer.VideoFileH264 = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length) + VTHTML5.h264FilenameExtension;
            Html5videoPlayer.VideoFileOGG = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length) + VTHTML5.OGGFilenameExtension;
            // VideoFile keeps the full path, while the title below keeps the file name including
            // its extension.
            Html5videoPlayer.VideoFile = FilePath;
            Html5videoPlayer.VideoTitle = fInfo.Name;

            HTML5videoPageCreater pageCreater = new HTML5videoPageCreater();
            pageCreater.CreateSamplePageForFile(FilePath, Html5videoPlayer);

            // The checkbox exists only after OnLoad; despite its name, it decides whether the
            // finished sample page is opened.
            if (cbxShowVideoTitle.Checked)
            {
                pageCreater.ShowSamplePage();
            }
        }

        /// <summary>
        /// Adds some additional ui elements to the form
        /// </summary>
        /// <param name="form">Form for adding element</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLoad(Form form, object obj1, object themeLoader)
        {
            // These two adjustments run on every OnLoad call, before the guard below returns.
            FixFindButtonPosition();

            FixColorComboBoxWidth();

            // Controls already exist, so a repeated OnLoad neither adds duplicates nor attaches
            // the click handler twice.
            if (SetThemesButton != null)
                return;

            SetThemesButton = new Button();

            SetThemesButton.Name = VTHTML5.SetThemesButtonName;

            // themeLoader must implement IThemeLoader, otherwise the "as" cast yields null and this
            // line throws. Borderless themes get a transparent button.
            SetThemesButton.BackColor = System.Drawing.Color.FromKnownColor(
                    (themeLoader as IThemeLoader).IsBorderless ?
                    System.Drawing.KnownColor.Transparent : System.Drawing.KnownColor.Control);

            SetThemesButton.Click += new System.EventHandler(OnClickThemesButton);
            // Fixed pixel size and position on the host form.
            SetThemesButton.Size = new System.Drawing.Size(125, 32);
            SetThemesButton.Location = new System.Drawing.Point(469, 292);

            SetThemesButton.UseVisualStyleBackColor = true;
            form.Controls.Add(SetThemesButton);
            SetThemesButton.BringToFront();


            cbxShowVideoTitle = new CheckBox();

            cbxShowVideoTitle.BackColor = System.Drawing.Color.Transparent;
            cbxShowVideoTitle.Name = VTHTML5.cbxShowVideoTitleName;
            cbxShowVideoTitle.CheckedChanged += new EventHandler(cbxShowVideoTitle_Checked);

            cbxShowVideoTitle.Size = new System.Drawing.Size(400, 20);
            cbxShowVideoTitle.Location = new System.Drawing.Point(22, 475);
            // Ticked by default, so the sample page is opened unless the user clears the box; the
            // handler attached above has an empty body.
            cbxShowVideoTitle.Checked = true;

            form.Controls.Add(cbxShowVideoTitle);
            cbxShowVideoTitle.BringToFront();

            // Sets the initial texts now that both controls exist.
            UpdateLabels();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FixFindButtonPosition()
        {
            // If no control with this name exists, the "as" cast gives null and the next line
            // throws.
            Button findBtn = MainForm.Controls[VTHTML5.btnBrowseName] as Button;
            findBtn.Visible = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FixColorComboBoxWidth()
        {
            ComboBox CmbTitle = MainForm.Controls[VTHTML5.currentComboTitle] as ComboBox;
            // Fixed width of 606 pixels, applied on each OnLoad.
            CmbTitle.Width = 606;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateLabels()
        {
            SetThemesButton.Text = CommonData.Player;
            cbxShowVideoTitle.Text = StringResources.ShowSamplePage;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cbxShowVideoTitle_Checked(Object sender, EventArgs e) { }

        /// <summary>
        /// Invoke form, which change the button set
        /// </summary>
        /// <param name="sender">sender is a set theme button</param>
        /// <param name="e">Event data</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnClickThemesButton(object sender, EventArgs e)
        {
            // Modal: the call blocks until the theme dialog closes.
            ThemesSelectorForm.ShowDialog();
        }

        #endregion IAppExtender members

        #region IAppProvider members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Get(string name)
        {
            // This overload returns null for every name.
            object value = null;

            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Get(Defs.PN name)
        {
            object value = null;

            // Only IsHtmlDocType is answered, with true; every other name returns null.
            switch (name)
            {
                case Defs.PN.IsHtmlDocType:
                    value = true;
                    break;
            }

            return value;
        }

        #endregion IAppProvider members
    }
}
