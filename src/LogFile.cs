using System;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Writer and reader of the log file of a <see cref="LogRepository"/>.
	/// </summary>
	internal class LogFile : RepositoryFile<LogRecord>, ILogWriter, ILogReader
	{
		#region Construction
		/// <summary>Constructs an instance for the log file that reads the records passing a pattern.</summary>
		/// <param name="path">The path of the log file.</param>
		/// <param name="filterPattern">Records filter pattern, copied.</param>
		public LogFile(string path, LogRecordPattern filterPattern) : base(path)
		{
			this.filterPattern = (LogRecordPattern) filterPattern.Clone();
		}
		#endregion

		#region Implementations
		/// <summary>Whether the record passes the filter pattern.</summary>
		protected override bool Passes(LogRecord record)
		{
			return this.filterPattern.LoggedTimeRange.InRange(record.LoggedTime)
				&& this.filterPattern.IssuedTimeRange.InRange(record.IssuedTime)
				&& this.filterPattern.HostName.IsMatch(record.HostName)
				&& this.filterPattern.UserName.IsMatch(record.UserName)
				&& this.filterPattern.ProcessName.IsMatch(record.ProcessName)
				&& this.filterPattern.NlsMessageId.IsMatch(record.NlsMessageId.ToString());
		}

		/// <summary>The logged time of the record.</summary>
		protected override DateTime GetLoggedTime(LogRecord record)
		{
			return record.LoggedTime;
		}

		/// <summary>The logged time order of the record.</summary>
		protected override uint GetLoggedTimeOrder(LogRecord record)
		{
			return record.LoggedTimeOrder;
		}

		/// <summary>Sets the logged time and order of the record.</summary>
		protected override void SetLogged(LogRecord record, DateTime time, uint order)
		{
			record.LoggedTime      = time;
			record.LoggedTimeOrder = order;
		}

		/// <summary>The repository exception for a file error.</summary>
		protected override Exception CreateFileException(SystemException e)
		{
			return new LogRepositoryOperationException(new LogFileOperationException(e));
		}

		/// <summary>The repository exception for a file that does not hold records.</summary>
		protected override Exception CreateRecordException(SystemException e)
		{
			return new LogRepositoryOperationException(new LogRecordOperationException(e));
		}
		#endregion

		#region Attributes
		private LogRecordPattern filterPattern;
		#endregion
	}
}
