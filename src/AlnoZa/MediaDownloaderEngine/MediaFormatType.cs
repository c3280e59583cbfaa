/*
 * Lists media container formats as unsigned integer values.
 */
namespace AlnoZa.MediaDownloaderEngine
{
	public enum MediaFormatType : uint
	{
		/// <summary>
		/// Zero is the default value of any uninitialized field of this type.
		/// </summary>
		Unknown = 0,
		VideoMP4 = 1,
		VideoFLV = 2,
		Video3GP = 3,
	}
}
