using System;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// Exposes the calibration log reading ability.
	/// </summary>
	public interface ICalibLogReader
	{
		#region Functions

		/// <summary>
		/// Reads all records starting with the first.
		/// </summary>
		/// <returns>Array of <see cref="CalibLogRecord"/> objects.</returns>
		/// <exception cref="System.TimeoutException">Tried to open the log too long without success</exception>
		[System.Obsolete()]
		CalibLogRecord[] Read();

		/// <summary>
		/// Reads all records starting with the first.
		/// </summary>
		/// <param name="timeout">How long to wait for calibration log availability.</param>
		/// <returns>Array of <see cref="CalibLogRecord"/> objects.</returns>
		/// <exception cref="System.TimeoutException">Tried to open the log too long without success</exception>
		CalibLogRecord[] Read(TimeSpan timeout);

		/// <summary>
		/// Reads a specified number of records starting with a specified one.
		/// </summary>
		/// <param name="offset">Where to start reading.</param>
		/// <param name="count">How many records to read.</param>
		/// <returns>Array of <see cref="CalibLogRecord"/> objects.</returns>
		CalibLogRecord[] ReadFrom(CalibLogRecord offset, int count);

		/// <summary>
		/// Reads all records starting with the last one.
		/// </summary>
		/// <returns>Array of <see cref="CalibLogRecord"/> objects.</returns>
		CalibLogRecord[] ReadToEnd();

		/// <summary>
		/// Closes the current reader, and releases any system resources associated with the reader.
		/// </summary>
		void Close();
		#endregion
	}
}
