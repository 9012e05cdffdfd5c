using System;

namespace Agilent.B1500.Logging.ServiceInterface{

	/// <summary>
	/// Exposes the calibration log writing ability.
	/// </summary>
	public interface ICalibLogWriter
	{
		#region Functions

		/// <summary>
		/// Writes a calibration log <see cref="CalibLogRecord"/> to the log.
		/// </summary>
		/// <param name="record">The calibration log record to write.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="record"/> is null</exception>
		void Write(CalibLogRecord record);

		/// <summary>
		/// Closes the current stream and releases any system resources associated with the writer.
		/// </summary>
		void Close();
	
		#endregion
	}
}
