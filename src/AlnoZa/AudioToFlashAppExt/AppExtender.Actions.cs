/*
 * AppExtender adds a "show example" check box and a player settings button to the main window, and
 * keeps the check box's state in the registry. It collects the files each conversion produces and,
 * when the conversion finishes with the box checked, writes player files for them. Init must run
 * before DoAction: it stores the window, settings cache and registry writer, registers the two
 * stored values with their defaults, and initialises the nested categorizer. DoAction handles
 * load, culture change, each processed file, exit and finish itself. Other actions go to
 * NestedCategorizer. Exceptions are logged and null is returned.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.CategorizedByFormatAppExt;
using AlnoZa.Utils;

namespace AlnoZa.AudioToFlashAppExt
{
    public partial class AppExtender
    {
        private IPropMan _propMan;
        private Point _playerSize;

        public void Init(ILogWriter log, Form mainForm, ILocalizedFormList locMgr, IPropsCache props, IPropMan propman, string regKey)
        {
            LogWriter = log;
            _mainForm = mainForm;
            _propMan = propman;
            _appPropsCache = props;
            // This is the same settings object read through IPropsReader. It is null if the object
            // does not implement that interface.
            _appPropsReader = props as IPropsReader;
            _appPropsWriter = new RegistryPropsWriter(regKey);
            ((IPropsSaveToHelper)props).AddStorableValue(PlayerTypeKeyName, 101);
            ((IPropsSaveToHelper)props).AddStorableValue(ShowExampleKeyName, 0);
            playerSettingsForm = new PlayerSettingsForm(mainForm);
            // The nested extender gets null instead of the settings cache.
            _categorizedByFormatAppExt.Init(log, mainForm, locMgr, null, propman, regKey);
        }

        public object DoAction(Defs.ACT action, Form form, object obj1, object obj2)
        {
            try
            {
                switch (action)
                {
                    case Defs.ACT.Init_OnAppLoad:
                        _checkShowExample = new CheckBox { Name = "checkShowExample", BackColor = Color.Transparent, Location = new Point(22, 475), Size = new Size(400, 20) };
                        // The box starts checked only when the stored value is exactly 1. The
                        // default 0 and any other number leave it unchecked.
                        _checkShowExample.Checked = _appPropsReader.Get<int>(ShowExampleKeyName, 0) == 1;
                        _btnPlayerSettings = new Button { Name = "btnPlayerSettings", Location = new Point(469, 292), Size = new Size(125, 32), UseVisualStyleBackColor = true };
                        _btnPlayerSettings.Click += BtnPlayerSettings_Click;
                        form.Controls.Add(_checkShowExample);
                        form.Controls.Add(_btnPlayerSettings);
                        _btnPlayerSettings.BringToFront();
                        SetControlTexts(form);
                        break;

                    case Defs.ACT.Core_OnChangeCulture:
                        // A culture change before load finds no controls yet, so texts are set
                        // only once they exist.
                        if (_checkShowExample != null)
                        {
                            SetControlTexts(form);
                        }
                        break;

                    case Defs.ACT.Convert_OnFileProcessed:
                        // obj1 is the produced file's path and serves as both input and output
                        // name. For example, "out/song.mp3" gives the title "song".
                        ConversionItem item = new ConversionItem((string)obj1, Path.GetFileNameWithoutExtension((string)obj1), new ConversionInfo(), 0, new TrackSet());
                        item.OutFileName = (string)obj1;
                        _conversionItems.Add(item);
                        break;

                    case Defs.ACT.Close_OnAppExit:
                        // Exit is handled in two kinds of call. One carrying a Point only records
                        // the player size. Any other call saves the check box state.
                        if (obj1 is Point)
                        {
                            _playerSize = (Point)obj1;
                        }
                        else if (_checkShowExample != null)
                        {
                            // The box is stored as 1 or 0. SaveTo then writes the registered
                            // values through the registry writer.
                            _appPropsCache.Set(ShowExampleKeyName, _checkShowExample.Checked ? 1 : 0);
                            ((IPropsSaveToHelper)_appPropsCache).SaveTo(_appPropsWriter);
                        }
                        break;

                    case Defs.ACT.Convert_OnFinished:
                        if (_checkShowExample.Checked)
                        {
                            // obj1 is the output folder, and a separator is appended: "out"
                            // becomes "out/". _playerSize stays (0, 0) unless an exit call carried
                            // a Point earlier.
                            _appPropsCache.Set(Defs.PN.GEN_HTML_USE_WILDCARD_PATH.ToString(), (string)obj1 + Path.DirectorySeparatorChar);
                            CreatePlayerFiles(_playerSize);
                        }
                        // The list is emptied whether or not player files were made, so the next
                        // conversion starts with no items.
                        _conversionItems.Clear();
                        break;

                    default:
                        return NestedCategorizer.DoAction(_categorizedByFormatAppExt, action, form, obj1, obj2, LogWriter, _propMan);
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, and DoAction returns null.
                LogWriter.Error("AudioToFlash DoAction(" + action + "): " + e.Message);
            }
            return null;
        }
    }
}
