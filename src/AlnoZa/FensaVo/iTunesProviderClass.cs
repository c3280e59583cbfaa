/*
 * Declares the creatable COM class for the provider, whose methods are implemented by the native
 * object and reached through the dual IiTunesProvider interface. With no PreserveSig, each int
 * result is the method's out-retval, not a status code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AlnoZa.FensaVo
{
	/// <summary>
	/// CLSID for the provider; DispIds follow IiTunesProvider, not _DFensaVo.
	/// </summary>
	[Guid("F1EFD2AE-EDA7-434E-B030-B0D1D5F59A54")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class iTunesProviderClass : IiTunesProvider, iTunesProvider
	{
		/// <summary>
		/// Because the interface is dual, calls can bind early through the vtable, where the
		/// declaration order of IiTunesProvider fixes each method's slot just as the DispIds fix
		/// late-bound dispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern int ConnectiTunes();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern int DisconnectiTunes();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int Find();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		public virtual extern int IsInstalled();

		/// <summary>
		/// Failures throw rather than return a status, unlike FensaVoClass.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		public virtual extern int CreatePlaylist([In] [MarshalAs(UnmanagedType.BStr)] string bstrPlayListName, [In] string[] aFileList);
	}
}
