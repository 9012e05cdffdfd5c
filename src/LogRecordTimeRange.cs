using System;
using System.Xml.Serialization;

using Agilent.B1500.Nls;

using Agilent.B1500.Logging.ServiceInterface;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Time range for LoggedTime and IssuedTime of log record. 
	/// </summary>
	[Serializable()]
	[XmlRoot("LogRecordTimeRange", Namespace="Agilent.B1500.Logging.ServiceInterface")]
	public class LogRecordTimeRange : ICloneable
	{
		#region Construction
		/// <summary>Constructs a default instance of this type.</summary>
		public LogRecordTimeRange() : this(DateTime.MinValue, DateTime.MaxValue) {}
		/// <summary>Constructs a LogRecordTimeRange instance of this type using a <see cref="System.DateTime"/> object.</summary>
		/// <param name="minimum">Minimum date and time.</param>
		/// <param name="maximum">Maximum date and time.</param>
		public LogRecordTimeRange(DateTime minimum, DateTime maximum)
		{
			// The bounds are not checked against each other; if minimum is later than maximum,
			// InRange returns false for every time.
			this.minimum = minimum;
			this.maximum = maximum;
		}
		#endregion
		
		#region Public methods
		/// <summary>
		/// Minimum value of range.
		/// </summary>
		public DateTime Minimum
		{
			get {return this.minimum;}
			set {this.minimum = value;}
		}

		/// <summary>
		/// Maximum value of range.
		/// </summary>
		public DateTime Maximum
		{
			get {return this.maximum;}
			set {this.maximum = value;}
		}
		#endregion

		#region ICloneable Members
		/// <summary>Makes a copy of this instance.</summary>
		public object Clone()
		{
			// DateTime is a value type, so copying the two fields gives a fully independent range.
			return new LogRecordTimeRange(this.minimum, this.maximum);
		}
		#endregion

		#region Public methods
		/// <summary>Checks to see of the specified date and time is within the defined range.</summary>
		public bool InRange(DateTime time)
		{
			// Both ends are inclusive; with the default range MinValue to MaxValue every DateTime
			// is in range, including a record's unset logged time of MaxValue.
			return (time >= this.minimum && time <= this.maximum);
		}
		#endregion

		#region Attributes
		private DateTime minimum;
		private DateTime maximum;
		#endregion
	}
}
