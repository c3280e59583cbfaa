/*
 * Builds a skinned HTML player page for converted flash files. Callers call Init with an output
 * path, Add conversion items, then call Generate. Generate renames outputs whose file name holds
 * '&'. It then loads a Package with resources chosen by key and color, and pairs eight template
 * fragments with eight values taken from the first item. Last, it has the package write its
 * directories and files. playerColor carries the skin in its hundreds and a color variant in the
 * remainder, so 103 means skin 1, color 3.
 */
using AlnoZa.AppFxApi;
using AlnoZa.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AlnoZa.FlashHtmlGenerator
{
    public class HtmlGenerator : HtmlGeneratorApi.IHtmlGenerator
    {
        /// <summary>
        /// Set only by Init. Generate throws InitException until it is set.
        /// </summary>
        private bool isInitialized;
        private string outputPath;
        private IList<ConversionItem> items = new List<ConversionItem>();
        /// <summary>
        /// Shared by every instance. getLinkInfo uses it to pick one registry link.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Replaced on each Generate call. getReplaceableAndResourceFileContents reads its Keys, so
        /// it must be created and initialized first.
        /// </summary>
        private Package package;

        public void Init(string outputPath, HtmlGeneratorApi.HtmlGenerationSettings settings)
        {
            this.Init(outputPath);
        }

        /// <summary>
        /// The suffix is joined by plain concatenation with no separator: "C:\out\" becomes
        /// "C:\out\Player.html", but "C:\out" becomes "C:\outPlayer.html". A path ending in either
        /// casing of player.html is kept, and a null or empty path is stored unchanged.
        /// </summary>
        public void Init(string outputPath)
        {
            if (!(string.IsNullOrEmpty(outputPath) || outputPath.EndsWith("Player.html") || outputPath.EndsWith("player.html")))
            {
                outputPath += "Player.html";
            }
            this.isInitialized = true;
            this.outputPath = outputPath;
        }

        public void Add(object item)
        {
            this.items.Add(item as ConversionItem);
        }

        public void Generate(int playerColor)
        {
            if (!this.isInitialized)
            {
                throw new InitException("Failed to find flash files to include in the player");
            }
            // Renaming must come first, because generateFlashListStringBy reads
            // items[0].OutFileName and has to see the new path.
            this.renameFlashFiles();
            this.package = new Package();
            this.package.Init(Properties.Resources.ResourceExpanderScript, this.outputPath);
            this.package.SetResourceFiles(this.getReplaceableAndResourceFileContents(new List<string> { "html_skinableplayer_nogtm" }, playerColor));
            // For example, 250 gives skin 2, and any value below 100 gives skin 0. For any skin
            // other than 1, both lists passed to SetChangeableValues are null.
            int skin = playerColor / 100;
            this.package.SetChangeableValues(this.getNeededReplaceableKeys(skin), this.generateFlashListStringBy(skin));
            this.package.CreateDirs();
            this.package.CreateFiles(new List<string> { "html_skinableplayer_nogtm" });
        }

        /// <summary>
        /// OutFileName is updated only after a successful move. If File.Move throws, Generate
        /// stops, and items already handled stay renamed.
        /// </summary>
        private void renameFlashFiles()
        {
            foreach (ConversionItem item in this.items)
            {
                string outFileName = item.OutFileName;
                if (!Path.GetFileName(outFileName).Contains("&"))
                {
                    continue;
                }
                // Each '&' of the file name, not of its folder, becomes '_'. If that name is already
                // taken, an index is appended so an existing file is not overwritten.
                outFileName = Path.Combine(Path.GetDirectoryName(outFileName), Path.GetFileName(outFileName).Replace('&', '_'));
                if (File.Exists(outFileName))
                {
                    outFileName = FileUtils.AppendIndexToFileName(outFileName);
                }
                File.Move(item.OutFileName, outFileName);
                item.OutFileName = outFileName;
            }
        }

        /// <summary>
        /// Only remainders 1 to 7 map to their own color strings. Every other value, 0 included,
        /// falls to the default. The result is used only to build a resource name.
        /// </summary>
        private string getVertColor(int playerColor)
        {
            switch (playerColor)
            {
                case 1:
                {
                    return "#999";
                }
                case 2:
                {
                    return "#800080";
                }
                case 3:
                {
                    return "#FFFFA5";
                }
                case 4:
                {
                    return "#A50021";
                }
                case 5:
                {
                    return "#D2691E";
                }
                case 6:
                {
                    return "#008080";
                }
                case 7:
                {
                    return "#2F4F4F";
                }
                default:
                {
                    return "#6D6D6D";
                }
            }
        }

        /// <summary>
        /// Returns null unless skin is 1. The package pairs these literal fragments with the values
        /// from generateFlashListStringBy by position, so their order must match.
        /// </summary>
        private IList<string> getNeededReplaceableKeys(int skin)
        {
            string[] replaceableKeys = null;
            if (skin == 1)
            {
                replaceableKeys = new string[8];
                replaceableKeys[0] = "\r\n <script language=\"javascript\" type= \"text/javascript\">\r\n skinOverrides[\"playerDivWidth\"] = 481; \r\n skinOverrides[\"playerDivHeight\"] = 360; \r\n skinOverrides[\"linkboxContent1\"] = \"<div class= \\\"linktext1\\\"><a  href= \\\"/guides/\\\" target= \\\"_blank\\\">##TEXT_REPLASERS_REVIEWS##</a> | <a  href= \\\"/##PROGRAMPAGE##\\\" target= \\\"_blank\\\">##TEXT_REPLASERS_HOME##</a> | <a href= \\\"/\\\" target= \\\"_blank\\\">AlnoZa</a></div>\";\r\n skinOverrides[\"brareniaLogo\"] = \"##PROG_DIR_1##/logo.gif\";\r\n skinOverrides[\"brareniaLogoFilterType\"] = \"light\";\r\n </script>\r\n <script language=\"JavaScript\" src= \"##PROG_DIR_1##/skins_ayb7Pw.js\"></script>\r\n ";
                replaceableKeys[1] = "swfobject.registerObject(\"dvsplayer\", \"10.0.22\");";
                replaceableKeys[2] = "chrome_black.png";
                replaceableKeys[3] = "&copy;2011 All rights reserved to AlnoZa Ltd.";
                replaceableKeys[4] = "\r\n ";
                replaceableKeys[5] = "#101010";
                replaceableKeys[6] = "\r\n   ";
                replaceableKeys[7] = "\r\n   ";
            }
            return replaceableKeys;
        }

        private IList<string> generateFlashListStringBy(int skin)
        {
            string[] values = null;
            if (skin == 1)
            {
                this.getLinkInfo(out string linkUrl, out string linkText);
                // Only the first added item is used, so Generate needs at least one item. This
                // array has the same eight-entry length as the one from getNeededReplaceableKeys.
                values = new string[] { this.items[0].OutFileName.Replace(@"\", "/"), Path.GetFileName(this.items[0].OutFileName), this.getArtistTitle(this.items[0]), this.getSongTitle(this.items[0]), this.outputPath, this.getGuidesPageUrl(), linkUrl, linkText };
            }
            return values;
        }

        /// <summary>
        /// Returns one resource object for each package key, in the order of Keys. It holds
        /// whatever GetObject returns for each name.
        /// </summary>
        private IList<object> getReplaceableAndResourceFileContents(IList<string> replaceableKeys, int color)
        {
            IList<object> list = new List<object>();
            foreach (string str in this.package.Keys)
            {
                list.Add(Properties.Resources.ResourceManager.GetObject(this.getResourceName(str, color)));
            }
            return list;
        }

        /// <summary>
        /// Example: color 103 with key "html_skinableplayer_nogtm" gives
        /// "html_skinableplayer_nogtm_1_#FFFFA5". Any other key or skin returns the key unchanged.
        /// </summary>
        private string getResourceName(string key, int color)
        {
            int index = color / 100;
            if (index != 1 || !key.Equals("html_skinableplayer_nogtm"))
            {
                return key;
            }
            return string.Format("html_skinableplayer_nogtm_{0}_{1}", index, this.getVertColor(color % 100));
        }

        /// <summary>
        /// Uses the tag's artist only when Info is a TagsInfo with a non-empty Artist. Otherwise it
        /// uses the output file name without its extension. Either way the result is escaped for
        /// script.
        /// </summary>
        private string getArtistTitle(ConversionItem item)
        {
            if (item.Info is TagsInfo info && !string.IsNullOrEmpty(info.Artist))
            {
                return encodeScriptString(info.Artist);
            }
            return encodeScriptString(Path.GetFileNameWithoutExtension(item.OutFileName));
        }

        /// <summary>
        /// Same fallback as getArtistTitle, but reads Title.
        /// </summary>
        private string getSongTitle(ConversionItem item)
        {
            if (item.Info is TagsInfo info && !string.IsNullOrEmpty(info.Title))
            {
                return encodeScriptString(info.Title);
            }
            return encodeScriptString(Path.GetFileNameWithoutExtension(item.OutFileName));
        }

        private static string encodeScriptString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    sb.Append(@"\\");
                }
                else if (c < ' ' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The defaults stay when the registry key has no values. Otherwise one value is chosen at
        /// random: its name becomes linkText and its data becomes linkUrl.
        /// </summary>
        private void getLinkInfo(out string linkUrl, out string linkText)
        {
            linkUrl = Path.Combine(BrareniaUrls.CompanyRootUrl, Programs.GetProgramPageUrlSubstring(Programs.ID.ADAVC));
            linkText = "videolinks.example";
            Regedit regedit = new Regedit(Programs.LINKS_REG_KEY);
            regedit.Open(false);
            int count = regedit.GetValueNames().Count;
            if (count == 0)
            {
                return;
            }
            // rnd.Next(count) yields an index from 0 to count-1, and a single value skips the
            // random draw.
            int i = (count > 1) ? rnd.Next(count) : 0;
            // Exceptions are swallowed. If GetValue throws, both defaults stay. If a later read
            // fails after linkUrl is set, linkText keeps its default while linkUrl has changed.
            try
            {
                linkUrl = regedit.GetValue(regedit.GetValueNames()[i], linkUrl);
                linkText = regedit.GetValueNames()[i];
            }
            catch (Exception)
            {
            }
        }

        private string getGuidesPageUrl()
        {
            string comRoot = LocaleUtils.FormatBrareniaStringWithCultureName(BrareniaUrls.CompanyRootUrlLangTemplate, false, 0);
            // Adds a slash only when the root lacks one, so the result is root, one slash,
            // GuidesUrlPart, then a trailing slash.
            if (comRoot[comRoot.Length - 1] != '/')
            {
                comRoot = comRoot + '/';
            }
            return comRoot + BrareniaUrls.GuidesUrlPart + "/";
        }
    }
}
