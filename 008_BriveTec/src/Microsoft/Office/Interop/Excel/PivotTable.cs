/*
 * Declares the COM dispatch interface for an Excel pivot table, type-equivalent with Excel's own
 * interface and called through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	[Guid("00020872-0000-0000-C000-000000000046"), InterfaceType((short)2), TypeIdentifier]
	[ComImport]
	public interface PivotTable
	{
		/// <summary>
		/// Indexer exposed under the name ColumnFields; it returns a dispatch object that callers
		/// cast to the type they expect.
		/// </summary>
		[DispId(713)]
		[IndexerName("ColumnFields")]
		object this[[Optional, MarshalAs(UnmanagedType.Struct), In] object Index] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(713)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(0)]
		string _Default { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		
	}
}
