using System;

using Agilent.B1500.Nls;
using Agilent.B1500.Logging.ServiceInterface;

namespace Agilent.B1500.Logging.Example
{
	/// <summary>
	/// Writes a log record for each message given, then prints the whole log newest first.
	/// Usage: LOGFILE MESSAGE...
	/// </summary>
	public class Program
	{
		/// <summary>The start of the example.</summary>
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- LOGFILE MESSAGE...");
				return 2;
			}
			LogRepository repository = new LogRepository(args[0]);

			ILogWriter writer = repository.CreateLogWriter();
			for (int i = 1; i < args.Length; i++)
			{
				writer.Write(new LogRecord(new NlsMessage(args[i], new object[0]), "example"));
			}
			writer.Close();

			ILogReader reader = repository.CreateLogReader();
			foreach (LogRecord record in reader.ReadToEnd())
			{
				Console.WriteLine("{0:o} {1} {2} {3} {4} {5} {6} {7}", record.LoggedTime, record.LoggedTimeOrder, record.HostName,
					record.UserName, record.ProcessName, record.NlsMessageId, record.NlsMessageValue, record.Tag);
			}
			reader.Close();
			return 0;
		}
	}
}
