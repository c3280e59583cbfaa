/*
 * Declares a COM-imported button class whose extern methods the runtime forwards to the COM
 * object, one call per setting: its rectangle, the neighbour to move to in each direction, its
 * border look, and the action it is given. Instances go to CMenuPageClass.ButtonAdd, which takes
 * them as CDVSButton interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlnoZa.GalnoNix
{
	[Guid("E99183AE-19F4-4B20-A581-6E0A3912C4AC")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class CDVSButtonClass : IDVSButton, CDVSButton
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void SetRect([In] int StartX, [In] int StartY, [In] int Width, [In] int Height);

		/// <summary>
		/// Takes one int per direction, in the order left, up, right, down.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetMovement([In] int Left, [In] int Up, [In] int Right, [In] int Down);

		/// <summary>
		/// Takes three separate colour values, one for each state the parameter names give, plus a
		/// geometry code and a width.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetBorder([In] int Geometry, [In] int Width, [In] int ImageColor, [In] int ActionColor, [In] int SelectColor);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		public virtual extern void SetBorderPicture([MarshalAs(UnmanagedType.BStr), In] string FileName);

		/// <summary>
		/// Takes both a title and a chapter, whereas the JumpToTitle methods of CDVDCreatorClass
		/// and CMovieParamsClass take a single int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		public virtual extern void JumpToTitle([In] int Title, [In] int Chapter);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void JumpToPage([In] int Page);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		public virtual extern void SelectAudioTrack([In] int nVal);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SelectSPTrack([In] int nVal);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Resume();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(10)]
		public virtual extern void Exit();
	}
}
