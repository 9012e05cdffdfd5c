using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Agilent.B1500.Nls;

using Agilent.B1500.Logging.ServiceInterface;

namespace Agilent.B1500.Logging.ServiceInterface{

	/// <summary>
	/// CalibLogRecord pattern setting class. All the patternes will be matched by patch for a calibration log record.  
	/// </summary>
	[Serializable()]
	[XmlRoot("CalibLogRecordPattern", Namespace="Agilent.B1500.Logging.ServiceInterface")]
	public class CalibLogRecordPattern : ICloneable
	{
		#region Construction
		/// <summary>Constructs a default instance of this type.</summary>
		public CalibLogRecordPattern()
		{
			this.calibLoggedTimeRange = new LogRecordTimeRange();
			this.calibItem            = new Regex(wildCard);
			this.calibResult          = new Regex(wildCard);
			this.issuedTimeRange      = new LogRecordTimeRange();
			this.nlsMessageId         = new Regex(wildCard);
		}

		/// <summary>Constructs a copy instance of this type.</summary>
		/// <param name="x">The instance to copy from.</param>
		protected CalibLogRecordPattern(CalibLogRecordPattern x)
		{
			// Time ranges are cloned because they are mutable; Regex objects are shared because a
			// Regex cannot be changed once built.
			this.calibLoggedTimeRange = (LogRecordTimeRange) x.calibLoggedTimeRange.Clone();
			this.calibItem            = x.calibItem;
			this.calibResult          = x.calibResult;
			this.issuedTimeRange      = (LogRecordTimeRange) x.issuedTimeRange.Clone();
			this.nlsMessageId         = x.nlsMessageId;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Range of CalibLoggedTime.
		/// </summary>
		public LogRecordTimeRange CalibLoggedTimeRange
		{
			get {return this.calibLoggedTimeRange;}
			// A null range becomes the full MinValue to MaxValue range, and a given range is
			// cloned so later edits by the caller do not reach this pattern.
			set {this.calibLoggedTimeRange = Regulate(value);}
		}

		/// <summary>
		/// CalibItem. 
		/// </summary>
		[XmlIgnore()]
		public System.Text.RegularExpressions.Regex CalibItem
		{
			get {return this.calibItem;}
			// A null Regex is replaced by the default pattern, so the string property below can
			// always call ToString without a null check.
			set {this.calibItem = Regulate(value);}
		}
		
		/// <summary>
		/// CalibItem in string expression. 
		/// </summary>
		[XmlElement("CalibItem")]
		public string CalibItemRegex
		{
			get {return this.calibItem.ToString();}
			// Used by XML deserialization; a pattern that fails to compile is silently replaced by
			// the default pattern instead of throwing, so the stored text can differ from what was
			// read.
			set {this.calibItem = CreateRegex(value);}
		}

		/// <summary>
		/// CalibResult. 
		/// </summary>
		[XmlIgnore()]
		public System.Text.RegularExpressions.Regex CalibResult
		{
			get {return this.calibResult;}
			set {this.calibResult = Regulate(value);}
		}
		
		/// <summary>
		/// CalibResult in string expression. 
		/// </summary>
		[XmlElement("CalibResult")]
		public string CalibResultRegex
		{
			get {return this.calibResult.ToString();}
			set {this.calibResult = CreateRegex(value);}
		}

		/// <summary>
		/// Range of IssuedTime.
		/// </summary>
		public LogRecordTimeRange IssuedTimeRange
		{
			get {return this.issuedTimeRange;}
			set {this.issuedTimeRange = Regulate(value);}
		}

		/// <summary>
		/// NlsMessageId. 
		/// </summary>
		[XmlIgnore()]
		public System.Text.RegularExpressions.Regex NlsMessageId
		{
			get {return this.nlsMessageId;}
			set {this.nlsMessageId = Regulate(value);}
		}
		
		/// <summary>
		/// NlsMessageId in string expression. 
		/// </summary>
		[XmlElement("MessageId")]
		public string NlsMessageIdRegex
		{
			get {return this.nlsMessageId.ToString();}
			set {this.nlsMessageId = CreateRegex(value);}
		}
		#endregion

		#region ICloneable
		/// <summary>Makes a copy of this instance.</summary>
		public object Clone()
		{
			return new CalibLogRecordPattern(this);
		}
		#endregion

		#region Private Functions
		private static LogRecordTimeRange Regulate(LogRecordTimeRange value)
		{
			if (value != null) return (LogRecordTimeRange) value.Clone();
			return new LogRecordTimeRange();
		}

		private static System.Text.RegularExpressions.Regex Regulate(System.Text.RegularExpressions.Regex value)
		{
			if (value != null) return value;
			return new System.Text.RegularExpressions.Regex(wildCard);
		}

		/// <summary>
		/// Any exception from the Regex constructor, including one for a null string, falls back to
		/// the default pattern.
		/// </summary>
		private static System.Text.RegularExpressions.Regex CreateRegex(string value)
		{
			try
			{
				return new System.Text.RegularExpressions.Regex(value);
			}
			catch
			{
				return new System.Text.RegularExpressions.Regex(wildCard);
			}
		}
		#endregion

		#region Attributes
		private const string wildCard = "[.]*";
		
		private LogRecordTimeRange         calibLoggedTimeRange;
		private System.Text.RegularExpressions.Regex calibItem;
		private System.Text.RegularExpressions.Regex calibResult;
		private LogRecordTimeRange         issuedTimeRange;
		private System.Text.RegularExpressions.Regex nlsMessageId;
		#endregion
	}
}
