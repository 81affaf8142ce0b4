using System;

namespace PersistentLib {
	/// <summary>
	/// Comparer to all object types.
	/// </summary>
	public sealed class GenericComparer {
		private GenericComparer() {
		}
		/// <summary>
		/// Protect against NULL at any value type.
		/// </summary>
		/// <param name="x">first</param>
		/// <param name="y">second</param>
		/// <returns>
		/// 0 if both are null, -1 if first is null and second is not,
		/// 1 if second is null and first is not, 2 otherwise.
		/// </returns>
		public static int CompareNull(object x, object y) {
			// null check
			if(x == null) {
				// Two nulls count as equal.
				if(y == null)
					return 0;
				else
					return -1;
			} else if(y == null) {
				// A null sorts before any value, so a non-null first value compares greater.
				return 1;
			}
			// 2 is a sentinel meaning both values are present; callers must test for it and never
			// return it as a comparison result.
			return 2;
		}
		/// <summary>
		/// Compare strings. Returns 0 if both strings are null.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareString(string x, string y) {
			// Null handling comes first so the culture comparison below only sees two non-null
			// strings.
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			// Uses the current culture, so the order can differ between machines with different
			// regional settings.
			return string.Compare(x, y, StringComparison.CurrentCulture);
		}
		/// <summary>
		/// Compare nullable date and time types.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableDateTime(DateTime? x, DateTime? y) {
			// A boxed empty nullable becomes null, so CompareNull sees missing values here.
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			// Both values are known present after the sentinel check, so reading Value cannot
			// throw.
			return x.Value.CompareTo(y.Value);
		}
		/// <summary>
		/// Compare nullable 32-bit integer numbers.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableInt(Int32? x, Int32? y) {
			// null check
			int ret = CompareNull(x, y);
			// Same ordering as CompareNullableInt32; nulls sort first, for example (null, 5) gives
			// -1.
			if(ret != 2) return ret;

			return x.Value.CompareTo(y.Value);
		}
		/// <summary>
		/// Compare nullable 16-bit integer numbers.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableInt16(Int16? x, Int16? y) {
			// null check
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			return x.Value.CompareTo(y.Value);
		}
		/// <summary>
		/// Compare nullable 32-bit integer numbers.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableInt32(Int32? x, Int32? y) {
			// null check
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			return x.Value.CompareTo(y.Value);
		}
		/// <summary>
		/// Compare nullable 64-bit integer numbers.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableInt64(Int64? x, Int64? y) {
			// null check
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			return x.Value.CompareTo(y.Value);
		}
		/// <summary>
		/// Compare nullable boolean types.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableBool(bool? x, bool? y) {
			// null check
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			// false sorts before true, so (false, true) gives a negative result.
			return x.Value.CompareTo(y.Value);
		}
		/// <summary>
		/// Compare nullable floating-point decimal numbers.
		/// </summary>
		/// <param name="x">value x</param>
		/// <param name="y">value y</param>
		/// <returns>comparison result</returns>
		public static int CompareNullableDecimal(decimal? x, decimal? y) {
			// null check
			int ret = CompareNull(x, y);
			if(ret != 2) return ret;

			// Decimal comparison is by numeric value, so 1.0m and 1.00m compare as equal.
			return x.Value.CompareTo(y.Value);
		}
	}
}
