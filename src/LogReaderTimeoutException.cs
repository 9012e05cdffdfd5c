using System;
using System.Runtime.Serialization;

using Agilent.B1500.Nls;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// This exception is thrown when a reader tries to open the log too many times without success.
	/// </summary>
	[Serializable()]
	[System.Obsolete()]
	public class LogReaderTimeoutException : Agilent.B1500.Nls.NlsException
	{
		#region Constructors
		/// <summary>
		///	Constructs a new instance of this class.
		/// </summary>
		/// <param name="timeout">How long a reader tried to open the log</param>
		public LogReaderTimeoutException(TimeSpan timeout) : base()
		{
			// Only the total seconds are kept, as a double; for example a 90-second timeout stores
			// 90.0.
			this.seconds = timeout.TotalSeconds;
		}

		/// <summary>
		/// Constructs a new instance of this class with serialized data. This constructor is used for deserialization.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		public LogReaderTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The value is read back under the same qualified key that GetObjectData writes, so
			// both must change together.
			this.seconds = info.GetDouble(Qualify("seconds"));
		}
		#endregion

		#region Public methods

		/// <summary>
		/// How long a reader tried to open the log
		/// </summary>
		public double Seconds
		{
			get {return this.seconds;}
		}

		/// <summary>
		/// Overloaded method.
		/// See the base class method.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, then the seconds, so a deserialized instance has
			// both the base state and the timeout.
			base.GetObjectData(info, context);
			info.AddValue(Qualify("seconds"), this.seconds);
		}
		#endregion

		#region Implementations
		/// <summary>
		/// Constructs <see cref="Agilent.B1500.Nls.NlsMessage"/>.
		/// </summary>
		/// <param name="key">Key for a message definition to look up.</param>
		/// <returns>An <see cref="Agilent.B1500.Nls.NlsMessage"/>.</returns>
		protected override NlsMessage CreateNlsMessage(string key)
		{
			// The timeout in seconds is passed as the only message argument for the looked-up
			// message definition.
			return new NlsMessage(key, new object[]{this.seconds});
		}
		#endregion

		#region Attributes
		private double seconds;
		#endregion
	}
}
