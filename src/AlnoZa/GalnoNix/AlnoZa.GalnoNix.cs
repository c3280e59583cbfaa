/*
 * Declares managed COM interop bindings for a DVD authoring component: one creatable coclass, the
 * dual interfaces for the creator, movies, menus, buttons and wizards, and two enums of container
 * and codec ids. Every method is an extern InternalCall, so the runtime's COM interop layer
 * supplies the body and forwards the call to the native object found through the Guid attributes.
 * A failing HRESULT surfaces as a managed exception, because no method is marked PreserveSig.
 * IDVDCreator hands out CMovieParams objects from MovieGetAt and a CMenuCreator from
 * GetMenuCreator. The wizard interfaces share Apply, Close and two flags through IWizardDVDBase.
 */
namespace AlnoZa.GalnoNix {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Because the class is ComImport with a Guid, new CWizardDVDWithoutMenuClass() asks COM to
	/// create the object with that class id instead of running a managed constructor.
	/// ClassInterfaceType.None generates no automatic class interface, so callers reach the object
	/// only through the interfaces it lists.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("52A467D4-D69A-4909-973F-60A6F3B0693B")]
	[ComImport]
	public class CWizardDVDWithoutMenuClass : IWizardDVDWithoutMenu, CWizardDVDWithoutMenu, IWizardDVDBase {
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void Apply();
		/// <summary>
		/// The public virtual Apply and Close satisfy IWizardDVDWithoutMenu, which redeclares them
		/// with the same DispIds 1 and 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern void Close();
		/// <summary>
		/// These explicit implementations bind the IWizardDVDBase slots separately from the public
		/// methods above. A call made through an IWizardDVDBase reference therefore goes through
		/// that interface's own vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void IWizardDVDBase.Apply();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		extern void IWizardDVDBase.Close();
		// Properties
		extern bool IWizardDVDBase.isLoop { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
		/// <summary>
		/// Like isLoop on the line above, this flag is implemented explicitly, so it is visible
		/// only after casting the object to IWizardDVDBase. The setter's bool is marshalled inward
		/// only.
		/// </summary>
		extern bool IWizardDVDBase.isReturnToMenuAfterTitle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
	}

	/// <summary>
	/// Members are listed alphabetically, but each value is assigned explicitly, so the number
	/// identifies a container, not the position. SAME_AS_INPUT is -1 and UNKNOWN is 0. A new member
	/// needs a number not yet used; the highest so far is 26 for WebM.
	/// </summary>
	public enum EMediaContainerType {
		K_MEDIA_CONTAINER_3GP = 3,
		K_MEDIA_CONTAINER_AAC = 22,
		K_MEDIA_CONTAINER_ALAC = 20,
		K_MEDIA_CONTAINER_AMR = 24,
		K_MEDIA_CONTAINER_ASF = 13,
		K_MEDIA_CONTAINER_AVI = 2,
		K_MEDIA_CONTAINER_DVD = 8,
		K_MEDIA_CONTAINER_FLAC = 14,
		K_MEDIA_CONTAINER_FLV = 6,
		K_MEDIA_CONTAINER_JPG = 7,
		K_MEDIA_CONTAINER_M2TS = 17,
		K_MEDIA_CONTAINER_M4A = 19,
		K_MEDIA_CONTAINER_M4R = 21,
		K_MEDIA_CONTAINER_MKV = 9,
		K_MEDIA_CONTAINER_MOV = 16,
		K_MEDIA_CONTAINER_MP3 = 10,
		K_MEDIA_CONTAINER_MP4 = 1,
		K_MEDIA_CONTAINER_MPG = 25,
		K_MEDIA_CONTAINER_OGG = 11,
		K_MEDIA_CONTAINER_PSP = 4,
		/// <summary>
		/// This is the only negative value here. Code that uses these values as indexes or as
		/// unsigned numbers has to handle it apart from the rest.
		/// </summary>
		K_MEDIA_CONTAINER_SAME_AS_INPUT = -1,
		K_MEDIA_CONTAINER_SWF = 5,
		K_MEDIA_CONTAINER_UNKNOWN = 0,
		K_MEDIA_CONTAINER_VOB = 15,
		K_MEDIA_CONTAINER_WAV = 12,
		K_MEDIA_CONTAINER_WebM = 26,
		K_MEDIA_CONTAINER_WMA = 23,
		K_MEDIA_CONTAINER_WMV = 18
	}

	/// <summary>
	/// As in the container enum, values are explicit and the order of the list means nothing. The
	/// three H.264 entries are 6, 7 and 8 for baseline, main and high. -1 and 0 play the same roles
	/// as in the container enum, and the highest value is 12 for VP8.
	/// </summary>
	public enum EVideoCodecType {
		K_MEDIA_CODEC_ID_H263 = 5,
		K_MEDIA_CODEC_ID_H264_BASELINE = 6,
		K_MEDIA_CODEC_ID_H264_HIGH = 8,
		K_MEDIA_CODEC_ID_H264_MAIN = 7,
		K_MEDIA_CODEC_ID_MJPEG = 1,
		K_MEDIA_CODEC_ID_MPEG2 = 2,
		K_MEDIA_CODEC_ID_MPEG4 = 3,
		K_MEDIA_CODEC_ID_SAME_AS_INPUT = -1,
		K_MEDIA_CODEC_ID_THEORA = 11,
		K_MEDIA_CODEC_ID_UNKNOWN = 0,
		K_MEDIA_CODEC_ID_VP8 = 12,
		K_MEDIA_CODEC_ID_WMV2 = 9,
		K_MEDIA_CODEC_ID_WMV3 = 10,
		K_MEDIA_CODEC_ID_XVID = 4
	}

	/// <summary>
	/// FDual lets a client call this interface through its vtable, which this declaration uses, or
	/// by DispId through IDispatch. For a ComImport interface the declared order of methods must
	/// match the native vtable, so members must not be reordered or inserted. The gap at DispId 2
	/// is harmless because each id is given explicitly.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("206FBFDD-821E-45D4-9433-BB6B0A5F2EA6")]
	[ComImport]
	public interface IDVDCreator {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void MovieAdd([In][MarshalAs(UnmanagedType.BStr)] string FileName);
		/// <summary>
		/// MovieAdd returns no index, while this getter is addressed by position.
		/// IDVDMovieData.MovieAdd2 is the variant that reports the index a movie received.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(3)]
		CMovieParams MovieGetAt([In] int Index);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		void MovieRemoveAt([In] int Index);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		void MovieMove([In] int CurIndex, [In] int NewIndex);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		void Save([In][MarshalAs(UnmanagedType.BStr)] string FolderName);
		/// <summary>
		/// The int result is the method's native retval. An int counted in kilobytes tops out at
		/// 2,147,483,647 KB, about 2 TiB.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(7)]
		int GetEstimationSizeKB();
		/// <summary>
		/// The menu creator comes back through an out parameter, not a return value. The runtime
		/// wraps the returned interface pointer in a runtime callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(8)]
		void GetMenuCreator([MarshalAs(UnmanagedType.Interface)] out CMenuCreator pMenuCreator);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(9)]
		void SetTempDirectory([In][MarshalAs(UnmanagedType.BStr)] string Name);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(10)]
		void JumpToTitle([In] int nVal);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(11)]
		void JumpToMenu([In] int nVal);
		/// <summary>
		/// The result is returned as plain IUnknown. A caller gets a wizard interface such as
		/// IWizardDVDWithoutMenu by casting, which makes the runtime call QueryInterface and throw
		/// InvalidCastException if the object lacks that interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(12)]
		object GetWizard([In] int Type);
		/// <summary>
		/// This has the same parameter list as IMovieParams.SetVideoFormat. FrameRate is a double,
		/// so fractional rates pass through without rounding.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(13)]
		void SetVideoFormat([In] int Bitrate, [In] int Width, [In] int Height, [In] double FrameRate);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(14)]
		void SetAudioFormat([In] int Format, [In] int Bitrate, [In] int SampleRate, [In] int Channels);
	}

	/// <summary>
	/// This is the index-addressed counterpart of IMovieParams2: each method takes nMovieIndex
	/// where IMovieParams2 acts on a single movie object. Its DispIds start at 50.
	/// </summary>
	[Guid("24498B42-D7CF-4F53-A04D-BA7C385F6E4E")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	public interface IDVDMovieData {
		/// <summary>
		/// The caller supplies nTag, and pnMovieIndex receives the position the other methods here
		/// take as nMovieIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(50)]
		void MovieAdd2([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] int nTag, out int pnMovieIndex);
		/// <summary>
		/// Stream counts come back as uint and the stream getters take a uint index, so a loop from
		/// 0 to count minus 1 needs no sign conversion. The output methods take an int
		/// nInputStreamId instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(51)]
		void GetInputAudioStreamCount([In] int nMovieIndex, out uint pnStreamCount);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(52)]
		void GetInputVideoStreamCount([In] int nMovieIndex, out uint pnStreamCount);
		/// <summary>
		/// The description is written to pStreamOptions. The same type is what AddOutputAudioFormat
		/// accepts for an output.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(53)]
		void GetInputAudioStream([In] int nMovieIndex, [In] uint nStreamIndex, out TDVSAudioStreamOptions pStreamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(54)]
		void GetInputVideoStream([In] int nMovieIndex, [In] uint nStreamIndex, out TDVSVideoStreamOptions pStreamOptions);
		/// <summary>
		/// Each call passes one input stream id and one options value for the movie at nMovieIndex.
		/// ClearOutputVideoFormats is the matching call for that movie index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(55)]
		void AddOutputVideoFormat([In] int nMovieIndex, [In] int nInputStreamId, [In] TDVSVideoStreamOptions streamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(56)]
		void AddOutputAudioFormat([In] int nMovieIndex, [In] int nInputStreamId, [In] TDVSAudioStreamOptions streamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(57)]
		void ClearOutputVideoFormats([In] int nMovieIndex);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(58)]
		void ClearOutputAudioFormats([In] int nMovieIndex);
		/// <summary>
		/// The tag is an int chosen by the caller in MovieAdd2 or SetMovieTag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(59)]
		void GetMovieTag([In] int nMovieIndex, out int pnTag);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(60)]
		void SetMovieTag([In] int nMovieIndex, [In] int nTag);
	}

	/// <summary>
	/// Configures one menu button using plain int arguments, plus a BSTR file name for the border
	/// picture.
	/// </summary>
	[Guid("5195B947-6BC8-485E-A32B-6C7083CCB4E1")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IDVSButton {
		/// <summary>
		/// Width and Height follow the start point, so the rectangle is an origin plus a size. For
		/// example, (100, 50, 200, 40) spans x from 100 to 300 and y from 50 to 90.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void SetRect([In] int StartX, [In] int StartY, [In] int Width, [In] int Height);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void SetMovement([In] int Left, [In] int Up, [In] int Right, [In] int Down);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(3)]
		void SetBorder([In] int Geometry, [In] int Width, [In] int ImageColor, [In] int ActionColor, [In] int SelectColor);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		void SetBorderPicture([In][MarshalAs(UnmanagedType.BStr)] string FileName);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		void JumpToTitle([In] int Title, [In] int Chapter);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		void JumpToPage([In] int Page);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(7)]
		void SelectAudioTrack([In] int nVal);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(8)]
		void SelectSPTrack([In] int nVal);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(9)]
		void Resume();
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Exit();
	}

	/// <summary>
	/// Pages are addressed by int index. PageAdd takes a CMenuPage, and PageGetAt returns one
	/// through an out parameter. DispId 3 is unused.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("5079C958-DCC3-47D6-84D5-458E3B6DEA95")]
	[ComImport]
	public interface IMenuCreator {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void PageAdd([In][MarshalAs(UnmanagedType.Interface)] CMenuPage pPage);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void PageRemoveAt([In] int PageNumber);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		void PageMove([In] int PrevIndex, [In] int NewIndex);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		void PageGetAt([In] int PageNumber, [MarshalAs(UnmanagedType.Interface)] out CMenuPage ppPage);
	}

	/// <summary>
	/// Four setters take image or file names as BSTR, and buttons go in and come out as CDVSButton
	/// objects. DispId 6 is unused.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("0716BD10-26BE-4464-B8CC-6A6E6959FEF7")]
	[ComImport]
	public interface IMenuPage {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetBackGround([In][MarshalAs(UnmanagedType.BStr)] string FileName);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetAction([In][MarshalAs(UnmanagedType.BStr)] string FileName);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ButtonAdd([In][MarshalAs(UnmanagedType.Interface)] CDVSButton pButton);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		void ButtonRemoveAt([In] int ButtonNumber);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ButtonGetAt([In] int Index, [MarshalAs(UnmanagedType.Interface)] out CDVSButton pButton);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(7)]
		void SetSelect([In][MarshalAs(UnmanagedType.BStr)] string FileName);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(8)]
		void SetImage([In][MarshalAs(UnmanagedType.BStr)] string FileName);
	}

	/// <summary>
	/// ChapterAdd takes a double time, while ChapterGetAt and ChapterRemoveAt take an int index, so
	/// chapters are read and removed by position, not by time.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("93EFBC49-378E-48D6-B9AF-DD46C218C39A")]
	[ComImport]
	public interface IMovieParams {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ChapterAdd([In] double Time);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(3)]
		double ChapterGetAt([In] int Index);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		void ChapterRemoveAt([In] int Index);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetVideoFormat([In] int Bitrate, [In] int Width, [In] int Height, [In] double FrameRate);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		void SetAudioFormat([In] int Format, [In] int Bitrate, [In] int SampleRate, [In] int Channels);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void JumpToTitle([In] int nVal);
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void CallMenu();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(11)]
		void Exit();
	}

	/// <summary>
	/// This offers the same stream operations as IDVDMovieData, but bound to one movie object, so
	/// no movie index is passed. Its DispIds run from 30 to 40.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("FCBB36A9-826E-4D78-A1FC-8CE922810E11")]
	[ComImport]
	public interface IMovieParams2 {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(30)]
		void GetInputAudioStreamCount(out uint pnStreamCount);
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetInputVideoStreamCount(out uint pnStreamCount);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(32)]
		void GetInputAudioStream([In] uint nStreamIndex, out TDVSAudioStreamOptions pStreamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(33)]
		void GetInputVideoStream([In] uint nStreamIndex, out TDVSVideoStreamOptions pStreamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(34)]
		void AddOutputVideoFormat([In] int nInputStreamId, [In] TDVSVideoStreamOptions streamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(35)]
		void AddOutputAudioFormat([In] int nInputStreamId, [In] TDVSAudioStreamOptions streamOptions);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(36)]
		void ClearOutputVideoFormats();
		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ClearOutputAudioFormats();
		/// <summary>
		/// ppIVideoConverter is both in and out: the object passed in is marshalled to native as
		/// IUnknown, and the reference is replaced by whatever the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(38)]
		void GetVideoConverter([In, Out][MarshalAs(UnmanagedType.IUnknown)] ref object ppIVideoConverter);
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetTag([In] ref int pnTag);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(40)]
		void SetTag([In] int nTag);
	}

	/// <summary>
	/// The DispId is set on each property and again on each accessor. Through the vtable, every
	/// accessor is its own slot, getter before setter.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("BFF8E37A-80CC-480D-8E65-A633F641356B")]
	[ComImport]
	public interface IWizardDVDBase {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void Apply();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void Close();
		[DispId(3)]
		bool isLoop {
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(3)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(4)]
		bool isReturnToMenuAfterTitle {
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// COM interop does not place a base interface's members into a derived ComImport interface's
	/// vtable. For that reason Apply and Close are declared again here, with the same DispIds 1 and
	/// 2, as the first slots.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[Guid("3D12E1B5-A145-49F3-BFA9-740C40A72AFF")]
	[ComImport]
	public interface IWizardDVDSimpleTextMenu : IWizardDVDBase {
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void Apply();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void Close();
		/// <summary>
		/// DispIds jump to 104 here. Captions are stored per movie index and travel as BSTR in both
		/// directions.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetMovieCaption([In] int nIndex, [In][MarshalAs(UnmanagedType.BStr)] string Caption);
		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMovieCaption([In] int nIndex);
		/// <summary>
		/// With columns given before rows, a call of (3, 2) describes a grid of 6 buttons.
		/// </summary>
		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetButtonCount([In] int nCols, [In] int nRows);
	}

	/// <summary>
	/// This Guid differs from IWizardDVDBase's only in its last digit, so the two must not be
	/// swapped when editing. The interface adds nothing beyond redeclaring Apply and Close.
	/// </summary>
	[Guid("BFF8E37A-80CC-480D-8E65-A633F641356A")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IWizardDVDWithoutMenu : IWizardDVDBase {
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Apply();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void Close();
	}
}
