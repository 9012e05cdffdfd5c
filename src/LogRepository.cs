namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Logging service provider of a log kept in one XML file.
	/// </summary>
	public class LogRepository : ILoggingServiceProvider
	{
		#region Construction
		/// <summary>Constructs an instance for the log file at the specified path.</summary>
		/// <param name="path">The path of the log file; a missing file is an empty log.</param>
		public LogRepository(string path)
		{
			this.path = path;
		}
		#endregion

		#region ILoggingServiceProvider
		/// <summary>
		/// Creates logger writer object.
		/// </summary>
		/// <returns>A writer object for the log file.</returns>
		public ILogWriter CreateLogWriter()
		{
			return new LogFile(this.path, new LogRecordPattern());
		}

		/// <summary>
		/// Creates logger reader object that reads every record.
		/// </summary>
		/// <returns>A reader object for the log file.</returns>
		public ILogReader CreateLogReader()
		{
			return this.CreateLogReader(new LogRecordPattern());
		}

		/// <summary>
		/// Creates logger reader object with a filter pattern.
		/// </summary>
		/// <param name="filterPattern">Records filter pattern.</param>
		/// <returns>A reader object for the log file.</returns>
		public ILogReader CreateLogReader(LogRecordPattern filterPattern)
		{
			return new LogFile(this.path, filterPattern);
		}
		#endregion

		#region Attributes
		private string path;
		#endregion
	}
}
