/*
 * Declares the COM dispatch interface for an Excel pivot field, marked with TypeIdentifier so it
 * is type-equivalent with Excel's own interface. InterfaceType 2 sends calls through IDispatch,
 * and each member is reached by its DispId.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	[Guid("00020874-0000-0000-C000-000000000046"), DefaultMember("_Default")]
	[ComImport]
	[InterfaceType((short)2)]
	[TypeIdentifier]
	public interface PivotField
	{
		[DispId(720)]
		Range DataRange { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(720)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(0)]
		string _Default { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(0)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }
		
		/// <summary>
		/// Index is optional; the result comes back as a VARIANT, so callers cast it to the item or
		/// collection they expect.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(737)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object PivotItems([Optional, MarshalAs(UnmanagedType.Struct), In] object Index);
	}
}
