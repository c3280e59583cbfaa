/*
 * Turns the shared list of conversion items into player pages. CreatePlayerFiles reads the saved
 * player type and passes the items to either a Flash page generator or an HTML page generator, and
 * each generator path empties the list afterwards. The class also holds the settings key names,
 * answers property queries through Get, labels a checkbox and a player button, opens the player
 * settings dialog, and builds file names from the current date and time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlnoZa.HtmlSWFGenerator;
using AlnoZa.Utils;
using AlnoZa.Resources;
using AlnoZa.AppFxApi;
using AlnoZa.FlashHtmlGenerator;

namespace AlnoZa.AudioToFlashAppExt
{
    public partial class AppExtender : IAppExtender
    {
        #region constants

        /// <summary>
        /// Set in the static constructor and used as keys into the application settings, so a value
        /// written under one name must be read back under the same string.
        /// </summary>
        private static readonly string ShowExampleKeyName;
        private static readonly string PlayerTypeKeyName;
        private static readonly string SWFNamePatternFromFile;

        #endregion

        #region static variables

        private static ILogWriter LogWriter;

        #endregion

        #region variables

        private Form _mainForm;
        private PlayerSettingsForm playerSettingsForm;

        private IPropsCache _appPropsCache;
        private IPropsReader _appPropsReader;
        private RegistryPropsWriter _appPropsWriter;
        private Regedit _regedit;

        /// <summary>
        /// Read by CreateSWFFiles and CreateHtmlFiles and cleared at the end of each, even when
        /// generation threw, so items are never offered twice.
        /// </summary>
        private IList<ConversionItem> _conversionItems;
        #endregion

        #region ctors

        /// <summary>
        /// Plain string assignment here keeps the key names in one place for all instances.
        /// </summary>
        static AppExtender()
        {
            ShowExampleKeyName = "AudioToFlashAppExtShowAnHTMLExampleFileAfterConversion";
            PlayerTypeKeyName = "playerType";
            SWFNamePatternFromFile = "{0}.swf";
        }

        #endregion

        #region functions

        /// <summary>
        /// The item list starts empty; CreatePlayerFiles on a fresh instance runs the generators
        /// with nothing added.
        /// </summary>
        public AppExtender()
        {
            _conversionItems = new List<ConversionItem>();

            _categorizedByFormatAppExt = new CategorizedByFormatAppExt.AppExtender();
        }

        public object Get( string name )
        { return null; }

        /// <summary>
        /// Only MODEL_UNKNOWN yields a value, true; every other name, like every string name in the
        /// overload above, yields null.
        /// </summary>
        public object Get( Defs.PN name )
        {
            if( name == Defs.PN.MODEL_UNKNOWN )
                return true;

            return null;
        }

        private void SetControlTexts( Form form )
        {
            _checkShowExample.Text = CommonData.ShowAnHTMLExampleFileAfterConversion;
            _btnPlayerSettings.Text = CommonData.Player;
        }

        private void BtnPlayerSettings_Click( object sender, EventArgs e )
        {
            _appPropsReader.Get<int>( PlayerTypeKeyName, 101 );
            playerSettingsForm.ShowModal( _appPropsCache as IPropsReader );
        }

        private void CreateSWFFiles( int width, int height, int playerType )
        {
            // Each file is added first and Generate runs once at the end, so one page covers all
            // outputs.
            var generator = new HTMLSWFGeneratorStandIn();

            try
            {
                foreach( ConversionItem it in _conversionItems )
                {
                    string swfFileName = it.OutFileName;

                    // Output file names containing '&' are renamed on disk with '_' in its place
                    // before being added, so the generator only ever sees the renamed path. The
                    // folder keeps its name.
                    if( Path.GetFileName( swfFileName ).Contains( "&" ) )
                    {
                        swfFileName = Path.Combine( Path.GetDirectoryName( swfFileName ), Path.GetFileName( swfFileName ).Replace( '&', '_' ) );

                        // File.Move throws when its target exists, so an existing target name is
                        // first passed through FileUtils.AppendIndexToFileName.
                        if( File.Exists( swfFileName ) )
                            swfFileName = FileUtils.AppendIndexToFileName( swfFileName );

                        File.Move( it.OutFileName, swfFileName );
                    }

                    generator.Add( swfFileName, width, height, playerType );
                }

                generator.Generate();
            }
            catch
            {
                // not interfere
            }

            _conversionItems.Clear();
        }

        private void CreateHtmlFiles( int width, int height, int playerType )
        {
            HtmlGenerator generator = new HtmlGenerator();
            // An unset wildcard path reaches Init as an empty string rather than null.
            generator.Init( _appPropsReader.Get<string>( Defs.PN.GEN_HTML_USE_WILDCARD_PATH.ToString(), "" ) );

            try
            {
                foreach( ConversionItem it in _conversionItems )
                    generator.Add( it );
                generator.Generate( playerType );
            }
            catch
            {
                // not interfere
            }

            _conversionItems.Clear();
        }

        private void CreatePlayerFiles( Point playerSize )
        {
            int playerType = _appPropsReader.Get<int>( PlayerTypeKeyName, 101 );

            // A saved player type of 201 or more builds one Flash player page from all outputs;
            // anything lower, including the 101 default used when no type is saved, writes HTML
            // pages instead.
            if( playerType >= 201 )
                CreateSWFFiles( playerSize.X, playerSize.Y, playerType );
            else
                CreateHtmlFiles( playerSize.X, playerSize.Y, playerType );
        }

        private string GetHtmlFilePath()
        {
            // A trailing "(.htm)" is cut off so only the folder part is joined with the timestamp
            // name.
            string strPath = _appPropsReader.GetString( Defs.PN.GEN_HTML_USE_WILDCARD_PATH.ToString() );

            if( strPath.EndsWith( @"(.htm)" ) )
                strPath = strPath.Substring( 0, strPath.Length - @"(.htm)".Length );

            string fileName = GetDateFileName();
            strPath = Path.Combine( strPath, fileName );

            return strPath;
        }

        /// <summary>
        /// Builds a name from the culture-dependent short date and long time with each of
        /// "-.,/();=:" turned into '_', so a time of "1:05:09" gives "1_05_09"; spaces, as before
        /// an AM/PM mark, are kept, and date and time are joined with no separator.
        /// </summary>
        private string GetDateFileName()
        {
            DateTime now = DateTime.Now;
            string strDate = now.ToShortDateString();
            string strTime = now.ToLongTimeString();
            string strPath = @"{0}{1}";
            char[] ch = "-.,/();=:".ToCharArray();
            for( int i = 0; i < ch.Length; i++ )
            {
                strDate = strDate.Replace( ch[i], '_' );
                strTime = strTime.Replace( ch[i], '_' );
            }

            strPath = string.Format( strPath, strDate, strTime );

            return strPath;
        }

        private string HtmlWildCardStringConversion()
        {
            string fileName = GetDateFileName();

            // Any parentheses left in the timestamp become dots before the regex step.
            fileName = fileName.Replace( '(', '.' );
            fileName = fileName.Replace( ')', '.' );

            string pattern = @"(\.htm+)$";
            var regex = new Regex( pattern );
            fileName = regex.Replace( fileName, pattern );

            return fileName;
        }
        #endregion

        #region variables

        private CheckBox _checkShowExample;
        private Button _btnPlayerSettings;

        private CategorizedByFormatAppExt.AppExtender _categorizedByFormatAppExt;
        
        #endregion
    }
}
