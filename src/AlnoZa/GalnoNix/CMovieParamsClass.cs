/*
 * Declares the COM-imported per-movie type that CDVDCreatorClass.MovieGetAt returns as
 * CMovieParams, and every extern method is forwarded by the runtime to the COM object. Many of its
 * stream, format and tag methods mirror the creator's nMovieIndex methods without the index
 * parameter. It also keeps chapter points given as double times, and it implements both
 * IMovieParams and IMovieParams2.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlnoZa.GalnoNix
{
	[Guid("0155A19D-6E0C-4B73-8077-649726F408F3")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class CMovieParamsClass : IMovieParams, CMovieParams, IMovieParams2
	{
		/// <summary>
		/// Chapter positions are doubles, while ChapterGetAt and ChapterRemoveAt address them by
		/// int index.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void ChapterAdd([In] double Time);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		public virtual extern double ChapterGetAt([In] int Index);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ChapterRemoveAt([In] int Index);

		/// <summary>
		/// Same parameter list as CDVDCreatorClass.SetVideoFormat; the frame rate is its only
		/// non-integer value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		public virtual extern void SetVideoFormat([In] int Bitrate, [In] int Width, [In] int Height, [In] double FrameRate);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetAudioFormat([In] int Format, [In] int Bitrate, [In] int SampleRate, [In] int Channels);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void JumpToTitle([In] int nVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(10)]
		public virtual extern void CallMenu();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Exit();
		
		/// <summary>
		/// The count comes back as uint, matching the uint stream index of GetInputAudioStream,
		/// while AddOutputAudioFormat takes an int stream id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputAudioStreamCount(out uint pnStreamCount);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputVideoStreamCount(out uint pnStreamCount);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputAudioStream([In] uint nStreamIndex, out TDVSAudioStreamOptions pStreamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetInputVideoStream([In] uint nStreamIndex, out TDVSVideoStreamOptions pStreamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddOutputVideoFormat([In] int nInputStreamId, [In] TDVSVideoStreamOptions streamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddOutputAudioFormat([In] int nInputStreamId, [In] TDVSAudioStreamOptions streamOptions);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ClearOutputVideoFormats();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ClearOutputAudioFormats();

		/// <summary>
		/// The converter comes back through a ref object marshaled as IUnknown, so the caller
		/// passes a variable, which can be null, reads the result from it afterwards, and casts it
		/// to the interface it needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetVideoConverter([In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object ppIVideoConverter);

		/// <summary>
		/// Unlike CDVDCreatorClass.GetMovieTag, which uses out int, this takes the tag by ref, so
		/// C# requires the variable to be assigned before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetTag([In] ref int pnTag);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetTag([In] int nTag);
	}
}
