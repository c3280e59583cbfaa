/*
 * Hooks an extender into the host's main window. Init stores the log, window and settings stores
 * and registers two stored settings; it must run before DoAction, as loading reads through the
 * reader it sets. On load DoAction adds a checkbox and a settings button; each processed file is
 * queued in convertedFiles, and when conversion finishes the queued items get the player width, a
 * page is generated if the checkbox is ticked, and the queue is emptied. On exit it either records
 * the player size or saves the checkbox state.
 */
namespace AlnoZa.VideoToFlashAppExt
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using AlnoZa.AppFxApi;
    using AlnoZa.HtmlSWFGenerator;
    using AlnoZa.Utils;

    public partial class AppExtender
    {
        /// <summary>
        /// Only X is used, as the width given to each converted item; stays (0, 0) until a
        /// Close_OnAppExit call passes a Point.
        /// </summary>
        private Point playerSize;

        public void Init(ILogWriter log, Form mainForm, ILocalizedFormList locMgr, IPropsCache props, IPropMan propman, string regKey)
        {
            // Assigned through the class name, so the log is static and each Init replaces it for
            // every instance.
            AppExtender.log = log;
            this.form = mainForm;
            this.props = props;
            this.propsReader = props as IPropsReader;
            this.registryProps = new RegistryPropsWriter(regKey);
            ((IPropsSaveToHelper)props).AddStorableValue(KeyNamePlayerType, 101);
            ((IPropsSaveToHelper)props).AddStorableValue(KeyNameShowHTMLFile, 0);
            this.playerSettingsForm = new PlayerSettingsForm(mainForm);
            this.categoryHelper.Init(log, mainForm, locMgr, null, propman, regKey);
        }

        public object DoAction(Defs.ACT action, Form form, object obj1, object obj2)
        {
            try
            {
                switch (action)
                {
                    case Defs.ACT.Init_OnAppLoad:
                        this.sizeList = form.Controls["cmbPresetCategory"] as ComboBox;
                        this.targetFormatList = form.Controls["cmbPreset"] as ComboBox;
                        this.showHTML = new CheckBox { Name = "showHTML", BackColor = Color.Transparent, Location = new Point(22, 475), Size = new Size(400, 20) };
                        // Ticked only when the stored value is exactly 1; with no stored value the
                        // default 0 leaves it clear.
                        this.showHTML.Checked = this.propsReader.Get<int>(KeyNameShowHTMLFile, 0) == 1;
                        this.showPlayerSettings = new Button { Name = "showPlayerSettings", Location = new Point(469, 292), Size = new Size(125, 32), UseVisualStyleBackColor = true };
                        this.showPlayerSettings.Click += showPlayerSettings_Click;
                        form.Controls.Add(this.showHTML);
                        form.Controls.Add(this.showPlayerSettings);
                        this.showPlayerSettings.BringToFront();
                        form_Localize(form);
                        DoConvert_OnConvert(form, EventArgs.Empty);
                        break;

                    case Defs.ACT.Core_RefreshControls:
                    case Defs.ACT.Action_WebsileVisit:
                        DoConvert_OnConvert(form, EventArgs.Empty);
                        break;

                    case Defs.ACT.Core_OnChangeCulture:
                        // Before load the added controls do not exist, so there is nothing to
                        // relabel.
                        if (this.showHTML != null)
                        {
                            form_Localize(form);
                        }
                        break;

                    case Defs.ACT.Convert_OnFileProcessed:
                        // The item's title is the file name without extension, e.g.
                        // "/out/clip.mp4" gives "clip".
                        ConversionItem item = new ConversionItem((string)obj1, System.IO.Path.GetFileNameWithoutExtension((string)obj1), new ConversionInfo(), 0, new TrackSet());
                        item.OutFilePath = (string)obj1;
                        this.convertedFiles.Add(item);
                        break;

                    case Defs.ACT.Close_OnAppExit:
                        // A Point only records the size and saves nothing; any other obj1 stores
                        // the checkbox as 1 or 0, matching the read at load, and writes the
                        // settings to the registry.
                        if (obj1 is Point)
                        {
                            this.playerSize = (Point)obj1;
                        }
                        else if (this.showHTML != null)
                        {
                            this.props.Set(KeyNameShowHTMLFile, this.showHTML.Checked ? 1 : 0);
                            ((IPropsSaveToHelper)this.props).SaveTo(this.registryProps);
                        }
                        break;

                    case Defs.ACT.Convert_OnFinished:
                        this.props.Set(Defs.PN.OutputFolder.ToString(), (string)obj1);
                        foreach (ConversionItem converted in this.convertedFiles)
                            ((ConversionInfo)converted.Info).OriginalVideoWidth = this.playerSize.X;
                        // Dereferences showHTML, which exists only after Init_OnAppLoad; before
                        // that the exception goes to the catch below and the Clear is skipped.
                        if (this.showHTML.Checked)
                        {
                            GenerateHtml(this.playerSize);
                        }
                        this.convertedFiles.Clear();
                        break;
                }
            }
            catch (Exception e)
            {
                // Every exception from any branch ends here, logged with the action name; DoAction
                // never rethrows and always returns null.
                log.Error("VideoToFlash DoAction(" + action + "): " + e.Message);
            }
            return null;
        }

        /// <summary>
        /// The page of the Flash-type players (types 1 to 4), which the SWF page writer makes.
        /// </summary>
        private void GenerateFlashHtml(int width, int height, int playerType)
        {
            var generator = new HTMLSWFGeneratorStandIn();
            try
            {
                foreach (ConversionItem ci in this.convertedFiles)
                    generator.Add(ci.OutFilePath, width, height, playerType);
                generator.Generate();
            }
            catch
            {
            }

            // Runs after the try, so the queue is emptied whether or not adding or generating
            // failed.
            this.convertedFiles.Clear();
        }
    }
}
