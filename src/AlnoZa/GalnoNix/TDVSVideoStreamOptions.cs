/*
 * Holds one video stream's settings in declared order with 8-byte packing. The double dFrameRate
 * follows five 4-byte ints (20 bytes), so it is padded to offset 24.
 */
using System;
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
    [Guid("60817ECB-DA53-4977-B8F0-E40F8E18ACE6")]
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TDVSVideoStreamOptions
    {
        public int nId;
        public int nIndex;
        public int nWidth;
        public int nHeight;
        public int nBitRate;
        public double dFrameRate;
        public int nPixelFormat;
        public int nNativeFormatType;
        public TDVSVideoFormatType nFormatType;
        public EMediaContainerType nContainerType;
        public EVideoCodecType nVideoCodecType;
    }
}
