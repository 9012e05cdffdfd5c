namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Calibration logging service provider of a calibration log kept in one XML file.
	/// </summary>
	public class CalibLogRepository : ICalibLoggingServiceProvider
	{
		#region Construction
		/// <summary>Constructs an instance for the calibration log file at the specified path.</summary>
		/// <param name="path">The path of the calibration log file; a missing file is an empty calibration log.</param>
		public CalibLogRepository(string path)
		{
			this.path = path;
		}
		#endregion

		#region ICalibLoggingServiceProvider
		/// <summary>
		/// Creates calibration log writer object.
		/// </summary>
		/// <returns>A writer object for the calibration log file.</returns>
		public ICalibLogWriter CreateCalibLogWriter()
		{
			return new CalibLogFile(this.path, new CalibLogRecordPattern());
		}

		/// <summary>
		/// Creates calibration log reader object that reads every record.
		/// </summary>
		/// <returns>A reader object for the calibration log file.</returns>
		public ICalibLogReader CreateCalibLogReader()
		{
			return this.CreateCalibLogReader(new CalibLogRecordPattern());
		}

		/// <summary>
		/// Creates calibration log reader object with a filter pattern.
		/// </summary>
		/// <param name="filterPattern">Records filter pattern.</param>
		/// <returns>A reader object for the calibration log file.</returns>
		public ICalibLogReader CreateCalibLogReader(CalibLogRecordPattern filterPattern)
		{
			return new CalibLogFile(this.path, filterPattern);
		}
		#endregion

		#region Attributes
		private string path;
		#endregion
	}
}
