/*
 * Runs both repositories against fresh XML files in the temp directory, writing records and
 * reading them back. Readers are checked for order, reversal, offset reads and pattern filtering.
 * Failure cases cover a file held by another stream, which ends in TimeoutException, and errors
 * that reach the caller wrapped in repository exceptions. Each test gets its own path, so no test
 * sees another's records.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using Agilent.B1500.Nls;
using Agilent.B1500.Logging.ServiceInterface;

using Xunit;

namespace Agilent.B1500.Logging.ServiceInterface.Tests
{
	public class RepositoryTests
	{
		private static string NewLogPath()
		{
			// A new GUID name means the file does not exist yet: the first Write creates it, and a
			// reader before that would see an empty log.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
		}

		/// <summary>
		/// Builds the message directly, bypassing the catalog lookup, so the id and text are
		/// exactly what the test asserts.
		/// </summary>
		private static NlsMessage Message(int id, string value)
		{
			NlsMessage message = new NlsMessage();
			message.Id    = id;
			message.Value = value;
			return message;
		}

		[Fact]
		public void WrittenRecordsReadBackInOrder()
		{
			LogRepository repository = new LogRepository(NewLogPath());
			ILogWriter writer = repository.CreateLogWriter();
			writer.Write(new LogRecord(Message(1, "first"), "a"));
			writer.Write(new LogRecord(Message(2, "second"), "b"));
			writer.Close();

			ILogReader reader = repository.CreateLogReader();
			LogRecord[] records = reader.Read(TimeSpan.FromSeconds(1));
			Assert.Equal(2, records.Length);
			Assert.Equal("first", records[0].NlsMessageValue);
			Assert.Equal(2, records[1].NlsMessageId);
			Assert.Equal("b", records[1].Tag);
			// Write stamps the stored copy with DateTime.Now, so a record read back carries a real
			// logged time.
			Assert.NotEqual(DateTime.MaxValue, records[0].LoggedTime);
			Assert.True(records[0].LoggedTime <= records[1].LoggedTime);

			LogRecord[] newestFirst = reader.ReadToEnd();
			Assert.Equal("second", newestFirst[0].NlsMessageValue);
			Assert.Equal("first", newestFirst[1].NlsMessageValue);

			// ReadFrom keeps records at or after the offset's time and order, so the offset itself
			// is included. With equal times, orders 0 and 1, and offset order 1, only the second
			// record qualifies.
			LogRecord[] fromSecond = reader.ReadFrom(records[1], 5);
			Assert.Single(fromSecond);
			Assert.Equal("second", fromSecond[0].NlsMessageValue);
		}

		[Fact]
		public void PatternLeavesOutRecordsThatDoNotFit()
		{
			LogRepository repository = new LogRepository(NewLogPath());
			ILogWriter writer = repository.CreateLogWriter();
			LogRecord byOperator = new LogRecord(Message(7, "by operator"));
			byOperator.UserName = "operator";
			writer.Write(byOperator);
			// Taken after the first Write has stamped its record, so that record's time is no
			// later than this.
			DateTime between = DateTime.Now;
			writer.Write(new LogRecord(Message(8, "later")));

			LogRecordPattern onUser = new LogRecordPattern();
			onUser.UserName = new Regex("^operator$");
			Assert.Equal(new string[]{"by operator"}, Values(repository.CreateLogReader(onUser).ReadToEnd()));

			LogRecordPattern onId = new LogRecordPattern();
			// Ids are matched as their decimal text, so "^8$" matches id 8 but not 18 or 80.
			onId.NlsMessageIdRegex = "^8$";
			Assert.Equal(new string[]{"later"}, Values(repository.CreateLogReader(onId).ReadToEnd()));

			LogRecordPattern onTime = new LogRecordPattern();
			onTime.LoggedTimeRange = new LogRecordTimeRange(DateTime.MinValue, between);
			Assert.Equal(new string[]{"by operator"}, Values(repository.CreateLogReader(onTime).ReadToEnd()));
		}

		private static string[] Values(LogRecord[] records)
		{
			string[] values = new string[records.Length];
			for (int i = 0; i < records.Length; i++) values[i] = records[i].NlsMessageValue;
			return values;
		}

		[Fact]
		public void ReadTimesOutWhileAnotherHoldsTheLog()
		{
			string path = NewLogPath();
			// FileShare.None makes the reader's open fail with a plain IOException. It retries
			// every 50 ms until 200 ms have passed, then throws TimeoutException.
			using (FileStream held = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
			{
				ILogReader reader = new LogRepository(path).CreateLogReader();
				Assert.Throws<TimeoutException>(delegate { reader.Read(TimeSpan.FromMilliseconds(200)); });
			}
		}

		[Fact]
		public void ErrorsAreThrownAsRepositoryExceptions()
		{
			string path = NewLogPath();
			LogRepository repository = new LogRepository(path);
			// Null is rejected before the file is opened, so the file is still absent for the next
			// step.
			Assert.Throws<ArgumentNullException>(delegate { repository.CreateLogWriter().Write(null); });

			// The XML root is not an array of records, so the deserializer throws
			// InvalidOperationException, which is wrapped as a record error.
			File.WriteAllText(path, "<settings><value>1</value></settings>");
			LogRepositoryOperationException notRecords = Assert.Throws<LogRepositoryOperationException>(delegate { repository.CreateLogReader().ReadToEnd(); });
			Assert.IsType<LogRecordOperationException>(notRecords.InnerException);

			// The directory does not exist, so opening throws DirectoryNotFoundException. That
			// subclass is rethrown at once without retry and is wrapped as a file error.
			LogRepository missing = new LogRepository(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "log.xml"));
			LogRepositoryOperationException noDirectory = Assert.Throws<LogRepositoryOperationException>(delegate { missing.CreateLogWriter().Write(new LogRecord()); });
			Assert.IsType<LogFileOperationException>(noDirectory.InnerException);

			ILogReader reader = repository.CreateLogReader();
			reader.Close();
			// Close only sets a flag, and the next Access call checks it before touching the file.
			Assert.Throws<ObjectDisposedException>(delegate { reader.Read(TimeSpan.FromSeconds(1)); });
		}

		[Fact]
		public void CalibrationRecordsReadBackFilteredOnItem()
		{
			CalibLogRepository repository = new CalibLogRepository(NewLogPath());
			ICalibLogWriter writer = repository.CreateCalibLogWriter();
			writer.Write(new CalibLogRecord("SMU1", "pass"));
			writer.Write(new CalibLogRecord(Message(5, "verified")));
			writer.Close();

			CalibLogRecord[] records = repository.CreateCalibLogReader().Read(TimeSpan.FromSeconds(1));
			Assert.Equal(2, records.Length);
			Assert.Equal("pass", records[0].CalibResult);
			Assert.Equal("verified", records[1].NlsMessageValue);
			Assert.NotEqual(DateTime.MaxValue, records[1].CalibLoggedTime);

			CalibLogRecordPattern onItem = new CalibLogRecordPattern();
			// Passes matches a null item as an empty string, which "^SMU" does not match, so only
			// the record with item "SMU1" remains.
			onItem.CalibItemRegex = "^SMU";
			CalibLogRecord[] smu = repository.CreateCalibLogReader(onItem).ReadToEnd();
			Assert.Single(smu);
			Assert.Equal("SMU1", smu[0].CalibItem);
		}
	}
}
