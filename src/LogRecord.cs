using System;
using System.Xml.Serialization;

using Agilent.B1500.Nls;

using Agilent.B1500.Logging.ServiceInterface;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Encapsulates all properties based on the concept of a log record.
	/// </summary>
	[Serializable()]
	[XmlRoot("LogRecord", Namespace="Agilent.B1500.Logging.ServiceInterface")]
	public class LogRecord : ICloneable
	{
		#region Construction
		/// <summary>Constructs a default instance of this type.</summary>
		public LogRecord() : this(null, null) {}
		/// <summary>Constructs an message instance of this type using the specified message.</summary>
		/// <param name="nlsMessage">The message expressing the contents of the log record.</param>
		public LogRecord(NlsMessage nlsMessage) : this(nlsMessage, null) {}
		/// <summary>Constructs a tag instance of this type using the specified tag.</summary>
		/// <param name="tag">The extra information for each message.</param>
		public LogRecord(string tag) : this(null, tag) {}
		/// <summary>Constructs a LogRecord instance of this type using a message and a tag string.</summary>
		/// <param name="nlsMessage">The message expressing the contents of the log record.</param>
		/// <param name="tag">The extra information for each message.</param>
		public LogRecord(NlsMessage nlsMessage, string tag)
		{
			this.loggedTime      = DateTime.MaxValue;
			this.loggedTimeOrder = 0;
			// Host, user and process are captured when the record is created, so they describe the
			// creating process, not the one that later writes or reads it.
			this.hostName        = GetHostName();
			this.userName        = GetUserName();
			this.processName     = GetProcessName();
			this.issuedTime      = DateTime.Now;
			// The message is cloned so later changes to the caller's NlsMessage do not alter this
			// record; a null message becomes an empty NlsMessage.
			this.nlsMessage      = (nlsMessage == null) ? new NlsMessage() : (NlsMessage) nlsMessage.Clone();
			this.tag             = (tag        == null) ?    string.Empty :                  tag;
		}
	
		/// <summary>Constructs a copy instance of this type.</summary>
		/// <param name="x">The instance to copy from.</param>
		protected LogRecord(LogRecord x)
		{
			this.loggedTime      = x.loggedTime;
			this.loggedTimeOrder = x.loggedTimeOrder;
			this.hostName        = x.hostName;
			this.userName        = x.userName;
			this.processName     = x.processName;
			this.issuedTime      = x.issuedTime;
			// Unlike the calibration record, this assumes the message is not null; every
			// constructor and the setter keep it non-null.
			this.nlsMessage      = (NlsMessage) x.nlsMessage.Clone();
			this.tag             = x.tag;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Log logged time. 
		/// </summary>
		public DateTime LoggedTime
		{
			get {return loggedTime;}
			set {loggedTime = value;}
		}

		/// <summary>
		/// Log logged time order. 
		/// </summary>
		public uint LoggedTimeOrder
		{
			get {return loggedTimeOrder;}
			set {loggedTimeOrder = value;}
		}

		/// <summary>
		/// Host name.
		/// </summary>
		public string HostName
		{
			get {return this.hostName;}
			// Setting null restores the current machine's host name rather than storing null.
			set {this.hostName = (value == null) ? GetHostName() : value;}
		}

		/// <summary>
		/// User name.
		/// </summary>
		public string UserName
		{
			get {return this.userName;}
			set {this.userName = (value == null) ? GetUserName() : value;}
		}

		/// <summary>
		/// Process name.
		/// </summary>
		public string ProcessName
		{
			get {return this.processName;}
			set {this.processName = (value == null) ? GetProcessName() : value;}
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
			// A null value is replaced by an empty NlsMessage, but a non-null value is stored
			// without cloning, so the caller keeps a shared reference.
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

		#region ICloneable
		/// <summary>Makes a copy of this instance.</summary>
		public object Clone()
		{
			return new LogRecord(this);
		}
		#endregion

		#region Private Functions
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

		/// <summary>
		/// If DNS lookup of the host name fails, the NetBIOS machine name is used instead.
		/// </summary>
		private static string GetHostName()
		{
			try
			{
				return System.Net.Dns.GetHostName();
			}
			catch
			{
				return System.Environment.MachineName;
			}
		}

		private static string GetUserName()
		{
			return System.Environment.UserName;
		}

		/// <summary>
		/// If the current process cannot be queried, the process name is left empty rather than
		/// failing record creation.
		/// </summary>
		private static string GetProcessName()
		{
			try
			{
				return System.Diagnostics.Process.GetCurrentProcess().ProcessName;
			}
			catch
			{
				return string.Empty;
			}
		}
		#endregion
		
		#region Attributes
		private DateTime   loggedTime;
		private uint       loggedTimeOrder;
		private string     hostName;
		private string     userName;
		private string     processName;
		private DateTime   issuedTime;
		private NlsMessage nlsMessage;
		private string     tag;
		#endregion
	}
}
