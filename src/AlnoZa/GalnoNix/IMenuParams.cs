/*
 * Declares two COM-imported classes for menus. CMenuCreatorClass holds an indexed list of pages,
 * and each CMenuPageClass takes image file paths and holds an indexed list of CDVSButton objects.
 * Pages and buttons are passed in and out as interface pointers and read by index with PageGetAt
 * or ButtonGetAt. All members are externs that the runtime forwards to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlnoZa.GalnoNix
{
	[Guid("8FCFA3AD-045B-403D-A561-D18A5D665B85")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class CMenuCreatorClass : IMenuCreator, CMenuCreator
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void PageAdd([MarshalAs(UnmanagedType.Interface), In] CMenuPage pPage);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PageRemoveAt([In] int PageNumber);

		/// <summary>
		/// PrevIndex names the page to move, and NewIndex is the position it goes to.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PageMove([In] int PrevIndex, [In] int NewIndex);

		/// <summary>
		/// Returns the page through an out parameter, not as a return value as
		/// CDVDCreatorClass.MovieGetAt does.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PageGetAt([In] int PageNumber, [MarshalAs(UnmanagedType.Interface)] out CMenuPage ppPage);
	}

	[Guid("519E42E3-4F23-47DF-82C4-083FB6EDC232")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class CMenuPageClass : IMenuPage, CMenuPage
	{
		/// <summary>
		/// Each image setter on this page takes one file path, marshaled as a BSTR.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetBackGround([MarshalAs(UnmanagedType.BStr), In] string FileName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern void SetAction([MarshalAs(UnmanagedType.BStr), In] string FileName);

		/// <summary>
		/// Takes the CDVSButton interface that CDVSButtonClass implements, so a new CDVSButtonClass
		/// can be passed here once its settings are made.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ButtonAdd([MarshalAs(UnmanagedType.Interface), In] CDVSButton pButton);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ButtonRemoveAt([In] int ButtonNumber);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ButtonGetAt([In] int Index, [MarshalAs(UnmanagedType.Interface)] out CDVSButton pButton);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetSelect([MarshalAs(UnmanagedType.BStr), In] string FileName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		public virtual extern void SetImage([MarshalAs(UnmanagedType.BStr), In] string FileName);
	}
}
