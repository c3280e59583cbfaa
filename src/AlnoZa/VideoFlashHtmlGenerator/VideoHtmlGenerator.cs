/*
 * Builds an HTML video-player package from converted video items. Items are collected with Add,
 * and Init records the output folder; Generate then works out the player type and autoplay mode
 * from playerColor, moves each video file into a "video" subfolder, and hands a resource expander
 * script, resources, placeholder keys and matching values to a Package, which writes index.html
 * and a videoTemplateN.html. One of the placeholder values is a block of HTML that repeats a
 * resource template once per item, with that item's wrapper placeholders filled in. Init must run
 * before Generate, and every step reads the shared item list, the autoplay value and the current
 * package.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AlnoZa.AppFxApi;
using AlnoZa.HtmlGeneratorApi;
using AlnoZa.Utils;

namespace AlnoZa.VideoFlashHtmlGenerator
{
    public class VideoHtmlGenerator : IHtmlGenerator
    {
        private const string BaseTemplateFileName = "videoTemplate";
        /// <summary>
        /// Player type codes, compared against the hundreds digit of playerColor in Generate.
        /// </summary>
        private const int MaxiPlayer = 5;
        private const int MaxiPlayerPlus = 6;
        /// <summary>
        /// Autoplay modes, used to build the names of the chunk template and license resources and
        /// of the generated videoTemplateN.html file.
        /// </summary>
        private const int AutoplaybackInitial = 1;
        private const int AutoplaybackDeviceCheckPassed = 2;

        /// <summary>
        /// Set only by Init; Generate throws InitException while it is false.
        /// </summary>
        private bool isInitialized;
        private string packageOutputPath;

        private IList<ConversionItem> conversionItems;
        private Package package;
        /// <summary>
        /// Starts at AutoplaybackInitial; Generate changes it only for the two known player types,
        /// so any other type keeps the value left by an earlier call.
        /// </summary>
        private int autoplayback;

        public VideoHtmlGenerator()
        {
            this.conversionItems = new List<ConversionItem>();
            this.autoplayback = AutoplaybackInitial;
        }

        /// <summary>
        /// Forwards to the single-argument overload with the output path alone.
        /// </summary>
        public void Init(string outputPath, HtmlGenerationSettings settings)
        {
            Init(outputPath);
        }

        public void Init(string outputPath)
        {
            this.packageOutputPath = outputPath;

            // Adds a trailing separator so the path can be given to Package and put into
            // {ReplaceableOutputPath} as a folder, e.g. "C:\out" becomes "C:\out\" on Windows; a
            // null or empty path is stored unchanged.
            if (!String.IsNullOrEmpty(this.packageOutputPath)
                && !this.packageOutputPath.EndsWith("\\")
                && !this.packageOutputPath.EndsWith("/"))
            {
                this.packageOutputPath = this.packageOutputPath + Path.DirectorySeparatorChar;
            }

            this.isInitialized = true;
        }

        public void Add(object item)
        {
            this.conversionItems.Add(item as ConversionItem);
        }

        public void Generate(int playerColor)
        {
            if (!this.isInitialized)
            {
                throw new InitException("Html generation not possible in offline mode!");
            }

            // playerColor holds the player type in its hundreds and a color in the remainder: 503
            // gives type 5 (MaxiPlayer) here, and GetResourceKey later takes color 3 from 503 %
            // 100.
            int currentType = playerColor / 100;

            switch (currentType)
            {
                case MaxiPlayer:
                {
                    this.autoplayback = AutoplaybackInitial;
                    break;
                }
                case MaxiPlayerPlus:
                {
                    this.autoplayback = AutoplaybackDeviceCheckPassed;
                    break;
                }
            }

            // The package is created before FillResources, because that method walks package.Keys.
            this.package = new Package();
            this.package.Init(GetResourceExpanderScript(currentType), this.packageOutputPath);

            // Must run before the values are built, since GetBlocks and GetChangeableValues read
            // each item's OutFilePath after the move.
            MoveVideoFiles();

            IList<string> resourcesFiles = new List<string>
            {
                "index.js",
            };

            this.package.SetResourceFiles(FillResources(resourcesFiles, playerColor));

            // Keys and values are parallel lists matched by index; MaxiPlayerPlus adds
            // {ReplaceableConfigureBlock} at index 3, and its values list adds the configure block
            // at the same position.
            this.package.SetChangeableValues(GetChangeableKeys(currentType), GetChangeableValues(currentType));
            this.package.CreateDirs();
            // The second name follows the autoplay mode, e.g. videoTemplate2.html after a
            // MaxiPlayerPlus run.
            this.package.CreateFiles(new List<string>
            {
                "index.html",
                string.Format("videoTemplate{0}.html", this.autoplayback)
            });
        }

        /// <summary>
        /// Returns null when the "changeableBlock.hi.part.N" resource for the current autoplay mode
        /// is missing or empty, and an empty string when there are no items.
        /// </summary>
        private string GetChunk(int type)
        {
            string chunkTemplate = Properties.Resources.ResourceManager.GetObject("changeableBlock.hi.part." + this.autoplayback) as string;

            if (String.IsNullOrEmpty(chunkTemplate))
            {
                return null;
            }

            string result = string.Empty;

            // Each pass appends a fresh copy of the template and runs AddBlocks on the whole
            // string. Earlier copies already had their placeholders replaced, so only the new copy
            // is filled, as long as the inserted values contain no placeholder text.
            foreach (ConversionItem item in this.conversionItems)
            {
                result = result + chunkTemplate;
                result = AddBlocks(result, item, type);
            }

            return result;
        }

        /// <summary>
        /// Replaces keys[i] with blocks[i], so GetBlocks and GetWrapperKeys must return lists of
        /// the same length in the same order. Both return eight entries for types 5 and 6.
        /// </summary>
        private string AddBlocks(string html, ConversionItem item, int type)
        {
            IList<string> blocks = GetBlocks(type, item);
            IList<string> keys = GetWrapperKeys(type);

            for (int i = 0; i < keys.Count; i++)
            {
                html = html.Replace(keys[i], blocks[i]);
            }

            return html;
        }

        private IList<string> GetBlocks(int type, ConversionItem item)
        {
            string[] result = null;

            switch (type)
            {
                case MaxiPlayer:
                case MaxiPlayerPlus:
                {
                    // A relative link with a forward slash, built from the file name after
                    // MoveVideoFiles, which matches where the file now sits.
                    string videoSource = string.Format("video/{0}", Path.GetFileName(item.OutFilePath));

                    // By index, the first wrapper key gets the video path and the sixth
                    // ({ReplaceableWrapperRelatedVideos}) gets the title; every other wrapper
                    // placeholder is removed by replacing it with an empty string.
                    result = new string[]
                    {
                        videoSource,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        GetTitle(item),
                        string.Empty,
                        string.Empty
                    };
                    break;
                }
            }

            return result;
        }

        private IList<string> GetWrapperKeys(int type)
        {
            string[] result = null;

            switch (type)
            {
                case MaxiPlayer:
                case MaxiPlayerPlus:
                {
                    result = new string[]
                    {
                        "{ReplaceableJSHDWrapper}",
                        "{ReplaceableJSHDAlternativeWrapper}",
                        "{ReplaceableJSWrapperArrayOfVideoSource}",
                        "{ReplaceableWrapperVideoItemLink}",
                        "{ReplaceableWrapperVideoItemStream}",
                        "{ReplaceableWrapperRelatedVideos}",
                        "{ReplaceableWrapperThumbnails}",		// thumbnails
                        "{ReplaceableWrapperVideoItemStreamAlternativeExp}"
                    };
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the video folder if needed, then moves each item's file into it and updates
        /// OutFilePath so later steps see the new location.
        /// </summary>
        private void MoveVideoFiles()
        {
            string videoDir = Path.Combine(this.packageOutputPath, "video");

            if (!Directory.Exists(videoDir))
            {
                Directory.CreateDirectory(videoDir);
            }

            foreach (ConversionItem item in this.conversionItems)
            {
                string fileName = item.OutFilePath;

                // Only the target name changes: "a&b.mp4" is moved to video/a_b.mp4, while the
                // source is still read from the original path.
                if (fileName.Contains("&"))
                {
                    fileName = fileName.Replace('&', '_');
                }

                string newPath = Path.Combine(videoDir, Path.GetFileName(fileName));

                // When a file with that name already exists, the target name is passed through
                // FileUtils.AppendIndexToFileName before the move.
                if (File.Exists(newPath))
                {
                    newPath = FileUtils.AppendIndexToFileName(newPath);
                }

                File.Move(item.OutFilePath, newPath);
                item.OutFilePath = newPath;
            }
        }

        /// <summary>
        /// Maps the color remainder to the name used in license resource keys; 5 and 6 map to the
        /// player names, and any value outside 1 to 7 falls back to "MAXI".
        /// </summary>
        private string GetColorName(int color)
        {
            switch (color)
            {
                case 1: return "COLOR1";
                case 2: return "COLOR2";
                case 3: return "COLOR3";
                case 4: return "COLOR4";
                case MaxiPlayer: return "MAXI";
                case MaxiPlayerPlus: return "MULTIEXP";
                case 7: return "COLOR7";
                default: return "MAXI";
            }
        }

        /// <summary>
        /// Any type other than 6 gets the Maxi expander script.
        /// </summary>
        private string GetResourceExpanderScript(int type)
        {
            switch (type)
            {
                case MaxiPlayer: return Properties.Resources.MaxiPlayerResourceExpanderScript;
                case MaxiPlayerPlus: return Properties.Resources.MultiPlayerResourceExpanderScript;
                default: return Properties.Resources.MaxiPlayerResourceExpanderScript;
            }
        }

        private IList<string> GetChangeableKeys(int type)
        {
            string[] result = null;

            switch (type)
            {
                case MaxiPlayer:
                {
                    result = new string[]
                    {
                        "{ReplaceableVideoFileName}",
                        "{ReplaceableVideoWidth}",
                        "{ReplaceableGuidesUrl}",
                        "{ReplaceableChangeableBlock}",
                        "{ReplaceableNoScript}",
                        "{ReplaceableOutputPath}",
                        "{ReplaceableGuidesUrl2}",
                        "{ReplaceableLinkText}"
                    };
                    break;
                }
                case MaxiPlayerPlus:
                {
                    result = new string[]
                    {
                        "{ReplaceableVideoFileName}",
                        "{ReplaceableVideoWidth}",
                        "{ReplaceableGuidesUrl}",
                        "{ReplaceableConfigureBlock}",
                        "{ReplaceableChangeableBlock}",
                        "{ReplaceableNoScript}",
                        "{ReplaceableOutputPath}",
                        "{ReplaceableGuidesUrl2}",
                        "{ReplaceableLinkText}"
                    };
                    break;
                }
            }

            return result;
        }

        private IList<string> GetChangeableValues(int type)
        {
            string[] result = null;

            // 640 is kept whenever the first item's width can't be read: no items, or Info not a
            // ConversionInfo. The empty catch swallows every exception here, but
            // conversionItems[0] is read again below outside the try, so the values need at least
            // one item.
            int width = 640;
            try { width = (conversionItems[0].Info as ConversionInfo).OriginalVideoWidth; }
            catch { }

            string noScript = NetUtils.GetNoScriptData();

            switch (type)
            {
                case MaxiPlayer:
                {
                    // The order must match GetChangeableKeys for the same type, e.g. GetChunk's
                    // block sits at index 3 for MaxiPlayer and at index 4 for MaxiPlayerPlus.
                    result = new string[]
                    {
                        Path.GetFileName(conversionItems[0].OutFilePath),
                        width.ToString(),
                        GetOpenHtmlGuidesUrl(),
                        GetChunk(type),
                        noScript,
                        packageOutputPath,
                        GetOpenHtmlGuidesUrl2(),
                        Functions.GetBrareniaLinkText()
                    };
                    break;
                }
                case MaxiPlayerPlus:
                {
                    result = new string[]
                    {
                        Path.GetFileName(conversionItems[0].OutFilePath),
                        width.ToString(),
                        GetOpenHtmlGuidesUrl(),
                        Properties.Resources.ResourceManager.GetString("configureBlock.playerPlus"),
                        GetChunk(type),
                        noScript,
                        packageOutputPath,
                        GetOpenHtmlGuidesUrl2(),
                        Functions.GetBrareniaLinkText()
                    };
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches one resource object per package key, in the package's key order.
        /// ResourceManager.GetObject returns null for a name it does not know, so an unknown key
        /// adds a null entry.
        /// </summary>
        private IList<object> FillResources(IList<string> replaceableKeys, int type)
        {
            IList<object> resources = new List<object>();

            foreach (string s in this.package.Keys)
            {
                resources.Add(Properties.Resources.ResourceManager.GetObject(GetResourceKey(s, type)));
            }

            return resources;
        }

        /// <summary>
        /// Only "{LICENSE_KEY}" is renamed; every other key is used as the resource name unchanged.
        /// For playerColor 503 with autoplay mode 1 the result is "LICENSE_KEY_COLOR3_1".
        /// </summary>
        private string GetResourceKey(string key, int type)
        {
            int color = (type % 100);

            if (!key.Equals("{LICENSE_KEY}"))
            {
                return key;
            }

            return string.Format("LICENSE_KEY_{0}_{1}", GetColorName(color), this.autoplayback);
        }

        /// <summary>
        /// Uses the Title tag with double quotes removed, or the file name without its extension
        /// when there is no TagsInfo or its title is empty.
        /// </summary>
        private string GetTitle(ConversionItem item)
        {
            TagsInfo tags = item.Info as TagsInfo;
            if (tags != null && !string.IsNullOrEmpty(tags.Title))
            {
                return tags.Title.Replace(@"""", "");
            }

            return Path.GetFileNameWithoutExtension(item.OutFilePath);
        }

        /// <summary>
        /// Follows the same rule as GetTitle, but reads the Comment tag.
        /// </summary>
        private string GetComment(ConversionItem item)
        {
            TagsInfo tags = item.Info as TagsInfo;
            if (tags != null && !string.IsNullOrEmpty(tags.Comment))
            {
                return tags.Comment.Replace(@"""", "");
            }

            return Path.GetFileNameWithoutExtension(item.OutFilePath);
        }

        /// <summary>
        /// Adds a trailing slash to the localized root URL if it lacks one, then appends the guides
        /// part and the page name; the 2 variant differs only in the page name.
        /// </summary>
        private string GetOpenHtmlGuidesUrl()
        {
            string url = LocaleUtils.FormatBrareniaStringWithCultureName(BrareniaUrls.CompanyRootUrlLangTemplate, false, 0);
            if (url.ToCharArray()[(url.Length - 1)] != '/')
            {
                url = (url + "/");
            }

            return (url + BrareniaUrls.GuidesUrlPart + "convertvideo.html");
        }

        private string GetOpenHtmlGuidesUrl2()
        {
            string url = LocaleUtils.FormatBrareniaStringWithCultureName(BrareniaUrls.CompanyRootUrlLangTemplate, false, 0);
            if (url.ToCharArray()[(url.Length - 1)] != '/')
            {
                url = (url + "/");
            }

            return (url + BrareniaUrls.GuidesUrlPart + "convertvideo_e.html");
        }
    }
}
