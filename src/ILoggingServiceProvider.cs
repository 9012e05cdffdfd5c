namespace Agilent.B1500.Logging.ServiceInterface{
	/// <summary>
	/// Exposes the logging service provider.
	/// </summary>
	public interface ILoggingServiceProvider
	{
		#region Properties
		/// <summary>
		/// Creates logger writer object.
		/// </summary>
		/// <returns>A writer object for source with which the logging service provider is associated.</returns>
		ILogWriter CreateLogWriter();

		/// <summary>
		/// Creates logger reader object.
		/// </summary>
		/// <returns>A reader object for source with which the logging service provider is associated.</returns>
		ILogReader CreateLogReader();

		/// <summary>
		/// Creates logger reader object with a filter pattern.
		/// </summary>
		/// <param name="filterPattern">Records filter pattern.</param>
		/// <returns>A reader object for source with which the logging service provider is associated.</returns>
		ILogReader CreateLogReader(LogRecordPattern filterPattern);
		#endregion
	}
}
