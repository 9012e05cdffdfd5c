/*
 * Checks that the record patterns survive an XmlSerializer round trip. Regex texts, Regex objects
 * and time ranges are set, the pattern is saved and loaded, and the loaded pattern is compared
 * field by field. An invalid regex text is expected to come back as the default pattern's text,
 * and untouched ranges are expected to keep their defaults.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Agilent.B1500.Logging.ServiceInterface;

using Xunit;

namespace Agilent.B1500.Logging.ServiceInterface.Tests
{
	public class PatternTests
	{
		/// <summary>
		/// Uses the runtime type, so the same helper serves LogRecordPattern and
		/// CalibLogRecordPattern; the result must be cast back by the caller.
		/// </summary>
		private static object SaveAndLoad(object pattern)
		{
			XmlSerializer serializer = new XmlSerializer(pattern.GetType());
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, pattern);
			return serializer.Deserialize(new StringReader(writer.ToString()));
		}

		[Fact]
		public void LogRecordPatternKeepsRegexTextsAndTimeRanges()
		{
			// Fixed time, so the assertions compare exact values.
			DateTime minimum = new DateTime(2026, 1, 2, 3, 4, 5);
			LogRecordPattern pattern = new LogRecordPattern();
			pattern.HostNameRegex   = "^lab-[0-9]+$";
			// Set as a Regex object rather than text; it is read back through ToString, which
			// gives the pattern text.
			pattern.UserName        = new System.Text.RegularExpressions.Regex("operator");
			// Unbalanced brackets make this an invalid regex; the loaded value is expected to
			// equal a fresh pattern's default, not this text.
			pattern.ProcessNameRegex = "([unclosed";
			pattern.LoggedTimeRange = new LogRecordTimeRange(minimum, minimum.AddDays(1));

			LogRecordPattern loaded = (LogRecordPattern) SaveAndLoad(pattern);
			Assert.Equal("^lab-[0-9]+$", loaded.HostNameRegex);
			Assert.Equal("operator", loaded.UserName.ToString());
			Assert.Equal(new LogRecordPattern().ProcessNameRegex, loaded.ProcessNameRegex);
			Assert.Equal(minimum, loaded.LoggedTimeRange.Minimum);
			Assert.Equal(minimum.AddDays(1), loaded.LoggedTimeRange.Maximum);
			// IssuedTimeRange was never set, so its maximum is expected to stay at
			// DateTime.MaxValue after loading.
			Assert.Equal(DateTime.MaxValue, loaded.IssuedTimeRange.Maximum);
		}

		[Fact]
		public void CalibLogRecordPatternKeepsRegexTextsAndTimeRanges()
		{
			DateTime minimum = new DateTime(2026, 1, 2, 3, 4, 5);
			CalibLogRecordPattern pattern = new CalibLogRecordPattern();
			pattern.CalibItemRegex = "^SMU[1-4]$";
			// A leading quantifier is not a valid regex, so this is expected to fall back to the
			// default, like the process-name case.
			pattern.CalibResultRegex = "*pass";
			pattern.IssuedTimeRange = new LogRecordTimeRange(minimum, minimum.AddHours(1));

			CalibLogRecordPattern loaded = (CalibLogRecordPattern) SaveAndLoad(pattern);
			Assert.Equal("^SMU[1-4]$", loaded.CalibItemRegex);
			Assert.Equal(new CalibLogRecordPattern().CalibResultRegex, loaded.CalibResultRegex);
			Assert.Equal(minimum.AddHours(1), loaded.IssuedTimeRange.Maximum);
		}
	}
}
