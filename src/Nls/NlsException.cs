using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
	/// <summary>
	/// Base of the library's exceptions: the message is the catalog definition for the exception's type.
	/// </summary>
	[Serializable()]
	public class NlsException : System.Exception
	{
		#region Constructors
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public NlsException() {}

		/// <summary>
		/// Constructs a new instance of this class with the source exception.
		/// </summary>
		/// <param name="e">The source exception, kept as the inner exception.</param>
		public NlsException(System.Exception e) : base(null, e) {}

		/// <summary>
		/// Constructs a new instance of this class with serialized data. This constructor is used for deserialization.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		public NlsException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		#endregion

		#region Public methods
		/// <summary>
		/// The text of the message that <see cref="CreateNlsMessage"/> makes for this exception's type.
		/// </summary>
		public override string Message
		{
			get {return this.CreateNlsMessage(this.GetType().FullName).Value;}
		}
		#endregion

		#region Implementations
		/// <summary>
		/// Constructs <see cref="Agilent.B1500.Nls.NlsMessage"/> with the inner exception's message as its argument.
		/// </summary>
		/// <param name="key">Key for a message definition to look up.</param>
		/// <returns>An <see cref="Agilent.B1500.Nls.NlsMessage"/>.</returns>
		protected virtual NlsMessage CreateNlsMessage(string key)
		{
			return new NlsMessage(key, new object[]{(this.InnerException == null) ? string.Empty : this.InnerException.Message});
		}

		/// <summary>
		/// Gives the key under which this exception's type keeps one of its own values in serialized data.
		/// </summary>
		/// <param name="name">Name of the value.</param>
		/// <returns>The name qualified by the type's full name.</returns>
		protected string Qualify(string name)
		{
			return this.GetType().FullName + "." + name;
		}
		#endregion
	}
}
