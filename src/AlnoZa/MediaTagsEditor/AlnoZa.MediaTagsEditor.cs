/*
 * Declares the value types that describe media tags across an interop boundary: enums for picture
 * formats, tag frames and tag container formats, and a flat struct of common tag fields marshaled
 * as BSTR strings plus integers. Each type carries a fixed Guid attribute so its identity stays
 * stable for unmanaged callers. The numeric enum values and the struct's field order form the
 * contract with unmanaged code, so changing either changes what the other side reads.
 */
namespace AlnoZa.MediaTagsEditor
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Values are implicit after UNKNOWN = 0, so PNG is 1 and JPEG is 2; reordering or inserting
	/// members changes the numbers that cross the interop boundary.
	/// </summary>
	[Guid("38147475-7744-447B-997B-6E26F94F521F")]
	public enum TMediaImageFormatType : int
	{
		/// <summary>
		///		Unknown
		/// </summary>
		MIMAGE_FORMAT_TYPE_UNKNOWN = 0,
		/// <summary>
		///		"PNG"
		/// </summary>
		MIMAGE_FORMAT_TYPE_PNG,
		/// <summary>
		///		"JPEG"
		/// </summary>
		MIMAGE_FORMAT_TYPE_JPEG
	}

	[Guid("E77E35D4-082C-43DE-A920-0C7925143956")]
	public enum TMediaFrameType : int
	{
		/// <summary>
		/// No member has an explicit value, so each takes its position: UNKNOWN is 0,
		/// AUDIO_ENCRYPTION 1, ALBUM 24, YEAR 61 and USER_DEFINED_URL_LINK_FRAME 74. Inserting a
		/// member anywhere renumbers every later one.
		/// </summary>
		MFRAME_TYPE_UNKNOWN,

		MFRAME_TYPE_AUDIO_ENCRYPTION,
		MFRAME_TYPE_ATTACHED_PICTURE,
		MFRAME_TYPE_COMMENTS,
		MFRAME_TYPE_COMMERCIAL_FRAME,
		MFRAME_TYPE_ENCRYPTION_METHOD_REGISTRATION,
		MFRAME_TYPE_EQUALIZATION,
		MFRAME_TYPE_EVENT_TIMING_CODES,
		MFRAME_TYPE_GENERAL_ENCAPSULATED_OBJECT,
		MFRAME_TYPE_GROUP_IDENTIFICATION_REGISTRATION,
		MFRAME_TYPE_INVOLVED_PEOPLE_LIST,
		MFRAME_TYPE_LINKED_INFORMATION,
		MFRAME_TYPE_MUSIC_CD_IDENTIFIER,
		MFRAME_TYPE_MPEG_LOCATION_LOOKUP_TABLE,
		MFRAME_TYPE_OWNERSHIP_FRAME,
		MFRAME_TYPE_PRIVATE_FRAME,
		MFRAME_TYPE_PLAY_COUNTER,
		MFRAME_TYPE_POPULARIMETER,
		MFRAME_TYPE_POSITION_SYNCHRONISATION_FRAME,
		MFRAME_TYPE_RECOMMENDED_BUFFER_SIZE,
		MFRAME_TYPE_RELATIVE_VOLUME_ADJUSTMENT,
		MFRAME_TYPE_REVERB,
		MFRAME_TYPE_SYNCHRONIZED_TEXT,
		MFRAME_TYPE_SYNCHRONIZED_TEMPO_CODES,

		MFRAME_TYPE_ALBUM,
		MFRAME_TYPE_BEATS_PER_MINUTE,
		MFRAME_TYPE_COMPOSER,
		MFRAME_TYPE_CONTENT_TYPE_OR_GENRE,
		MFRAME_TYPE_COPYRIGHT,
		MFRAME_TYPE_DATE,
		MFRAME_TYPE_PLAYLIST_DELAY,
		MFRAME_TYPE_ENCODED_BY,
		MFRAME_TYPE_TEXT_WRITER,
		MFRAME_TYPE_FILE_TYPE,
		MFRAME_TYPE_TIME,
		MFRAME_TYPE_CONTENT_GROUP_DESCRIPTION,
		MFRAME_TYPE_TITLE,
		MFRAME_TYPE_SUBTITLE,
		MFRAME_TYPE_INITIAL_KEY,
		MFRAME_TYPE_LANGUAGES,
		MFRAME_TYPE_LENGTH,
		MFRAME_TYPE_MEDIA_TYPE,
		MFRAME_TYPE_ORIGINAL_ALBUM,
		MFRAME_TYPE_ORIGINAL_FILENAME,
		MFRAME_TYPE_ORIGINAL_TEXT_WRITERS,
		MFRAME_TYPE_ORIGINAL_ARTISTS,
		MFRAME_TYPE_ORIGINAL_RELEASE_YEAR,
		MFRAME_TYPE_FILE_OWNER,
		MFRAME_TYPE_LEAD_PERFORMERS,
		MFRAME_TYPE_BAND_ACCOMPANIMENT,
		MFRAME_TYPE_CONDUCTOR,
		MFRAME_TYPE_INTERPRETED_BY,
		MFRAME_TYPE_PART_OF_A_SET,
		MFRAME_TYPE_PUBLISHER,
		MFRAME_TYPE_TRACK_NUMBER,
		MFRAME_TYPE_RECORDING_DATES,
		MFRAME_TYPE_INTERNET_RADIO_STATION_NAME,
		MFRAME_TYPE_INTERNET_RADIO_STATION_OWNER,
		MFRAME_TYPE_SIZE,
		MFRAME_TYPE_INTERNATIONAL_STANDARD_RECORDING_CODE,
		MFRAME_TYPE_SOFTWARE_HARDWARE_AND_SETTINGS_USED_FOR_ENCODING,
		MFRAME_TYPE_YEAR,

		MFRAME_TYPE_USER_DEFINED_TEXT_INFORMATION_FRAME,

		MFRAME_TYPE_UNIQUE_FILE_IDENTIFIER,
		MFRAME_TYPE_TERMS_OF_USE,
		MFRAME_TYPE_UNSYCHRONIZED_TEXT_TRANSCRIPTION,

		MFRAME_TYPE_COMMERCIAL_INFORMATION,
		MFRAME_TYPE_COPYRIGHT_LEGAL_INFORMATION,
		MFRAME_TYPE_OFFICIAL_AUDIO_FILE_WEBPAGE,
		MFRAME_TYPE_OFFICIAL_ARTIST_WEBPAGE,
		MFRAME_TYPE_OFFICIAL_AUDIO_SOURCE_WEBPAGE,
		MFRAME_TYPE_OFFICIAL_INTERNET_RADIO_STATION_HOMEPAGE,
		MFRAME_TYPE_PAYMENT,
		MFRAME_TYPE_PUBLISHERS_OFFICIAL_WEBPAGE,
		MFRAME_TYPE_USER_DEFINED_URL_LINK_FRAME
	}
   
	[Guid("352283ED-25BA-49D7-8D7F-54B6FBF9B52E")]
	public enum TMediaTagFormatType : int
	{
		/// <summary>
		/// The members that follow run from APE at 1 to XIPH at 6; the trailing comma after XIPH is
		/// legal C# and adds no member.
		/// </summary>
		MTAG_FORMAT_TYPE_UNKNOWN = 0,

		MTAG_FORMAT_TYPE_APE,
		MTAG_FORMAT_TYPE_ASF,
		MTAG_FORMAT_TYPE_ID3V1,
		MTAG_FORMAT_TYPE_ID3V2,
		MTAG_FORMAT_TYPE_MP4,
		MTAG_FORMAT_TYPE_XIPH,
	}

	/// <summary>
	/// Sequential layout keeps the declared field order in unmanaged memory, and Pack = 4 caps
	/// alignment at four bytes. Seven BSTR pointers and then three ints give 28 + 12 = 40 bytes in
	/// a 32-bit process and 56 + 12 = 68 bytes in a 64-bit one, with no padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	[Guid("978CF4CF-1D49-4BF5-8EC3-EA8B6913828F")]
	public struct TSimpleMediaTag
	{
		/// <summary>
		/// Each BStr field is marshaled as a pointer to a length-prefixed BSTR, so every string
		/// field takes the size of one pointer in the struct.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string		strTitle;

		[MarshalAs(UnmanagedType.BStr)]
		public string		strArtist;

		[MarshalAs(UnmanagedType.BStr)]
		public string		strAlbum;

		[MarshalAs(UnmanagedType.BStr)]
		public string		strComment;

		[MarshalAs(UnmanagedType.BStr)]
		public string		strGenre;

		[MarshalAs(UnmanagedType.BStr)]
		public string		strRating;
        
		[MarshalAs(UnmanagedType.BStr)]
		public string		strCopyright;
        
		/// <summary>
		/// The three ints follow all the string pointers, so their offsets depend on pointer size:
		/// nYear sits at offset 28 in a 32-bit process and at 56 in a 64-bit one.
		/// </summary>
		public int			nYear;

		public int			nTrack;

		public int			nTag;
	}
}
