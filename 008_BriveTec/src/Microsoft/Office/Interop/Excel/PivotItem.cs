/*
 * Declares the COM dispatch interface for an Excel pivot item, type-equivalent with Excel's own
 * interface and called through IDispatch by DispId.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	[Guid("00020876-0000-0000-C000-000000000046"), DefaultMember("_Default")]
	[ComImport]
	[InterfaceType((short)2)]
	[TypeIdentifier]
	public interface PivotItem
	{
		[DispId(0)]
		string _Default { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(0)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }
		
		/// <summary>
		/// Reads or sets whether the item's detail rows are expanded.
		/// </summary>
		[DispId(585)]
		bool ShowDetail
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(585)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(585)]
			set;
		}

	}
}
