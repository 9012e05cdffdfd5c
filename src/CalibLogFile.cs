using System;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Writer and reader of the calibration log file of a <see cref="CalibLogRepository"/>.
	/// </summary>
	internal class CalibLogFile : RepositoryFile<CalibLogRecord>, ICalibLogWriter, ICalibLogReader
	{
		#region Construction
		/// <summary>Constructs an instance for the calibration log file that reads the records passing a pattern.</summary>
		/// <param name="path">The path of the calibration log file.</param>
		/// <param name="filterPattern">Records filter pattern, copied.</param>
		public CalibLogFile(string path, CalibLogRecordPattern filterPattern) : base(path)
		{
			this.filterPattern = (CalibLogRecordPattern) filterPattern.Clone();
		}
		#endregion

		#region Implementations
		/// <summary>Whether the record passes the filter pattern; a null item or result is matched as an empty string.</summary>
		protected override bool Passes(CalibLogRecord record)
		{
			return this.filterPattern.CalibLoggedTimeRange.InRange(record.CalibLoggedTime)
				&& this.filterPattern.IssuedTimeRange.InRange(record.IssuedTime)
				&& this.filterPattern.CalibItem.IsMatch((record.CalibItem == null) ? string.Empty : record.CalibItem)
				&& this.filterPattern.CalibResult.IsMatch((record.CalibResult == null) ? string.Empty : record.CalibResult)
				&& this.filterPattern.NlsMessageId.IsMatch(record.NlsMessageId.ToString());
		}

		/// <summary>The logged time of the record.</summary>
		protected override DateTime GetLoggedTime(CalibLogRecord record)
		{
			return record.CalibLoggedTime;
		}

		/// <summary>The logged time order of the record.</summary>
		protected override uint GetLoggedTimeOrder(CalibLogRecord record)
		{
			return record.CalibLoggedTimeOrder;
		}

		/// <summary>Sets the logged time and order of the record.</summary>
		protected override void SetLogged(CalibLogRecord record, DateTime time, uint order)
		{
			record.CalibLoggedTime      = time;
			record.CalibLoggedTimeOrder = order;
		}

		/// <summary>The repository exception for a file error.</summary>
		protected override Exception CreateFileException(SystemException e)
		{
			return new CalibLogRepositoryOperationException(new CalibLogFileOperationException(e));
		}

		/// <summary>The repository exception for a file that does not hold records.</summary>
		protected override Exception CreateRecordException(SystemException e)
		{
			return new CalibLogRepositoryOperationException(new CalibLogRecordOperationException(e));
		}
		#endregion

		#region Attributes
		private CalibLogRecordPattern filterPattern;
		#endregion
	}
}
