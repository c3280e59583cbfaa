using System;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.CategorizedByFormatAppExt;
using AlnoZa.Utils;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    /// <summary>
    /// Names of the main window's controls the extender adds or changes, and the extensions of the
    /// H.264 and OGG companions of a processed video.
    /// </summary>
    internal static class VTHTML5
    {
        public const string SetThemesButtonName = "btnSetThemes";
        public const string cbxShowVideoTitleName = "cbxShowSamplePage";
        public const string btnBrowseName = "btnBrowse";
        public const string currentComboTitle = "cmbPreset";
        public const string h264FilenameExtension = ".mp4";
        public const string OGGFilenameExtension = ".ogv";
    }

    public partial class AppExtender
    {
        private IPropMan propman;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object DoAction(Defs.ACT action, Form form, object obj1, object obj2)
        {
            switch (action)
            {
                case Defs.ACT.Init_OnAppLoad:
                    OnLoad(form, obj1, obj2);
                    break;

                case Defs.ACT.Core_OnChangeCulture:
                    // The window changes its culture once before it loads, when the controls
                    // UpdateLabels needs do not exist yet.
                    if (SetThemesButton != null)
                    {
                        OnLangChange(form);
                    }
                    break;

                case Defs.ACT.Convert_OnFileProcessed:
                    try
                    {
                        CompleteProcessVideoFile((string)obj1);
                    }
                    catch (Exception e)
                    {
                        Log.Error("VideoToHTML5Video: no sample page for " + obj1 + ": " + e.Message);
                    }
                    break;

                default:
                    return NestedCategorizer.DoAction(categorizedAppExt, action, form, obj1, obj2, Log, propman);
            }
            return null;
        }
    }
}
