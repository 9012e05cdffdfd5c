using System;

namespace Agilent.B1500.Logging.ServiceInterface{

	/// <summary>
	/// Exposes the source writing ability.
	/// </summary>
	public interface ILogWriter
	{
		#region Functions

		/// <summary>
		/// Writes a log <see cref="LogRecord"/> to the log.
		/// </summary>
		/// <param name="record">The log record to write.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="record"/> is null</exception>
		void Write(LogRecord record);

		/// <summary>
		/// Closes the current stream and releases any system resources associated with the writer.
		/// </summary>
		void Close();
	
		#endregion
	}
}
