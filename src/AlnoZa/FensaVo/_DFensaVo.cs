/*
 * Declares the dispatch-only interface behind FensaVoClass. Every call is late-bound through
 * IDispatch::Invoke by DispId, so these DispIds must match the native object's or a different
 * method runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlnoZa.FensaVo
{
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("75FF0E6E-0A1D-44DE-BFB2-E23BA4F53FFD")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface _DFensaVo
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		int ConnectiTunes();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int DisconnectiTunes();

		/// <summary>
		/// The name is passed by reference as a BSTR, so any change the native side makes is copied
		/// back. The fileList travels as a VARIANT, so this signature does not fix its content
		/// type.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int CreatePlaylist([MarshalAs(UnmanagedType.BStr)] ref string playlistName, [MarshalAs(UnmanagedType.Struct)] object fileList);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int Find();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		int IsInstalled();
	}
}
