/*
 * Extends the main form so that a preset's category can follow its file format. Init stores the
 * log, main form and property manager, and the category resource key if one is configured.
 * DoAction is the entry point: selecting a preset hooks the format combo box once and relabels the
 * add button, and a preset update stores the preset under edit. After the update the preset's
 * category is rewritten from its extension. Each combo box change checks whether that preset's
 * extension is a taggable format and enables the add button through the XFT_INITIALIZE action.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.Presets;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.CategorizedByFormatAppExt
{
    public class AppExtender : IAppExtender
    {
        public static readonly string TaggableFormatIsSelected_PN;
        /// <summary>
        /// Static, so every instance shares it. DoAction reads it without a null check, so Init
        /// must run before any action arrives.
        /// </summary>
        private static ILogWriter m_log;

        private Form form;
        /// <summary>
        /// Set to true by the constructor and cleared after the first hook-up, so the combo box
        /// handler is attached only once.
        /// </summary>
        private bool bInitialized;
        private ComboBox combobox;
        private Button btnAdd;
        /// <summary>
        /// Cached result of FormatIsSelected, refreshed only when the combo box selection changes;
        /// XFT_INITIALIZE reads it.
        /// </summary>
        private bool requiredFormatIsSelected;
        /// <summary>
        /// Resource key, not display text; it is looked up in CommonData each time the button is
        /// labelled.
        /// </summary>
        private string categoryText;
        private IPropMan PropMan;
        private Preset UnderEditPreset;

        public void Init(
            ILogWriter log,
            Form mainForm,
            ILocalizedFormList locMgr,
            IPropsCache propsCacheAndProvider,
            IPropMan propman,
            string regKey
        )
        {
            m_log = log;

            form = mainForm;

            PropMan = propman;
            // The cast throws if the stored value is not a string, and Init has no try/catch.
            if (PropMan.ContainsKey("Category"))
            { SetCategoryText((string) PropMan["Category"]); }
        }

        private void MainForm_Load(object sender, object r)
        {
            // Controls[...] searches only the form's direct children; if a control is missing, the
            // as-cast yields null and the += throws, which DoAction's catch logs.
            if (bInitialized)
            {
                bInitialized = false;

                combobox = form.Controls["comboBox_Format"] as ComboBox;
                combobox.SelectedIndexChanged += combobox_SelectedIndexChanged;
                btnAdd = form.Controls["btnAdd"] as Button;
            }

            // Relabelling runs on every preset selection, so a changed key shows at the next
            // selection.
            ResourceManager rm = new ResourceManager(
                "AlnoZa.Resources.CommonData", typeof(CommonData).Assembly
            );

            foreach (Control ctrl in form.Controls)
            {
                if (ctrl.Name == "btnAdd")
                { ctrl.Text = rm.GetString(categoryText); }
            }
        }

        protected void SetCategoryText(string Id) { categoryText = Id; }

        public object DoAction(
            string action, Form form, object obj1, object obj2, object obj3 = null
        ) {
            // The action name is converted and passed to the enum overload, so both overloads
            // share one path.
            return DoAction(Defs.StringToAction(action), form, obj1, obj2, obj3);
        }

        public object DoAction(
            Defs.ACT action, Form form, object obj1, object obj2, object obj3 = null
        ) {
            if (m_log.IsTraceEnabled)
            {
                m_log.Trace(
                    "DoAction(" + action + ")"
                );
            }
            try
            {
                switch (action)
                {
                    case Defs.ACT.ON_PRESET_SELECTED:
                        // A null form is accepted; MainForm_Load then works on the form stored by
                        // Init.
                        if (null == form || form.Name == "FormMain")
                        { MainForm_Load(obj1, obj2); }
                        break;

                    case Defs.ACT.DEF_EXT_PRESET_UPDATE:
                        // The as-cast leaves null for a non-Preset value, and FormatIsSelected
                        // then reports false.
                        UnderEditPreset = obj1 as Preset;
                        break;

                    case Defs.ACT.DEF_EXT_PRESET_POST_UPDATE:
                        Preset preset = obj1 as Preset;
                        // Returns true only when the category equals obj2. Otherwise the category
                        // is still reassigned and the method returns null. Either way it is the
                        // extension without its dot, so ".flv" gives "FLV".
                        if (preset.Category == (string) obj2)
                        {
                            preset.Category =
                                 preset.Extension.StartsWith(".")
                                 ? preset.Extension.ToUpper().Remove(0, 1)
                                 : preset.Extension.ToUpper();

                            return true;
                        }
                        preset.Category =
                             preset.Extension.StartsWith(".")
                             ? preset.Extension.ToUpper().Remove(0, 1)
                             : preset.Extension.ToUpper();
                        break;

                    case Defs.ACT.XFT_INITIALIZE:
                        // Uses the form stored by Init, not the parameter, because the combo box
                        // handler passes null. The button is enabled only when a taggable format
                        // is selected and XtraFormtainer is enabled.
                        btnAdd.Enabled =
                               requiredFormatIsSelected
                            && this.form.Controls["XtraFormtainer"].Enabled;
                        break;

                    case Defs.ACT.XFT_LOCALIZE:
                        ResourceManager xm = new ResourceManager(
                            "AlnoZa.Resources.CommonData",
                            typeof(CommonData).Assembly
                        );

                        // Uses the form passed in; a null form throws here, and the catch logs it.
                        foreach (Control ctrl in form.Controls)
                        {
                            switch (ctrl.Name)
                            {
                                case "btnAdd":
                                    ctrl.Text = xm.GetString(categoryText);
                                    break;
                            }
                        }
                        break;

                    default: break;
                }
            }
            catch (Exception ex)
            {
                if (m_log.IsErrorEnabled)
                { m_log.Error("Exception: " + ex.Message); }
            }
            if (m_log.IsTraceEnabled)
            {
                m_log.Trace(
                    "DoAction() -> returns 'null'"
                );
            }
            return null;
        }

        /// <summary>
        /// ORs the test over every taggable format, so one match is enough. For example, ".FLV"
        /// becomes "flv" and matches any list entry that it contains. Contains is case-sensitive,
        /// so only lowercase entries can match.
        /// </summary>
        private bool FormatIsSelected() {
            bool bResult = false;
            if (null != UnderEditPreset)
            {
                foreach (string format in VideoDefs.TaggableFormats)
                { 
                    bResult |=
                        UnderEditPreset.Extension.Replace(
                            ".", ""
                        )
                        .ToLower()
                        .Contains(format);
                }
            }
            return bResult;
        }

        private void combobox_SelectedIndexChanged(object o, EventArgs r)
        {
            // A cleared selection leaves the cached flag and the button state unchanged.
            if (combobox.SelectedItem == null)
            { return; }

            requiredFormatIsSelected = FormatIsSelected();
            // Passes through the string overload, so the action name makes a round trip through
            // ToString.
            DoAction(Defs.ACT.XFT_INITIALIZE.ToString(), null, null, null);
        }

        public object Get(string name)
        {
            // Computed fresh on each call rather than read from the cached flag; any other name
            // gives null.
            return
                (name == TaggableFormatIsSelected_PN)
                ? (object) FormatIsSelected()
                : null;
        }

        public object Get(Defs.PN name)
        {
            switch (name)
            {
                // Reports that this extension supplies an add button.
                case Defs.PN.HAS_BTN_ADD   : return true;

                default : break;
            }
            return null;
        }

        public AppExtender()
        {
            bInitialized = true;
            // The default resource key, used until Init finds a "Category" property.
            categoryText = "MsgAddToCustomCategory";
        }

        static AppExtender()
        {
            TaggableFormatIsSelected_PN = "TaggableFormatIsSelected";
        }
    }
}
