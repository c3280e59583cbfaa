/*
 * Builds an HTML player package for converted media items. Init must run first to set the output
 * folder, then Add queues items. Generate renames output files whose names contain '&', builds a
 * Package from an embedded expander script, supplies resource objects looked up from the package's
 * keys, sets keys and page texts as changeable values, and creates the directories and index.html.
 * The playerColor argument packs two numbers: the hundreds give a layout index and the remainder a
 * color scheme, so 103 means layout 1 with color 3. Only layout 1 produces keys, page texts and a
 * color-specific style sheet.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AlnoZa.AppFxApi;
using AlnoZa.HtmlGeneratorApi;
using AlnoZa.FlashHtmlGenerator.Properties;
using AlnoZa.Utils;
using System.Runtime.CompilerServices;

namespace AlnoZa.FlashHtmlGenerator
{
    public class HtmlGenerator : IHtmlGenerator
    {
        /// <summary>
        /// Only Init sets this flag, and Generate throws InitException while it is false.
        /// </summary>
        private bool _initialized = false;
		private string mOutputPath;

        /// <summary>
        /// Add fills this list, and only the first item feeds the page texts.
        /// </summary>
        private IList<ConversionItem> mConversionItems;

		private static Random mRandom = new Random();
        private Package mPackage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HtmlGenerator() 
		{
			mConversionItems = new List<ConversionItem>();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(string outputPath, HtmlGenerationSettings settings)
        {
			this.Init(outputPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(string outputPath)
		{
			mOutputPath = outputPath;

			// Null or empty paths are kept as they are but still count as initialized. "out"
			// becomes "out\" and "out/" stays unchanged, so later concatenation always starts a
			// new path segment.
			if (!String.IsNullOrEmpty(mOutputPath) && !mOutputPath.EndsWith("\\") && !mOutputPath.EndsWith("/"))
			{
				mOutputPath += "\\";
			}

			_initialized = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object item)
		{
			// The as cast stores any object that is not a ConversionItem as null.
			mConversionItems.Add(item as ConversionItem);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Generate(int playerColor)
		{	
			if (_initialized)
			{
                // Renaming must come first, because the page texts below read each item's updated
                // OutFileName.
                collectConvertedFiles();

                mPackage = new Package();
                // Package.Init must run before generateResourceFiles, because that method iterates
                // mPackage.Keys.
                mPackage.Init(Resources.ResourceExpanderScript, mOutputPath);
                mPackage.SetResourceFiles(generateResourceFiles(new List<string> { "style.css" }, playerColor));

                // Integer division drops the color part, so 103 / 100 gives layout 1.
                int index = playerColor / 100;

                IList<string> paramKeys = getParamKeys(index);

                IList<string> pageTexts = generatePageTexts(index);

                mPackage.SetChangeableValues(paramKeys, pageTexts);
                mPackage.CreateDirs();
                mPackage.CreateFiles(new List<string> { "index.html" });
            }
            else
            {
                throw new InitException("Output directory has not been set");
            }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void collectConvertedFiles()
        {
            foreach (ConversionItem item in mConversionItems)
            {
                string sourceFileName = item.OutFileName;
                string destinationFileName = sourceFileName;

                // Any '&' in an output file name, not in its folder, becomes '_'. If that name is
                // already taken, an index is appended so no existing file is overwritten. The file
                // is then moved and the item updated to point at it.
                if (Path.GetFileName(sourceFileName).Contains("&"))
                {
                    destinationFileName = Path.Combine(Path.GetDirectoryName(sourceFileName), Path.GetFileName(sourceFileName).Replace('&', '_'));

                    if (File.Exists(destinationFileName))
                    {
                        destinationFileName = FileUtils.AppendIndexToFileName(destinationFileName);
                    }

                    File.Move(sourceFileName, destinationFileName);

                    item.OutFileName = destinationFileName;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getColorName(int index)
        {
            // The color number comes from playerColor % 100, for example 3 from 103.
            switch (index)
            {
                case 1: return "gray_and_gold";
                case 2: return "gray_and_green";
                case 3: return "gray_and_orange";
                case 4: return "gray_and_purple";
                case 5: return "gray_and_red";
                case 6: return "black_and_gray";
                case 7: return "black_and_white";
                default: return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<string> getParamKeys(int index)
        {
            string[] output = null;

            // Any other layout returns null rather than an array.
            if (index == 1)
            {
                output = new string[] {
                    "",
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                };
            }

            return output;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<string> generatePageTexts(int index)
        {
            string[] pageTexts = null;

            // With no queued items, mConversionItems[0] throws ArgumentOutOfRangeException.
            // Layouts other than 1 return null.
            if (index == 1)
            {
                string noScriptTextOut = AlnoZa.Utils.NetUtils.GetNoScriptData();

                // Seven entries, matching the seven keys from getParamKeys. The first entry uses
                // forward slashes, so "a\b.swf" becomes "a/b.swf".
                pageTexts = new string[] {
                    mConversionItems[0].OutFileName.Replace("\\", "/"),
                    Path.GetFileName(mConversionItems[0].OutFileName),
                    getBaseMediaFileNameOfIndex(mConversionItems[0]),
                    getTitleOfMediaFileOfIndex(mConversionItems[0]),
                    mOutputPath,
                    getUrlOfToolsWeb(),
                    noScriptTextOut
                };
            }

            return pageTexts;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<object> generateResourceFiles(IList<string> replaceableKeys, int playerColor)
        {
            IList<object> output = new List<object>();

            foreach (string key in mPackage.Keys)
            {
                // Each package key is first passed through substituteKey, then looked up by name.
                // ResourceManager.GetObject returns null for a name it lacks, so the list keeps
                // one entry per key in key order.
                output.Add(Resources.ResourceManager.GetObject(substituteKey(key, playerColor)));
            }

            return output;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string substituteKey(string key, int playerColor)
        {
            int index = playerColor / 100;
            // For 105, index is 1 and colorIndex is 5, which selects "gray_and_red" for the style
            // sheet key.
            int colorIndex = playerColor % 100;

            // Outside layout 1 every key is used as given.
            if (index != 1)
            {
                return key;
            }

            if (key.Equals("style.css"))
            {
                // Formatting with "{0}" yields the color name itself.
                return String.Format("{0}", getColorName(colorIndex));
            }

            return key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getBaseMediaFileNameOfIndex(ConversionItem conversionItem)
        {
            // Info may hold another type or null, and both cases fall back to the file name.
            TagsInfo tagsInfo = conversionItem.Info as TagsInfo;

            if (null != tagsInfo)
            {
                if (!String.IsNullOrEmpty(tagsInfo.Artist))
                {
                    // Each '$' is doubled, so "A$B" becomes "A$$B".
                    return tagsInfo.Artist.Replace("$","$$");
                }
            }

            // For "C:\out\song.swf" this returns "song".
            return Path.GetFileNameWithoutExtension(conversionItem.OutFileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getTitleOfMediaFileOfIndex(ConversionItem conversionItem)
        {
            TagsInfo tagsInfo = conversionItem.Info as TagsInfo;

            if (null != tagsInfo)
            {
                if (!String.IsNullOrEmpty(tagsInfo.Title))
                {
                    // Same '$' doubling as for the artist.
                    return tagsInfo.Title.Replace("$", "$$");
                }
            }

            return Path.GetFileNameWithoutExtension(conversionItem.OutFileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getUrlOfToolsWeb()
        {
            // The localized root URL is built from a template with the current culture name.
            string urlOfToolsWeb = LocaleUtils.FormatBrareniaStringWithCultureName(BrareniaUrls.CompanyRootUrlLangTemplate, false, 0);

            // This keeps exactly one slash before the guides part, so "x.com/en" and "x.com/en/"
            // both become "x.com/en/" before concatenation.
            if (urlOfToolsWeb[urlOfToolsWeb.Length - 1] != '/')
            {
                urlOfToolsWeb += "/";
            }

            urlOfToolsWeb = String.Concat(urlOfToolsWeb, BrareniaUrls.GuidesUrlPart);

            return urlOfToolsWeb;
        }
    }
}
