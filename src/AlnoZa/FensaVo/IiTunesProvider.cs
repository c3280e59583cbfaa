/*
 * Declares the provider's dual COM interface, which can be called through its vtable or by DispId.
 * Without PreserveSig, a failing HRESULT from any method is thrown as a COMException, and the int
 * is the method's out-retval.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlnoZa.FensaVo
{
	/// <summary>
	/// FNonExtensible means late-bound callers can reach only these five members through IDispatch.
	/// </summary>
	[Guid("98F164A2-1F83-4992-A79B-5CE7A9B7A33E")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[ComImport]
	public interface IiTunesProvider
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		int ConnectiTunes();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		int DisconnectiTunes();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		int Find();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsInstalled();

		/// <summary>
		/// The string array marshals as a SAFEARRAY of BSTRs; DispId 5 differs from _DFensaVo.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int CreatePlaylist([In] [MarshalAs(UnmanagedType.BStr)] string bstrPlayListName, [In] string[] aFileList);
	}
}
