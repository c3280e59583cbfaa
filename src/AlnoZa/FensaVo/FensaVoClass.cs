/*
 * Declares a creatable COM control class whose five methods are implemented by the native object,
 * not in .NET. Each call is routed through the _DFensaVo dispatch interface. PreserveSig means the
 * int each method returns is the raw status code, so callers must check it rather than catch
 * exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace AlnoZa.FensaVo
{
	/// <summary>
	/// ComSourceInterfaces takes a null-separated list ending in a double null, which names
	/// _DFensaVoEvents as the interface whose events this class raises.
	/// </summary>
	[Guid("916E6308-2C5D-4036-ABFE-DA0DB91B56A1")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("AlnoZa.FensaVo._DFensaVoEvents\0\0")]
	[ComImport]
	public class FensaVoClass : _DFensaVo, FensaVo, _DFensaVoEvents_Event
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern int ConnectiTunes();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int DisconnectiTunes();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int CreatePlaylist([MarshalAs(UnmanagedType.BStr)] ref string playlistName, [MarshalAs(UnmanagedType.Struct)] object fileList);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int Find();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern int IsInstalled();
	}
}
