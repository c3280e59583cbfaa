/*
 * Declares a progress callback, hidden from COM, whose by-reference Cancel lets handlers write a
 * value back.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoZa.HttpVideoDownloader
{
    [ComVisible(false)]
    public delegate void _IYoutubePlayListEvents_ProgressEventHandler([In] Int32 nBytesRead, 
                [In] ref short Cancel);
}
