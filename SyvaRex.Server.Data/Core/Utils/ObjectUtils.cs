using System;
using System.Collections;
using SyvaRex.Server.Data.Core.Components;

namespace SyvaRex.Server.Data.Core.Utils
{
	public class ObjectUtils
	{
		public static bool EqualOrBothNull(object obj1, object obj2)
		{
			// A null obj1 is equal only to a null obj2; otherwise obj1's own Equals method
			// decides.
			return (obj1 != null) ? obj1.Equals(obj2) : (obj2 == null);
		}

		/// <summary>
		/// Performs a correct comparison of boolean values.
		/// </summary>
		/// <param name="b1">First boolean attribute.</param>
		/// <param name="b2">Second boolean attribute.</param>
		/// <returns>True if attributes are different.</returns>
		public static bool IsDifferent(bool b1, bool b2)
		{
			return !(b1 == b2);
		}

		/// <summary>
		/// This method is useful when dealing with possibly null objects.
		/// </summary>
		public static bool IsDifferent(object object1, object object2)
		{
			if (object1 is byte[] || object2 is byte[])
			{
				return IsDifferent((byte[])object1, (byte[])object2);
			}

			return !EqualOrBothNull(object1, object2);
		}

		/// <summary>
		/// This method is useful when dealing with possibly null date objects.
		/// It checks equality in the same way as IsDifferent(object, object).
		/// </summary>
		public static bool IsDifferent(DateTime? object1, DateTime? object2)
		{
			if (object1 == null || object2 == null)
			{
				return object1 != null || object2 != null;
			}

			// CompareTo looks only at ticks, so the same ticks with a different DateTimeKind are
			// not different.
			return (object1.Value.CompareTo(object2.Value) != 0);
		}

		/// <summary>
		/// Verifies if 2 strings are empty strings or nulls
		/// </summary>
		public static bool IsDifferent(string str1, string str2)
		{
			return StringUtils.StringsDiffer(str1, str2);
		}

		/// <summary>
		/// Tests if two DateIntervals are different
		/// </summary>
		public static bool IsDifferent(DateInterval dateInterval1, DateInterval dateInterval2)
		{
			return DateIntervalUtils.DateIntervalsDiffer(dateInterval1, dateInterval2);
		}

		public static bool IsDifferent(decimal? number1, decimal? number2)
		{
			if (number1 == null)
			{
				return number2 != null;
			}
			
			// The values are compared numerically, so 1.0 and 1.00 are not different.
			return (number2 == null || number1.Value.CompareTo(number2) != 0);
		}

		public static bool IsDifferent(object[] array1, object[] array2)
		{
			return !Object.Equals(array1, array2);
		}

		public static bool IsDifferent(byte[] array1, byte[] array2)
		{
			// The arrays are compared byte by byte; two nulls are equal.
			return !StructuralComparisons.StructuralEqualityComparer.Equals(array1, array2);
		}
	}
}
