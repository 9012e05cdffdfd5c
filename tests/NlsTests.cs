/*
 * Checks the message catalog and the exception messages built on it. A key with a definition
 * yields the catalog's number and formatted text, while an unknown key yields number 0 and the key
 * itself as text. Wrapped exceptions are expected to nest each inner message into the outer text.
 */
using System;
using System.Runtime.Serialization;

using Agilent.B1500.Nls;
using Agilent.B1500.Logging.ServiceInterface;

using Xunit;

namespace Agilent.B1500.Logging.ServiceInterface.Tests
{
	public class NlsTests
	{
		[Fact]
		public void CatalogGivesNumberAndFormattedText()
		{
			// The key is an exception type's full name, the same key NlsException.Message looks
			// up; "disk full" is formatted into the definition's placeholder.
			NlsMessage defined = new NlsMessage("Agilent.B1500.Logging.ServiceInterface.LogFileOperationException", new object[]{"disk full"});
			Assert.Equal(1002, defined.Id);
			Assert.Equal("A log file operation failed: disk full", defined.Value);

			// An undefined key skips string.Format, so the braces stay literal instead of causing
			// a FormatException.
			NlsMessage undefined = new NlsMessage("No such {key}", new object[0]);
			Assert.Equal(0, undefined.Id);
			Assert.Equal("No such {key}", undefined.Value);
		}

		[Fact]
		public void TimeoutExceptionKeepsSecondsInMessageAndSerializedData()
		{
			LogReaderTimeoutException e = new LogReaderTimeoutException(TimeSpan.FromSeconds(90));
			Assert.Contains("90", e.Message);

			// Round-trips through GetObjectData and the serialization constructor, so the copy's
			// Seconds and Message must come from serialized data alone.
			SerializationInfo info = new SerializationInfo(typeof(LogReaderTimeoutException), new FormatterConverter());
			e.GetObjectData(info, new StreamingContext());
			LogReaderTimeoutException copy = new LogReaderTimeoutException(info, new StreamingContext());
			Assert.Equal(90.0, copy.Seconds);
			Assert.Equal(e.Message, copy.Message);
		}

		[Fact]
		public void WrappingExceptionHasOwnTextWithInnerMessage()
		{
			LogRepositoryOperationException e = new LogRepositoryOperationException(new LogFileOperationException(new System.IO.IOException("disk full")));
			// Each NlsException passes its inner exception's Message as the argument, so the texts
			// nest outward: IOException, then the file exception, then the repository exception.
			Assert.Equal("A log repository operation failed: A log file operation failed: disk full", e.Message);
			Assert.IsType<LogFileOperationException>(e.InnerException);
		}
	}
}
