using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace Agilent.B1500.Logging.ServiceInterface
{
	/// <summary>
	/// The XML file of a repository: writes records to it and reads those that pass a filter.
	/// Logs and calibration logs share this file work and give their own record work.
	/// </summary>
	internal abstract class RepositoryFile<T> where T : class, ICloneable
	{
		#region Construction
		/// <summary>Constructs an instance for the file at the specified path.</summary>
		/// <param name="path">The path of the file.</param>
		protected RepositoryFile(string path)
		{
			this.path       = path;
			this.serializer = new XmlSerializer(typeof(T[]));
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Reads all passing records starting with the first, waiting the default timeout for the file.
		/// </summary>
		[System.Obsolete()]
		public T[] Read()
		{
			return this.Read(defaultTimeout);
		}

		/// <summary>
		/// Reads all passing records starting with the first.
		/// </summary>
		/// <param name="timeout">How long to wait while another writer or reader holds the file.</param>
		public T[] Read(TimeSpan timeout)
		{
			List<T> passed = new List<T>();
			foreach (T record in this.Access(null, timeout))
			{
				if (this.Passes(record)) passed.Add(record);
			}
			return passed.ToArray();
		}

		/// <summary>
		/// Reads at most count passing records, starting with the first logged at or after the offset record.
		/// </summary>
		public T[] ReadFrom(T offset, int count)
		{
			List<T> passed = new List<T>();
			foreach (T record in this.Read(defaultTimeout))
			{
				if (passed.Count == count) break;
				if (this.GetLoggedTime(record) > this.GetLoggedTime(offset)
					|| (this.GetLoggedTime(record) == this.GetLoggedTime(offset) && this.GetLoggedTimeOrder(record) >= this.GetLoggedTimeOrder(offset)))
				{
					passed.Add(record);
				}
			}
			return passed.ToArray();
		}

		/// <summary>
		/// Reads all passing records starting with the last.
		/// </summary>
		public T[] ReadToEnd()
		{
			T[] records = this.Read(defaultTimeout);
			Array.Reverse(records);
			return records;
		}

		/// <summary>
		/// Appends a copy of the record, with its logged time and order set, to the file.
		/// </summary>
		/// <param name="record">The record to write.</param>
		public void Write(T record)
		{
			if (record == null) throw new ArgumentNullException("record");
			this.Access((T) record.Clone(), defaultTimeout);
		}

		/// <summary>
		/// Ends this writer or reader: a later call on it throws ObjectDisposedException.
		/// </summary>
		public void Close()
		{
			this.closed = true;
		}
		#endregion

		#region Implementations
		/// <summary>Whether the record passes the filter pattern.</summary>
		protected abstract bool Passes(T record);
		/// <summary>The logged time of the record.</summary>
		protected abstract DateTime GetLoggedTime(T record);
		/// <summary>The logged time order of the record.</summary>
		protected abstract uint GetLoggedTimeOrder(T record);
		/// <summary>Sets the logged time and order of the record.</summary>
		protected abstract void SetLogged(T record, DateTime time, uint order);
		/// <summary>The repository exception for a file error.</summary>
		protected abstract Exception CreateFileException(SystemException e);
		/// <summary>The repository exception for a file that does not hold records.</summary>
		protected abstract Exception CreateRecordException(SystemException e);
		#endregion

		#region Private Functions
		/// <summary>
		/// Holds the file exclusively and reads its records; given a record to add, stamps it after the
		/// last one and writes the records back with it. A missing file is an empty log.
		/// </summary>
		private T[] Access(T added, TimeSpan timeout)
		{
			if (this.closed) throw new ObjectDisposedException(this.GetType().Name);
			try
			{
				using (FileStream stream = this.Open(added != null, timeout))
				{
					T[] records = (stream == null || stream.Length == 0) ? new T[0] : (T[]) this.serializer.Deserialize(stream);
					if (added == null) return records;

					DateTime now = DateTime.Now;
					uint order = 0;
					if (records.Length > 0 && this.GetLoggedTime(records[records.Length - 1]) == now)
					{
						order = this.GetLoggedTimeOrder(records[records.Length - 1]) + 1;
					}
					this.SetLogged(added, now, order);

					List<T> written = new List<T>(records);
					written.Add(added);
					stream.SetLength(0);
					this.serializer.Serialize(stream, written.ToArray());
					return records;
				}
			}
			catch (IOException e)
			{
				throw this.CreateFileException(e);
			}
			catch (UnauthorizedAccessException e)
			{
				throw this.CreateFileException(e);
			}
			catch (InvalidOperationException e)
			{
				throw this.CreateRecordException(e);
			}
		}

		/// <summary>
		/// Opens the file with FileShare.None, trying again while another writer or reader holds it.
		/// A reader gets null for a missing file; a writer creates it.
		/// </summary>
		private FileStream Open(bool writing, TimeSpan timeout)
		{
			Stopwatch waited = Stopwatch.StartNew();
			while (true)
			{
				try
				{
					if (writing) return new FileStream(this.path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
					return new FileStream(this.path, FileMode.Open, FileAccess.Read, FileShare.None);
				}
				catch (FileNotFoundException)
				{
					return null;
				}
				catch (IOException e)
				{
					// A file held by another stream fails with a plain IOException; a missing directory
					// and other path errors fail with its subclasses, at once.
					if (e.GetType() != typeof(IOException)) throw;
					if (waited.Elapsed >= timeout) throw new TimeoutException(e.Message);
				}
				Thread.Sleep(retryInterval);
			}
		}
		#endregion

		#region Attributes
		private static readonly TimeSpan defaultTimeout = TimeSpan.FromSeconds(10);
		private const int retryInterval = 50;

		private string        path;
		private XmlSerializer serializer;
		private bool          closed;
		#endregion
	}
}
