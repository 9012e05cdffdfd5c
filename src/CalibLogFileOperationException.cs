namespace Agilent.B1500.Logging.ServiceInterface{
	
	/// <summary>
	/// Exception of I/O operation related with files.
	/// </summary>
	[System.Serializable()]
	public class CalibLogFileOperationException : Agilent.B1500.Nls.NlsException{
		#region Constructors
		/// <summary>
		/// Constructs a new instance of this class with the source exception.
		/// </summary>
		/// <param name="e">The source exception.</param>
		public CalibLogFileOperationException(System.SystemException e) : base(e){}
		/// <summary>
		/// Constructs a new instance of this class with serialized data. This constructor is used for deserialization.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		public CalibLogFileOperationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){}
		#endregion
	}
}
