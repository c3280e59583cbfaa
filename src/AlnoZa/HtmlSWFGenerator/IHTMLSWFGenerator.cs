/*
 * Defines the imported COM interface through which managed code calls the native generator, keyed
 * by its GUID, with DispIds for late-bound dispatch.
 */
namespace AlnoZa.HtmlSWFGenerator {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport]
	[TypeLibType((short)4288)]
	[Guid("A917A772-4FD3-405F-AF4E-78E8675442EC")]
	public interface IHTMLSWFGenerator {
		/// <summary>
		/// VideoFileName is converted to a BSTR for the call, while Width, Height and Mode pass as
		/// plain 32-bit integers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Create([In][MarshalAs(UnmanagedType.BStr)] string VideoFileName,[In] int Width,[In] int Height,[In] int Mode);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In][MarshalAs(UnmanagedType.BStr)] string VideoFileName,[In] int Width,[In] int Height,[In] int Mode);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Generate();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
	}
}
