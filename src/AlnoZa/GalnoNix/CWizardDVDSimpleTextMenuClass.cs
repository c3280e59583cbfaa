/*
 * Declares a COM-imported menu wizard class whose members are all externs forwarded by the runtime
 * to the COM object. Captions are set and read per int movie index, and the button layout is given
 * as columns and rows. Apply and Close exist both as public methods and as explicit IWizardDVDBase
 * implementations.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace AlnoZa.GalnoNix
{
	[Guid("F53367EF-E437-49EC-BC4B-3504A07712FA")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class CWizardDVDSimpleTextMenuClass : IWizardDVDSimpleTextMenu, CWizardDVDSimpleTextMenu, IWizardDVDBase
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Apply();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Close();
		
		/// <summary>
		/// The caption is marshaled as a BSTR, and GetMovieCaption returns one for the same kind of
		/// index.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetMovieCaption([In] int nIndex, [MarshalAs(UnmanagedType.BStr), In] string Caption);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetMovieCaption([In] int nIndex);
		
		/// <summary>
		/// Columns come first, so a grid of 3 columns by 2 rows is SetButtonCount(3, 2).
		/// </summary>
		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetButtonCount([In] int nCols, [In] int nRows);

		/// <summary>
		/// Explicit implementations answer only calls made through an IWizardDVDBase reference, and
		/// calls on the class itself go to the public Apply and Close above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void IWizardDVDBase.Apply();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void IWizardDVDBase.Close();

		/// <summary>
		/// Both flags are explicit interface members, so they are reachable only through an
		/// IWizardDVDBase reference, and each getter and setter is forwarded separately.
		/// </summary>
		extern bool IWizardDVDBase.isLoop
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}

		extern bool IWizardDVDBase.isReturnToMenuAfterTitle
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			set;
		}
	}
}
