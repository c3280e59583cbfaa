/*
 * Keeps a two-way mapping between web media formats and file extensions. The static constructor
 * fills both maps once, and each lookup falls back to Unknown or "." when nothing matches.
 */
using System.Collections.Generic;

using AlnoZa.BRARENIAVideoDownloader_TYPES;

namespace AlnoZa.MediaDownloaderEngine
{
    public static class Helpers
    {
        public static Dictionary<WebMediaFormatType, string> FormatToExtDict = new Dictionary<WebMediaFormatType, string>();
        public static Dictionary<string, WebMediaFormatType> ExtToFormatDict = new Dictionary<string, WebMediaFormatType>();

        static Helpers()
        {
            FormatToExtDict.Add(WebMediaFormatType.FLV, Utils.VideoDefs.GetFormatExt(Utils.VideoDefs.VideoFormatType.FLV));
            FormatToExtDict.Add(WebMediaFormatType.MP4_H264, Utils.VideoDefs.GetFormatExt(Utils.VideoDefs.VideoFormatType.MP4_H264_AAC));
            FormatToExtDict.Add(WebMediaFormatType.WMV, Utils.VideoDefs.GetFormatExt(Utils.VideoDefs.VideoFormatType.WMV));
            FormatToExtDict.Add(WebMediaFormatType.M4V_MP4V, Utils.VideoDefs.GetFormatExt(Utils.VideoDefs.VideoFormatType.MP4_MP4V_AAC));
            FormatToExtDict.Add(WebMediaFormatType.Unknown, ".mpg");
            // The reverse map is built from the forward one, so every extension must be distinct:
            // a duplicate would make Add throw and fail type initialization.
            foreach (KeyValuePair<WebMediaFormatType, string> item in FormatToExtDict)
            {
                ExtToFormatDict.Add(item.Value, item.Key);
            }
        }

        public static WebMediaFormatType GetFormatByExt(string ext)
        {
            // Lookup is an exact, case-sensitive match. A missing or null extension throws, is
            // caught and gives Unknown, and so does ".mpg".
            try
            {
                return ExtToFormatDict[ext];
            }
            catch
            { }
            return WebMediaFormatType.Unknown;
        }

        public static WebMediaFormatType GuessFormatByExt(string ext)
        {
            return GetFormatByExt(ext);
        }

        public static string GetExtByFormat(WebMediaFormatType format)
        {
            // Formats not added in the static constructor fall through to ".".
            try
            {
                return FormatToExtDict[format];
            }
            catch
            { }
            return ".";
        }
    }
}
