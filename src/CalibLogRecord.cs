using System;
using System.Xml.Serialization;

using Agilent.B1500.Nls;

using Agilent.B1500.Logging.ServiceInterface;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Encapsulates all properties based on the concept of a calibration log record.
	/// </summary>
	[Serializable()]
	[XmlRoot("CalibLogRecord", Namespace="Agilent.B1500.Logging.ServiceInterface")]
	public class CalibLogRecord : ICloneable
	{
		#region Construction
		/// <summary>Constructs a default instance of this type.</summary>
		public CalibLogRecord() : this((NlsMessage) null, null) {}
		/// <summary>Constructs an message instance of this type using the specified message.</summary>
		/// <param name="nlsMessage">The extra message given for data verifications etc.</param>
		public CalibLogRecord(NlsMessage nlsMessage) : this(nlsMessage, null) {}
		/// <summary>Constructs a tag instance of this type using the specified tag.</summary>
		/// <param name="tag">The extra information for calibration.</param>
		public CalibLogRecord(string tag) : this((NlsMessage) null, tag) {}
		/// <summary>Constructs a LogRecord instance of this type using a message and a tag string.</summary>
		/// <param name="nlsMessage">The extra message given for verification,etc.</param>
		/// <param name="tag">The extra tag given for verification,etc.</param>
		public CalibLogRecord(NlsMessage nlsMessage, string tag)
		{
			// A record starts with logged time at DateTime.MaxValue and order 0 until something
			// sets them; the constructor only fills the issued time from the local clock.
			this.calibLoggedTime      = DateTime.MaxValue;
			this.calibLoggedTimeOrder = 0;
			this.calibItem            = null;
			this.calibResult          = null;
			this.issuedTime           = DateTime.Now;
			// The message is cloned so later changes to the caller's NlsMessage do not alter this
			// record; a null message becomes an empty NlsMessage, never null.
			this.nlsMessage           = (nlsMessage == null) ? new NlsMessage() : (NlsMessage) nlsMessage.Clone();
			// A null tag is stored as an empty string, so Tag never returns null through this
			// constructor or the setter.
			this.tag                  = (tag        == null) ?    string.Empty :                  tag;
		}
		
		/// <summary>Constructs a default instance of this type.</summary>
		/// <param name="stCalibItem">Calibration item</param>
		/// <param name="stCalibResult">Calibration result</param>
		public CalibLogRecord(string stCalibItem, string stCalibResult)
		{
			this.calibLoggedTime      = DateTime.MaxValue;
			this.calibLoggedTimeOrder = 0;
			this.calibItem            = stCalibItem;
			this.calibResult          = stCalibResult;
			this.issuedTime           = DateTime.Now;
			// This constructor leaves the message null, unlike the others; NlsMessageId and
			// NlsMessageValue still return 0 and an empty string because their getters catch the
			// failure.
			this.nlsMessage           = null;
			this.tag                  = string.Empty;
		}
	
		/// <summary>Constructs a copy instance of this type.</summary>
		/// <param name="x">The instance to copy from.</param>
		protected CalibLogRecord(CalibLogRecord x)
		{
			this.calibLoggedTime      = x.calibLoggedTime;
			this.calibLoggedTimeOrder = x.calibLoggedTimeOrder;
			this.calibItem            = x.calibItem;
			this.calibResult          = x.calibResult;
			this.issuedTime           = x.issuedTime;
			// The message is cloned so the copy and the source do not share one NlsMessage; a null
			// message stays null here rather than becoming an empty one.
			this.nlsMessage           = (x.nlsMessage == null) ? null : (NlsMessage) x.nlsMessage.Clone();
			this.tag                  = x.tag;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Calibration logged time.
		/// </summary>
		public DateTime CalibLoggedTime
		{
			get {return calibLoggedTime;}
			set {calibLoggedTime = value;}
		}

		/// <summary>
		/// Calibration logged time order.
		/// </summary>
		public uint CalibLoggedTimeOrder
		{
			get {return calibLoggedTimeOrder;}
			set {calibLoggedTimeOrder = value;}
		}

		/// <summary>
		/// Calibration item.
		/// </summary>
		public string CalibItem
		{
			get {return calibItem;}
			set {calibItem = value;}
		}

		/// <summary>
		/// Calibration result.
		/// </summary>
		public string CalibResult
		{
			get {return calibResult;}
			set {calibResult = value;}
		}

		/// <summary>
		/// Record issued time. 
		/// </summary>
		public DateTime IssuedTime
		{
			get {return issuedTime;}
			set {issuedTime = value;}
		}

		/// <summary>
		/// NLS message.
		/// </summary>
		public NlsMessage NlsMessage
		{
			get {return nlsMessage;}
			// A null value is replaced by an empty NlsMessage, but a non-null value is stored as
			// given, not cloned, so the caller keeps a shared reference.
			set {nlsMessage = (value == null) ? new NlsMessage() : value;}
		}

		/// <summary>
		/// NLS message ID.
		/// </summary>
		public int NlsMessageId
		{
			get {return GetNlsMessageId();}
		}

		/// <summary>
		/// NLS message value.
		/// </summary>
		public string NlsMessageValue
		{
			get {return GetNlsMessageValue();}
		}

		/// <summary>
		/// Tag string. 
		/// </summary>
		public string Tag
		{
			get {return tag;}
			set {tag = (value == null) ? string.Empty : value;}
		}
		#endregion

		#region ICloneable Members
		/// <summary>Makes a copy of this instance.</summary>
		public object Clone()
		{
			return new CalibLogRecord(this);
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Any exception while reading the message, including a null message, is turned into 0.
		/// </summary>
		private int GetNlsMessageId()
		{
			try
			{
				return this.nlsMessage.Id;
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Any exception while reading the message, including a null message, is turned into an
		/// empty string.
		/// </summary>
		private string GetNlsMessageValue()
		{
			try
			{
				return this.nlsMessage.Value;
			}
			catch
			{
				return string.Empty;
			}
		}		
		#endregion

		#region Attributes
		private DateTime   calibLoggedTime;
		private uint       calibLoggedTimeOrder;
		private string     calibItem;
		private string     calibResult;
		private DateTime   issuedTime;
		private NlsMessage nlsMessage;
		private string     tag;
		#endregion
	}
}
