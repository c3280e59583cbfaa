// Stand-in for the media downloader component's type library
// (AlnoZa.BRARENIAVideoDownloader_TYPES): the web media formats it reports. Nothing here downloads.
namespace AlnoZa.BRARENIAVideoDownloader_TYPES
{
	public enum WebMediaFormatType
	{
		Unknown,
		FLV,
		MP4_H264,
		WMV,
		M4V_MP4V,
	}
}
