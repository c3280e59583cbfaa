/*
 * Mirrors the canonical WAVE header field by field; with sequential layout, four-byte ints and
 * two-byte shorts add up to 44 bytes with no padding.
 */
namespace AlnoZa.DiscBurnerApi.MediaFormatSpec
{
    public struct WAV_HEADER
    {                   // WAV Header Structure
        public int chunkID;
        public int chunkSize;
        public int format;
        public int formatChunkId;
        public int formatChunkSize;
        public short audioFormat;
        public short numChannels;
        public int sampleRate;
        /// <summary>
        /// In WAVE, byteRate is sampleRate times blockAlign, for example 44100 × 4 = 176400 for
        /// 16-bit stereo.
        /// </summary>
        public int byteRate;
        public short blockAlign;
        public short bitsPerSample;
        public int dataChunkId;
        public int dataChunkSize;
    };
}
