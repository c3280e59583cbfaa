/*
 * Builds a self-contained HTML5 video sample folder next to a given output file and fills a page
 * template for it. CreateSamplePageForFile recreates the output folder tree, writes embedded
 * script, style and image resources into it, copies the H.264 and OGG video files, and then writes
 * the page text produced by GetSamplePage. GetSamplePage fills placeholders in an embedded
 * template with localized strings and the player's generated markup. It also reads
 * player.SampleDirectory, which CreateSamplePageForFile sets beforehand. The page path is kept in
 * a field so that ShowSamplePage can open it afterwards.
 */
using System;
using System.Text;
using System.IO;
using AlnoZa.Utils;
using AlnoZa.CategorizedByFormatAppExt;
using System.Diagnostics;
using AlnoZa.Presets;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    /// <summary>
    /// Instances carry state between calls: samplePagePath stays empty until
    /// CreateSamplePageForFile reaches its last steps, so ShowSamplePage does nothing on a fresh
    /// instance.
    /// </summary>
    public class HTML5videoPageCreater
    {
        /// <summary>
        /// Both paths start as empty strings rather than null, which the empty-string check in
        /// ShowSamplePage depends on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public HTML5videoPageCreater()
        {
            currentDir_public_html5_video = "";
            samplePagePath = "";
        }

       /// <summary>
       /// Applies string.Replace steps to the template in order. Each step replaces every
       /// occurrence, and text inserted by an earlier step is searched again by later ones, so
       /// reordering the steps can change the output. Returns the filled page without writing it
       /// anywhere.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public string GetSamplePage(HTML5videoPlayer player)
        {
            string samplePage =Properties.Resources.brareniaHTML5video_player_sample;
            //page header
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7252), StringResources.SamplePageTitle);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7300), StringResources.SamplePageDescription);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7360), StringResources.SamplePageKeywords);
            // Only the file-name part of player.VideoFile goes into the page, not its directory.
            FileInfo samplefile = new FileInfo(player.VideoFile);
            samplePage=samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7414),samplefile.Name);
            //add scripts
            string html5VideoTagScript = player.ToHTML5String(false);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7464), Properties.Resources.brareniaHTML5video_scripts);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7524), html5VideoTagScript);
            // The second rendering, made with true, is appended to the script resource and passed
            // through RemovingOfUnderScores before insertion, unlike the first rendering, which is
            // inserted as is.
            string html5DingVideoTagScriptParams = player.ToHTML5String(true);
			string html5DingVideoTagScript = RemovingOfUnderScores(Properties.Resources.brareniaHTML5video_scripts + html5DingVideoTagScriptParams);
            //add HTML5 video tag script
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7572), html5DingVideoTagScript);
            //add headers and description
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7634), StringResources.UploadHeader);
			// The upload instruction has its own placeholder replaced by player.SampleDirectory
			// first, so SampleDirectory must already be set, as CreateSamplePageForFile does
			// before calling this method.
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7696), StringResources.UploadInstruction.Replace(LookupTables.StringTable.K7at7BH7IT(7768), player.SampleDirectory));
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7806), StringResources.CopyInstruction);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7874), StringResources.SamplePagePleaseNote);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(7932), StringResources.SomeHTMLediting);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(8000), StringResources.SamplePageLearnMoreLink);
			samplePage = samplePage.Replace(LookupTables.StringTable.K7at7BH7IT(8064), StringResources.SamplePageLearnMore);
            return samplePage;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void ShowSamplePage()
        {
            try
            {
                
				// While the path is still empty, nothing is opened and no error is raised.
				if (samplePagePath != "")
                {
                    Process.Start(samplePagePath);
                }
            }
            catch (Exception e)
            {
                // A failure from Process.Start is passed on with its message and as the inner
                // exception.
                throw new Exception(e.Message, e);
            }
        }

       /// <summary>
       /// Applies six fixed substitution pairs from the lookup table in sequence. Each pair works
       /// on the result of the one before, so a later pair can match text produced by an earlier
       /// one. A string that contains none of the search values comes back unchanged.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private string RemovingOfUnderScores(string sourceString)
        {
            string newString = sourceString;
            newString = newString.Replace(LookupTables.StringTable.K7at7BH7IT(8120), LookupTables.StringTable.K7at7BH7IT(8128));
            newString = newString.Replace(LookupTables.StringTable.K7at7BH7IT(8152), LookupTables.StringTable.K7at7BH7IT(8160));
            newString = newString.Replace(LookupTables.StringTable.K7at7BH7IT(8184), LookupTables.StringTable.K7at7BH7IT(8192));
            newString = newString.Replace(LookupTables.StringTable.K7at7BH7IT(8206), LookupTables.StringTable.K7at7BH7IT(8212));
            newString = newString.Replace(LookupTables.StringTable.K7at7BH7IT(8226), LookupTables.StringTable.K7at7BH7IT(8232));
            newString = newString.Replace(LookupTables.StringTable.K7at7BH7IT(8246), LookupTables.StringTable.K7at7BH7IT(8254));
            return newString;
        }
        /// <summary>
        /// Runs in this order: folder tree and SampleDirectory, then resource files, then video
        /// copies, then the page. An exception in any step stops the rest and leaves samplePagePath
        /// at its earlier value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void CreateSamplePageForFile(string outputResultFileName, HTML5videoPlayer player)
        {

            FileInfo resultFile = new FileInfo(outputResultFileName);
			// Strips the extension by length, then adds a fixed suffix. For "clip.mp4", the name
			// length 8 minus the length 4 of ".mp4" keeps "clip". A name with no extension has an
			// empty Extension and is kept whole.
			string videoFileName = resultFile.Name.Substring(0, resultFile.Name.Length - resultFile.Extension.Length) + LookupTables.StringTable.K7at7BH7IT(8268);

            DirectoryInfo currentDir = resultFile.Directory;
            currentDir_public_html5_video=currentDir.FullName + LookupTables.StringTable.K7at7BH7IT(8282) + resultFile.Name.Substring(0, resultFile.Name.Length - resultFile.Extension.Length) + LookupTables.StringTable.K7at7BH7IT(8288);
            // Any existing folder at this path is deleted with all its contents, so each run
            // starts from an empty tree and earlier output there is lost.
            if (Directory.Exists(currentDir_public_html5_video))
				Directory.Delete(currentDir_public_html5_video, true);
            Directory.CreateDirectory(currentDir_public_html5_video);
            DirectoryInfo relativePlayerPath = new DirectoryInfo(currentDir_public_html5_video);
            // Set here because GetSamplePage writes this path into the upload instruction.
            player.SampleDirectory = relativePlayerPath.FullName;
            Directory.CreateDirectory(currentDir_public_html5_video + LookupTables.StringTable.K7at7BH7IT(8316));
            DirectoryInfo templateFolder = new DirectoryInfo(currentDir_public_html5_video + LookupTables.StringTable.K7at7BH7IT(8328));
            Directory.CreateDirectory(currentDir_public_html5_video + LookupTables.StringTable.K7at7BH7IT(8340));
            DirectoryInfo relativeVideoPath = new DirectoryInfo(currentDir_public_html5_video + LookupTables.StringTable.K7at7BH7IT(8356));
            Directory.CreateDirectory(currentDir_public_html5_video + LookupTables.StringTable.K7at7BH7IT(8372));
            DirectoryInfo relativeImagesPath = new DirectoryInfo(currentDir_public_html5_video + LookupTables.StringTable.K7at7BH7IT(8398));

            // new UTF8Encoding() writes no byte order mark. AppendAllText appends, but these files
            // do not exist yet because the tree was just recreated, so each holds only its
            // resource.
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8424), Properties.Resources.ClassicNeoSkinPlay, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8472), Properties.Resources.ClassicSkinPlay, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8514), Properties.Resources.dragMaster, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8546), Properties.Resources.DragObject, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8578), Properties.Resources.brarenia_common_style, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8624), Properties.Resources.brarenia_settings, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8660), Properties.Resources.dvsplayer, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8690), Properties.Resources.helpers, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8716), Properties.Resources.LineSimpleSkinPlay, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8764), Properties.Resources.LineSkinPlay, new UTF8Encoding());
            File.AppendAllText(templateFolder.FullName + LookupTables.StringTable.K7at7BH7IT(8800), Properties.Resources.ButtonClassicSkinPlay, new UTF8Encoding());
            // The style file goes into the player folder itself rather than the template folder.
            File.AppendAllText(relativePlayerPath.FullName + LookupTables.StringTable.K7at7BH7IT(8854), Properties.Resources.style, new UTF8Encoding());
            
            // Each embedded image is saved to its own file in the images folder.
            Properties.Resources.backposcontrol.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(8878));
            Properties.Resources.backvolumecontrol_neo.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(8920));
            Properties.Resources.backvolumecontrol_linesimple.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(8976));
            Properties.Resources.fullscreen.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9046));
            Properties.Resources.fullscreen_line.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9080));
            Properties.Resources.fullscreen_neo.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9124));
            Properties.Resources.line_play_button.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9166));
            Properties.Resources.mutebutton1.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9212));
            Properties.Resources.mutebutton_linesimple.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9246));
            Properties.Resources.mutebutton_neo.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9302));
            Properties.Resources.neo_back_control.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9344));
            Properties.Resources.playbutton_neo.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9390));
            Properties.Resources.playbutton_simpleline.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9432));
            Properties.Resources.playbutton_unactive.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9488));
            Properties.Resources.posdigit.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9540));
            Properties.Resources.pospic.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9570));
            Properties.Resources.volcontrol_neo.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9596));
            Properties.Resources.volpattern.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9638));
            Properties.Resources.volpic.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9672));
            Properties.Resources.volpic_neo.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9698));
            Properties.Resources.volshade.Save(relativeImagesPath.FullName + LookupTables.StringTable.K7at7BH7IT(9732));
            
            // The sources are read from the result file's directory, not from player.VideoFile.
            // File.Copy without overwrite throws if a source is missing or the target already
            // exists.
            File.Copy(currentDir.FullName+LookupTables.StringTable.K7at7BH7IT(9762)+player.VideoFileH264, relativeVideoPath+LookupTables.StringTable.K7at7BH7IT(9768)+player.VideoFileH264);
            File.Copy(currentDir.FullName+LookupTables.StringTable.K7at7BH7IT(9774)+player.VideoFileOGG, relativeVideoPath+LookupTables.StringTable.K7at7BH7IT(9780)+player.VideoFileOGG);

            // The page path is stored in the field so that ShowSamplePage can open it later.
            samplePagePath = relativePlayerPath.FullName+LookupTables.StringTable.K7at7BH7IT(9786)+videoFileName;
            
            File.AppendAllText(samplePagePath, GetSamplePage(player));

        }
        /// <summary>
        /// Set in CreateSamplePageForFile and read only there.
        /// </summary>
        string currentDir_public_html5_video;
        string samplePagePath;
    }
}
