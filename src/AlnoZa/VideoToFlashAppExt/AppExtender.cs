/*
 * Extends a host application's conversion form with an option to produce an HTML page and a player
 * settings button. The event handlers enable that button only when the chosen size allows a player
 * choice; for one of the two sizes, the chosen preset's video format must also allow it.
 * GenerateHtml reads the stored player type and forces it to 0 when the option doesn't apply. It
 * then routes to GenerateVideoHtml or GenerateFlashHtml. The video path hands every item in the
 * shared convertedFiles list to the generator and then empties the list. HTML goes into a new
 * date-and-time-stamped folder under the output folder, or beside it when the output folder is
 * itself a stamped folder.
 */
namespace AlnoZa.VideoToFlashAppExt
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using AlnoZa.AppFxApi;
    using AlnoZa.CategorizedByFormatAppExt;
    using AlnoZa.HtmlSWFGenerator;
    using AlnoZa.Presets;
    using AlnoZa.Utils;
    using AlnoZa.VideoFlashHtmlGenerator;
    using R = AlnoZa.Resources.CommonData;

    public partial class AppExtender : IAppExtender
    {
        private static readonly string KeyNameShowHTMLFile = "ShowHTMLFile";
        /// <summary>
        /// Settings key for the player type; every read of it in this class falls back to 101 when
        /// the key is absent.
        /// </summary>
        private static readonly string KeyNamePlayerType = "flash#type_size";

        /// <summary>
        /// Items collected for the HTML page; GenerateVideoHtml reads all of them and then clears
        /// the list, so each page covers one batch.
        /// </summary>
        private readonly IList<ConversionItem> convertedFiles;

        private static ILogWriter log;
        private Form form;
        private PlayerSettingsForm playerSettingsForm;
        private IPropsCache props;
        private IPropsReader propsReader;
        private RegistryPropsWriter registryProps;
        private Regedit regedit;

        private CheckBox showHTML;

        private Button showPlayerSettings;
        private ComboBox sizeList;
        private ComboBox targetFormatList;
        private bool useFlash = true;
        private bool useSWFGenerator;
        private CategorizedByFormatAppExt.AppExtender categoryHelper;

        public object DoAction(string action, Form form, object obj1, object obj2)
        {
            // Maps the action name to its enum value and delegates to the enum-based overload.
            return this.DoAction(Defs.StringToAction(action), form, obj1, obj2);
        }

        public object Get(string name)
        {
            return null;
        }

        public object Get(Defs.PN name)
        {
            switch (name)
            {
                // Tells the host that this extension decides itself whether HTML is produced;
                // every other name yields null.
                case Defs.PN.CanDecideWhetherToGenerateHtml: return true;
                default: return null;
            }
        }

        void DoConvert_OnConvertSuccess(object sender, EventArgs e)
        {
            this.showPlayerSettings.Enabled = IsShowOptionMakesSense();
        }

        void DoConvert_OnConvert(object sender, EventArgs e)
        {
            this.showPlayerSettings.Enabled = IsShowOptionMakesSense();
        }

        void showPlayerSettings_Click(object sender, EventArgs e)
        {
            this.propsReader.Get<int>(KeyNamePlayerType, 101);

            this.playerSettingsForm.ShowModal(this.props as IPropsReader);
        }

        void form_Localize(Form localizedForm)
        {
            this.showHTML.Text = R.ShowAnHTMLExampleFileAfterConversion;
            this.showPlayerSettings.Text = R.Player;
        }

        /// <summary>
        /// True when "716x396" is selected, or when "480x360" is selected and the current preset's
        /// video format is 6; both checks run only if "716x396" is in the list. Example: items
        /// "716x396" and "480x360" with index 1 selected give a false first comparison and a true
        /// flag, so the preset test decides.
        /// </summary>
        private bool IsShowOptionMakesSense()
        {
            bool result = false;
            bool isSecondSizeSelected = false;

            int firstSizeIndex = this.sizeList.Items.IndexOf("716x396");
            int secondSizeIndex = this.sizeList.Items.IndexOf("480x360");
            if (this.sizeList.SelectedItem != null && firstSizeIndex > -1)
            {
                result = this.sizeList.SelectedIndex == firstSizeIndex;
                isSecondSizeSelected = this.sizeList.SelectedIndex == secondSizeIndex;
            }

            if (isSecondSizeSelected && this.targetFormatList.SelectedItem != null)
            {
                // The selected item is taken to wrap a Preset in its Object property.
                Preset preset = (this.targetFormatList.Items[this.targetFormatList.SelectedIndex] as CustomListItem<CustomListItemRow>).Object as Preset;
                result = preset.VideoFormat == 6;
            }

            return result;
        }

        private void GenerateHtml(Point playerSize)
        {
            int playerType = this.propsReader.Get<int>(KeyNamePlayerType, 101);
            // A stored player type is kept only where the settings button would be enabled;
            // otherwise 0 is used, which takes the flash branch.
            if (IsShowOptionMakesSense() == false)
                playerType = 0;

            // Types from 501 upward go to the video page generator, and all lower ones, including
            // the forced 0, go to the flash generator.
            if (playerType >= 501)
                GenerateVideoHtml(playerSize.X, playerSize.Y, playerType);
            else
                GenerateFlashHtml(playerSize.X, playerSize.Y, playerType);
        }

        private void GenerateVideoHtml(int width, int height, int playerType)
        {
            var generator = new VideoHtmlGenerator();
            // The generator is initialized with the output folder, or with an empty string if none
            // is stored.
            generator.Init(this.propsReader.Get<string>(Defs.PN.OutputFolder.ToString(), ""));
            try
            {
                foreach (ConversionItem ci in this.convertedFiles)
                    generator.Add(ci);
                generator.Generate(playerType);
            }
            catch
            {
            }

            // Runs even when adding or generating threw, because the empty catch discards the
            // exception, so items never carry over into the next page.
            this.convertedFiles.Clear();
        }

        #region HTML
        private string GetHtmlOutputDir()
        {
            string outputDir = this.propsReader.GetString(Defs.PN.OutputFolder.ToString());
            if (outputDir.EndsWith(".html"))
                outputDir = outputDir.Substring(0, outputDir.Length - 1);

            // GetDirectoryName gives null or empty for a root or a bare name, and then the stamp
            // check is skipped.
            string parentDir = Path.GetDirectoryName(outputDir);
            // Built from the current date and time, so calls at different times can yield
            // different folders.
            string folderName = GetHtmlFolderName();
            if (string.IsNullOrEmpty(parentDir) == false)
            {
                // lastPart keeps the leading separator: "C:\Out\name" gives parent "C:\Out" and
                // "\name". IsMatch is unanchored, so the separator doesn't block a match.
                string lastPart = outputDir.Substring(parentDir.Length);
                var r = new Regex(GetHtmlFolderPattern());
                // An output folder that is itself a stamped HTML folder gets the new folder beside
                // it rather than inside, so stamped folders don't nest.
                if (r.IsMatch(lastPart))
                    outputDir = parentDir;
            }

            if (outputDir.EndsWith("\\") == false)
                outputDir = outputDir + "\\";
            string htmlDir = outputDir + folderName + "\\";
            // CreateDirectory also creates any missing parent folders.
            if (Directory.Exists(htmlDir) == false)
                Directory.CreateDirectory(htmlDir);

            return htmlDir;
        }

        private string GetHtmlFolderName()
        {
            DateTime dt = DateTime.Now;
            string date = dt.ToShortDateString(), time = dt.ToLongTimeString();
            // Short date and long time text depend on the current culture; these separators become
            // '_' so the stamp can be used in a folder name.
            char[] chars = "-.,/();=:".ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char character = chars[i];
                date = date.Replace(character, '_');
                time = time.Replace(character, '_');
            }
            // The template's first placeholder receives the date and the second the time.
            return string.Format(R.Path4OnlineVideoConversionHtml, date, time);
        }

        private string GetHtmlFolderPattern()
        {
            // Built from the name template with any date and time, so it matches every stamped
            // folder.
            string exp = string.Format(R.Path4OnlineVideoConversionHtml, ".*", ".*");
            // Parentheses would form regex groups; as '.' they match any single character,
            // including the literal parentheses in real folder names.
            string rep = exp.Replace('(', '.').Replace(')', '.');
            var r = new Regex(R.DefaultOutputDirectoryForComments);
            string dirName = r.Replace(rep, R.DefaultOutputDirectoryForComments);
            return dirName;
        }
        #endregion

        public AppExtender()
        {
            // Starts with an empty item list and its own category helper; the form, control and
            // settings fields are not set here.
            this.convertedFiles = new List<ConversionItem>();
            this.categoryHelper = new CategorizedByFormatAppExt.AppExtender();
        }
    }
}
