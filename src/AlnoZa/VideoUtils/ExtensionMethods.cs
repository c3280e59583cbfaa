/*
 * Converts media container type values into short uppercase display labels, returning null for any
 * value that has no matching case.
 */
using AlnoZa.VideoFileToIPOD;

namespace AlnoZa.VideoUtils
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Takes the value as an ordinary argument and returns a fixed label per case; for example,
		/// cm_M2TS yields "M2TS".
		/// </summary>
		public static string AsString
			( TDVSMediaContainerType value )
		{
			switch( value )
			{
				// The unknown value still gets a real label, so only values outside the listed
				// cases produce null.
				case TDVSMediaContainerType.cm_Unknown:
					return "Unknown";

				case TDVSMediaContainerType.cm_3GP:
					return "3GP";

				case TDVSMediaContainerType.cm_AVI:
					return "AVI";

				case TDVSMediaContainerType.cm_DVD:
					return "DVD";

				case TDVSMediaContainerType.cm_FLV:
					return "FLV";

				case TDVSMediaContainerType.cm_IMAGE2:
					return "IMAGE2";

				case TDVSMediaContainerType.cm_MKV:
					return "MKV";

				case TDVSMediaContainerType.cm_MP3:
					return "MP3";

				case TDVSMediaContainerType.cm_MP4:
					return "MP4";

				case TDVSMediaContainerType.cm_OGG:
					return "OGG";

				case TDVSMediaContainerType.cm_PSP:
					return "PSP";

				case TDVSMediaContainerType.cm_SWF:
					return "SWF";

				case TDVSMediaContainerType.cm_ASF:
					return "ASF";

				case TDVSMediaContainerType.cm_WAV:
					return "WAV";

				case TDVSMediaContainerType.cm_FLAC:
					return "FLAC";

				case TDVSMediaContainerType.cm_VOB:
					return "VOB";

				case TDVSMediaContainerType.cm_MOV:
					return "MOV";

				case TDVSMediaContainerType.cm_M2TS:
					return "M2TS";

				// Reached by any value without a case, such as an integer cast to the enum type,
				// so callers must handle a null label.
				default:
					return null;
			}
		}
	}
}
