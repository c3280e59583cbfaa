using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoZa.AppFxApi;
using AlnoZa.CategorizedByFormatAppExt;
using AlnoZa.FlashHtmlGenerator;
using AlnoZa.HtmlSWFGenerator;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.AudioToFlashAppExt
{
    public partial class AppExtender : IAppExtender
    {
        #region Static fields

        private static readonly string ShowHtmlFilePropName;
        private static readonly string FLVWidthPropName;
        private static readonly string FLVHeightPropName;
        private static ILogWriter _log;
        private Form _form;
        private PlayerSettingsForm _playerSettingsForm;
        private IPropsCache _propsCache;
        private IPropsReader _propsReader;
        private RegistryPropsWriter _registryPropsWriter;
        private Regedit _regedit;
        
        private IList<ConversionItem> _items;
        
        private CategorizedByFormatAppExt.AppExtender _appExtender;

        private CheckBox _showHtmlCheckBox;
        private Button _playerButton;

        #endregion

        #region Constructors

        static AppExtender()
        {
            ShowHtmlFilePropName = Stuff0.GenerateAnHTMLExampleFile;
            FLVWidthPropName = "FLV_WIDTH";
            FLVHeightPropName = "FLV_HEIGHT";
        }

        public AppExtender()
        {
            _items = new List<ConversionItem>();

            _appExtender = new CategorizedByFormatAppExt.AppExtender();
        }
        #endregion

        #region IAppExtender Members

        public object DoAction(string action, Form form, object obj1, object obj2)
        {
            return DoAction(Defs.StringToAction(action), form, obj1, obj2);
        }

        /// <summary>
        /// String-named lookups always return null.
        /// </summary>
        public object Get(string name)
        {
            return null;
        }

        /// <summary>
        /// Only the check/uncheck input-files property returns a value (true); every other name
        /// returns null.
        /// </summary>
        public object Get(Defs.PN name)
        {
            switch (name)
            {
                case Defs.PN.APP_EXT_SUPPORTS_CK_UNCK_INPUT_FILES:
                    return true;

                default:
                    break;
            }

            return null;
        }

        #endregion
        
        #region Event Handlers

        private void Form_Shown(Form o)
        {
            _showHtmlCheckBox.Text = CommonData.ShowAnHTMLExampleFileAfterConversion;
            _playerButton.Text = CommonData.Player;
        }
        
        private void PlayerButton_Click(object sender, EventArgs e)
        {
            _propsReader.Get<int>(FLVWidthPropName, 101);
            // If the cache does not implement IPropsReader, the dialog receives null.
            _playerSettingsForm.ShowModal(_propsCache as IPropsReader);
        }
        
        #endregion
        
        #region GenerateHTML

        private void GenerateHtml(int flvWidth, int flvHeight, int videoHeight)
        {
            HTMLSWFGeneratorClass generator = new HTMLSWFGeneratorClass();

            try
            {
                foreach (ConversionItem item in _items)
                {
                    var path = item.OutFileName;
                    if (path.Contains(FileNameSuffixes.INPUT_FILE_SUFFIX_CHECKED_FOR_PLAYBACK))
                    {
                        // The '&' replacement runs on the whole path, including the folder part.
                        // An index is appended when the new name already exists.
                        path = item.OutFileName.Replace('&', '_');
                        if (File.Exists(path))
                        {
                            path = FileUtils.AppendIndexToFileName(path);
                        }

                        // The file is moved before it is added, so the generator only sees the
                        // final path.
                        File.Move(item.OutFileName, path);
                    }

                    generator.Add(path, flvWidth, flvHeight, videoHeight);
                }

                generator.Generate();
            }
            catch
            {
            }

            // Every exception above is swallowed, so the list is always cleared, even when a batch
            // fails part way through. That batch is not retried on a later call.
            _items.Clear();
        }
        
        private void GenerateFlashHtml(int flvWidth, int flvHeight, int videoHeight)
        {
            AlnoZa.FlashHtmlGenerator.HtmlGenerator generator = new AlnoZa.FlashHtmlGenerator.HtmlGenerator();
            // The output folder falls back to an empty string when it is not set.
            generator.Init(_propsReader.Get<string>(Defs.PN.OUTPUT_FOLDER.ToString(), ""));

            try
            {
                foreach (ConversionItem item in _items)
                {
                    generator.Add(item);
                }

                generator.Generate(videoHeight);
            }
            catch
            {
            }

            _items.Clear();
        }
        
        private void GenerateHtml(Point device)
        {
            int height = _propsReader.Get<int>(FLVWidthPropName, 101);
            
            // Heights of 201 and above go to the HTMLSWFGenerator path, and 200 or below go to the
            // FlashHtmlGenerator path. An unset value reads as 101, so it takes the Flash path.
            if (height >= 201)
            {
                GenerateHtml(device.X, device.Y, height);
            }
            else
            {
                GenerateFlashHtml(device.X, device.Y, height);
            }
        }
        
        private string GenerateStamp()
        {
            var s = _propsReader.GetString(Defs.PN.OUTPUT_FOLDER.ToString());
            
            if (s.EndsWith(FlashVideo.FLV_STUDIO_HTML_INPUT_FILE_NAME_SUFFIX))
            {
                // Only the last character is removed, whatever the suffix length.
                s = s.Substring(0, s.Length - 1);
            }
            
            var file = GenerateFileName();
            
            s = Path.Combine(s, file);
            
            return s;
        }
        
        private string GenerateFileName()
        {
            DateTime now = DateTime.Now;
            
            string part1 = now.ToShortDateString();
            string part2 = now.ToLongTimeString();
            
            string invalidChars = GuidUtils.GuidToString().Trim();
            
            char[] charz = invalidChars.ToCharArray();
            
            // Each character of this string is turned into '_' in both parts. The date and time
            // text follow the current culture's short date and long time formats.
            for (int i = 0; i < charz.Length; i++)
            {
                char c = charz[i];
                
                part1 = part1.Replace(c, '_');
                part2 = part2.Replace(c, '_');
            }
            
            // Placeholder {0} takes the date part and {1} takes the time part.
            var content = string.Format(GitInfo.Describe, part1, part2);
            
            return content;
        }
        
        private string GenerateHtmlFileName()
        {
            string name = GenerateFileName();
            
            // Both parentheses become dots before the regex runs.
            name = name.Replace('(', '.');
            name = name.Replace(')', '.');
            
            string pattern = Stuff0.Star + "{3,}";
            
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            
            return regex.Replace(name, pattern);
        }
        #endregion
    }
}
