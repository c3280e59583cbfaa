/*
 * Declares a COM-imported class with no managed method bodies. The runtime routes each extern call
 * to the underlying COM object, and a failing HRESULT from that object comes back as an exception.
 * Movies go in by file name and are then reached by an integer index, either as a CMovieParams
 * object from MovieGetAt or through the methods that take nMovieIndex. Menus are built through the
 * CMenuCreator handed out by GetMenuCreator, and progress events are subscribed through the
 * _IDVDCreatorEvents_Event interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlnoZa.GalnoNix
{
	/// <summary>
	/// The Guid is the class identifier the runtime uses to create the COM object when code writes
	/// new CDVDCreatorClass(), and ComSourceInterfaces names the outgoing event interface.
	/// </summary>
	[Guid("14157D2A-23DB-4CBA-ADA4-948FDFF1046C")]
	[ComSourceInterfaces("AlnoZa.GalnoNix._IDVDCreatorEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class CDVDCreatorClass : IDVDCreator, CDVDCreator, _IDVDCreatorEvents_Event, IDVDMovieData
	{
		/// <summary>
		/// The path is marshaled as a BSTR, and this overload hands no index back, unlike
		/// MovieAdd2.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void MovieAdd([MarshalAs(UnmanagedType.BStr), In] string FileName);

		/// <summary>
		/// The index is the same kind of value that MovieRemoveAt, MovieMove and the nMovieIndex
		/// methods take.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CMovieParams MovieGetAt([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		public virtual extern void MovieRemoveAt([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		public virtual extern void MovieMove([In] int CurIndex, [In] int NewIndex);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Save([MarshalAs(UnmanagedType.BStr), In] string FolderName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int GetEstimationSizeKB();

		/// <summary>
		/// Unlike MovieGetAt, this passes its result back through an out parameter marshaled as an
		/// interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		public virtual extern void GetMenuCreator([MarshalAs(UnmanagedType.Interface)] out CMenuCreator pMenuCreator);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetTempDirectory([MarshalAs(UnmanagedType.BStr), In] string Name);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(10)]
		public virtual extern void JumpToTitle([In] int nVal);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void JumpToMenu([In] int nVal);

		/// <summary>
		/// The result is an untyped IUnknown, so the caller must cast it to a specific interface;
		/// the cast makes the runtime query the COM object, and a failed query throws
		/// InvalidCastException.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetWizard([In] int Type);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(13)]
		public virtual extern void SetVideoFormat([In] int Bitrate, [In] int Width, [In] int Height, [In] double FrameRate);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetAudioFormat([In] int Format, [In] int Bitrate, [In] int SampleRate, [In] int Channels);

		/// <summary>
		/// Writes the new movie's index to pnMovieIndex, which is the value the nMovieIndex methods
		/// below take; GetMovieTag and SetMovieTag read and replace nTag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void MovieAdd2([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] int nTag, out int pnMovieIndex);

		/// <summary>
		/// Counts and the stream indexes of GetInputAudioStream and GetInputVideoStream share the
		/// uint type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputAudioStreamCount([In] int nMovieIndex, out uint pnStreamCount);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputVideoStreamCount([In] int nMovieIndex, out uint pnStreamCount);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputAudioStream([In] int nMovieIndex, [In] uint nStreamIndex, out TDVSAudioStreamOptions pStreamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputVideoStream([In] int nMovieIndex, [In] uint nStreamIndex, out TDVSVideoStreamOptions pStreamOptions);

		/// <summary>
		/// nInputStreamId is an int, while the stream getters use uint indexes, so a uint index
		/// from them needs an explicit cast here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddOutputVideoFormat([In] int nMovieIndex, [In] int nInputStreamId, [In] TDVSVideoStreamOptions streamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddOutputAudioFormat([In] int nMovieIndex, [In] int nInputStreamId, [In] TDVSAudioStreamOptions streamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ClearOutputVideoFormats([In] int nMovieIndex);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ClearOutputAudioFormats([In] int nMovieIndex);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetMovieTag([In] int nMovieIndex, out int pnTag);
		
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetMovieTag([In] int nMovieIndex, [In] int nTag);
	}
}
