/*
 * Holds one audio stream's settings as eight 4-byte fields in declared order, so with Pack = 4 the
 * struct is 32 bytes with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
    [Guid("A566316A-72EF-4638-9E32-B93FBC58E093")]
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct TDVSAudioStreamOptions
    {
        public int nId;
        public int nIndex;
        public int nBitRate;
        public int nSampleRate;
        public int nChannels;
        public int nSampleFormat;
        public int nNativeFormatType;
        public TDVSAudioFormatType nFormatType;
    }
}
