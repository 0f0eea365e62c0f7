/*
 * Reserves opaque, fixed-size memory that matches a native C++ class: 16 bytes, with a nested
 * 40-byte VTable.
 */
namespace Firebird
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct IDbCryptInfo
	{
		/// <summary>
		/// This field only sets 8-byte alignment; the StructLayout Size sets the total size.
		/// </summary>
		private long alignment;

		[StructLayout(LayoutKind.Sequential, Size = 40)]
		[CLSCompliant(false)]
		[NativeCppClass]
		public struct VTable
		{
			private long alignment;
		}
	}
}
