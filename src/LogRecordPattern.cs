using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Agilent.B1500.Nls;

using Agilent.B1500.Logging.ServiceInterface;

namespace Agilent.B1500.Logging.ServiceInterface{

	/// <summary>
	/// LogRecord pattern setting class. All the patternes will be matched by patch for a record. 
	/// </summary>
	[Serializable()]
	[XmlRoot("LogRecordPattern", Namespace="Agilent.B1500.Logging.ServiceInterface")]
	public class LogRecordPattern : ICloneable
	{
		#region Construction
		/// <summary>Constructs a default instance of this type.</summary>
		public LogRecordPattern()
		{
			this.loggedTimeRange = new LogRecordTimeRange();
			this.hostName        = new Regex(wildCard);
			this.userName        = new Regex(wildCard);
			this.processName     = new Regex(wildCard);
			this.issuedTimeRange = new LogRecordTimeRange();
			this.nlsMessageId    = new Regex(wildCard);
		}

		/// <summary>Constructs a copy instance of this type.</summary>
		/// <param name="x">The instance to copy from.</param>
		protected LogRecordPattern(LogRecordPattern x)
		{
			// Time ranges are cloned because they are mutable; Regex objects are shared because a
			// Regex cannot be changed once built.
			this.loggedTimeRange = (LogRecordTimeRange) x.loggedTimeRange.Clone();
			this.hostName        = x.hostName;
			this.userName        = x.userName;
			this.processName     = x.processName;
			this.issuedTimeRange = (LogRecordTimeRange) x.issuedTimeRange.Clone();
			this.nlsMessageId    = x.nlsMessageId;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Range of LoggedTime. 
		/// </summary>
		public LogRecordTimeRange LoggedTimeRange
		{
			get {return this.loggedTimeRange;}
			// A null range becomes the full MinValue to MaxValue range, and a given range is
			// cloned so the caller's later edits do not reach this pattern.
			set {this.loggedTimeRange = Regulate(value);}
		}

		/// <summary>
		/// HostName. 
		/// </summary>
		[XmlIgnore()]
		public System.Text.RegularExpressions.Regex HostName
		{
			get {return this.hostName;}
			// A null Regex is replaced by the default pattern, so HostNameRegex can always call
			// ToString without a null check.
			set {this.hostName = Regulate(value);}
		}
		
		/// <summary>
		/// HostName in string expression. 
		/// </summary>
		[XmlElement("HostName")]
		public string HostNameRegex
		{
			get {return this.hostName.ToString();}
			// Used by XML deserialization; text that fails to compile is silently replaced by the
			// default pattern, so the stored text may differ from the XML.
			set {this.hostName = CreateRegex(value);}
		}

		/// <summary>
		/// UserName. 
		/// </summary>
		[XmlIgnore()]
		public System.Text.RegularExpressions.Regex UserName
		{
			get {return this.userName;}
			set {this.userName = Regulate(value);}
		}
		
		/// <summary>
		/// UserName in string expression. 
		/// </summary>
		[XmlElement("UserName")]
		public string UserNameRegex
		{
			get {return this.userName.ToString();}
			set {this.userName = CreateRegex(value);}
		}

		/// <summary>
		/// ProcessName. 
		/// </summary>
		[XmlIgnore()]
		public System.Text.RegularExpressions.Regex ProcessName
		{
			get {return this.processName;}
			set {this.processName = Regulate(value);}
		}
		
		/// <summary>
		/// ProcessName in string expression. 
		/// </summary>
		[XmlElement("ProcessName")]
		public string ProcessNameRegex
		{
			get {return this.processName.ToString();}
			set {this.processName = CreateRegex(value);}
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
			return new LogRecordPattern(this);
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
		
		private LogRecordTimeRange         loggedTimeRange;
		private System.Text.RegularExpressions.Regex hostName;
		private System.Text.RegularExpressions.Regex userName;
		private System.Text.RegularExpressions.Regex processName;
		private LogRecordTimeRange         issuedTimeRange;
		private System.Text.RegularExpressions.Regex nlsMessageId;
		#endregion
	}
}
