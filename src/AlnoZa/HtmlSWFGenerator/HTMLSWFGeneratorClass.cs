namespace AlnoZa.HtmlSWFGenerator {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;


	[ComImport]
	[Guid("B910E1B8-D058-4DE9-AB45-E7FE7E4C6C3B")]
	[TypeLibType((short)2)]
	[SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification="Generated code.")]
	[ClassInterface(ClassInterfaceType.None)]
	public class HTMLSWFGeneratorClass : IHTMLSWFGenerator, HTMLSWFGenerator {

		/// <summary>
		/// DispId numbers here mirror those on IHTMLSWFGenerator, and late-bound IDispatch callers
		/// pick the member by this number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Create([In][MarshalAs(UnmanagedType.BStr)] string VideoFileName, [In] int Width, [In] int Height, [In] int Mode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.BStr)] string VideoFileName, [In] int Width, [In] int Height, [In] int Mode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Generate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Clear();

	}
}
