namespace Agilent.B1500.Logging.ServiceInterface{
	/// <summary>
	/// Exposes the calibration logging service provider.
	/// </summary>
	public interface ICalibLoggingServiceProvider
	{
		#region Properties
		/// <summary>
		/// Creates calibration log writer object.
		/// </summary>
		/// <returns>A writer object for logger with which the calibration log service provider is associated.</returns>
		ICalibLogWriter CreateCalibLogWriter();

		/// <summary>
		/// Creates calibration log reader object.
		/// </summary>
		/// <returns>A reader object for logger with which the calibration log service provider is associated.</returns>
		ICalibLogReader CreateCalibLogReader();
		
		/// <summary>
		/// Creates calibration log reader object with a filter pattern.
		/// </summary>
		/// <param name="filterPattern">Records filter pattern.</param>
		/// <returns>A reader object for logger with which the calibration log service provider is associated.</returns>
		ICalibLogReader CreateCalibLogReader(CalibLogRecordPattern filterPattern);
		#endregion
	}
}
