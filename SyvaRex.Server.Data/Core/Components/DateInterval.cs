using System;

namespace SyvaRex.Server.Data.Core.Components
{
	/// <summary>
	/// Represents an date interval containing a from and a to date.
	/// </summary>
	[Serializable]
	public class DateInterval
	{
		/// <summary>
		/// Constructor for the DateInterval object.
		/// </summary>
		public DateInterval()
		{
		}

		/// <summary>
		/// Constructor for the DateInterval object, which receives the dates which will define the interval.
		/// </summary>
		/// <param name="fromDate">Date value of the beginning of the date interval.</param>
		/// <param name="toDate">Date value of the end of the date interval.</param>
		public DateInterval(DateTime? fromDate, DateTime? toDate)
		{
			// The order check below runs only in this constructor; the FromDate and ToDate setters
			// accept any value without checking it.
			if (fromDate != null)
			{
				_FromDate = fromDate;
			}

			if (toDate != null)
			{
				_ToDate = toDate;
			}

			// A null end leaves the interval open, so the check is skipped. Equal dates pass,
			// because only a positive comparison throws. For example, 1 March to 1 March is a
			// valid interval.
			if (_FromDate != null && _ToDate != null)
			{
				if (_FromDate.Value.CompareTo(_ToDate) > 0)
				{
					throw new InvalidOperationException("From date value must not be higher than To date value.");
				}
			}
		}

		private DateTime? _FromDate;
		/// <summary>
		/// Date value to represent the beginning of the date interval.
		/// </summary>
		public DateTime? FromDate
		{
			get { return _FromDate;}
			set { _FromDate = value;}
		}

		private DateTime? _ToDate;
		/// <summary>
		/// Date value to represent the end of the date interval.
		/// </summary>
		public DateTime? ToDate
		{
			get { return _ToDate;}
			set { _ToDate = value;}
		}

		/// <summary>
		/// Checks if one end of the interval is open.
		/// </summary>
		/// <returns>True if the interval is open in one end, false otherwise.</returns>
		public bool IsOpen()
		{
			// This also returns true when both ends are null.
			return (this._FromDate == null || this._ToDate == null);
		}

		/// <summary>
		/// Overriden "equals" method for the DateInterval object.
		/// </summary>
		/// <param name="o">Overriden parameter.</param>
		/// <returns>True when both the date fields are equal, false when they are not.</returns>
		public override bool Equals(object o)
		{
			if (this == o)
			{
				return true;
			}

			// The types must match exactly, so a subclass instance never equals a plain
			// DateInterval.
			if (o == null || GetType() != o.GetType())
			{
				return false;
			}

			DateInterval dateInterval = (DateInterval)o;

			// A null end equals only a null end; two set ends are compared as dates.
			if ((this.FromDate == null && dateInterval.FromDate != null) ||
				(this.FromDate != null && !this.FromDate.Equals(dateInterval.FromDate)) ||
				(this.ToDate == null && dateInterval.ToDate != null) ||
				(this.ToDate != null && !this.ToDate.Equals(dateInterval.ToDate))
				)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Overriden "hashCode" method for the DateInterval object.
		/// </summary>
		/// <returns>The hash code for this object.</returns>
		public override int GetHashCode()
		{
			int hashCode = (this.FromDate != null) ? this.FromDate.GetHashCode() : 0;

			// An open end adds 0. For example, with only ToDate set the hash is 29*0 + ToDate's
			// hash, so equal intervals get equal hashes.
			hashCode = 29 * hashCode + (this.ToDate != null ? this.ToDate.GetHashCode() : 0);

			return hashCode;
		}

		/// <summary>
		/// Overriden "ToString" method for the DateInterval object.
		/// </summary>
		/// <returns>The string representation of the DateInterval object.</returns>
		public override string ToString()
		{
			return "fromDate=" + this.FromDate + "; toDate=" + this.ToDate;
		}

		/// <summary>
		/// Performs the comparation between this DateInterval object and any other.
		/// </summary>
		/// <param name="o">The other DateInterval object.</param>
		/// <returns>A negative value when this object is less than the other, a positive value when it is greater and 0 when both are equal.</returns>
		public int CompareTo(Object o)
		{
			if (GetType() != o.GetType())
			{
				throw new ArgumentException("Argument must be of type DateInterval");
			}

			DateInterval dateInterval = (DateInterval)o;

			// Intervals are ordered by FromDate, and ToDate decides only when the from dates are
			// equal. An open (null) end orders before any date.
			return (FromDate.Equals(dateInterval.FromDate)) ? Nullable.Compare(ToDate, dateInterval.ToDate) : Nullable.Compare(FromDate, dateInterval.FromDate);
		}
	}
}
