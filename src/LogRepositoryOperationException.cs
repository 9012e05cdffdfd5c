namespace Agilent.B1500.Logging.ServiceInterface{
	
	/// <summary>
	/// Exception of I/O operation related with log repository. 
	/// </summary>
	[System.Serializable()]
	public class LogRepositoryOperationException : Agilent.B1500.Nls.NlsException{
		#region Constructors
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public LogRepositoryOperationException(){}
		/// <summary>
		/// Constructs a new instance of this class with the source exception.
		/// </summary>
		/// <param name="e">The source exception.</param>
		public LogRepositoryOperationException(System.SystemException e) : base(e){}
		/// <summary>
		/// Constructs a new instance of this class with the source exception.
		/// </summary>
		/// <param name="e">The source exception.</param>
		public LogRepositoryOperationException(LogFileOperationException e) : base(e){}
		/// <summary>
		/// Constructs a new instance of this class with the source exception.
		/// </summary>
		/// <param name="e">The source exception.</param>
		public LogRepositoryOperationException(LogRecordOperationException e) : base(e){}
		/// <summary>
		/// Constructs a new instance of this class with serialized data. This constructor is used for deserialization.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		public LogRepositoryOperationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){}
		#endregion
	}
}
