/*
 * Imports counter records from an XML file into per-sensor data rows. PrescanFile counts the
 * StorageEnter elements to give a total for progress; Import then streams the file, turns each
 * StorageEnter element into an entry, finds its sensor by device id and inserts or updates one or
 * two rows depending on whether the sensor is bidirectional. Counters on the instance report
 * created, updated, skipped and ignored rows, and exceptions are caught and kept in myException
 * instead of being thrown.
 */
using PersistentLib;
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;

namespace BriveTec.Helpers
{
	/// <summary>
	/// Values read from one StorageEnter element; the numeric fields stay 0 when their child
	/// element is missing or not an integer.
	/// </summary>
	class SensorEntry
	{
		public string sensorId;
		public DateTime entryTimestamp;
		public int interval;
		public int countIn;
		public int countOut;
	}
	public class ImportSensorData
	{
		private Workspace myspace;
		public int RecordsUpdated;
		public int RecordsCreated;
		public int RecordsNotUpdated;
		public int ImportRecordsTotal;
		public int ImportRecordCurrent;
		public Exception myException;
		public int EntriesIgnored;
		public int SensorsFound;
		public int SensorsNotFound;

		/// <summary>
		/// Pulls each run of digits out of a TimeRecord string; GetTimestamp needs exactly six of
		/// them.
		/// </summary>
		private readonly Regex rx = new Regex(@"\d+");
		/// <summary>
		/// Keyed by device id; a null value records a sensor that was looked up and not found, so
		/// it is not queried again and is counted in SensorsNotFound.
		/// </summary>
		private IDictionary<string, Sensor_Ex> sensorCache = new Dictionary<string, Sensor_Ex>();
		/// <summary>
		/// When true, a stored count larger than the incoming one is still overwritten.
		/// </summary>
		public bool AlwaysUpdateCount = false;
		public ImportSensorData(Workspace space)
		{
			myspace = space;
		}
		/// <summary>
		/// Counts start tags and empty elements named StorageEnter; end tags are not counted. If
		/// reading fails, the count reached so far is still stored and returned.
		/// </summary>
		internal int PrescanFile(string pathname)
		{
			myException = null;
			XmlReader reader = null;
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are rejected and no external resources are resolved while reading.
			settings.DtdProcessing = DtdProcessing.Prohibit; //(Version: 3.0)
			settings.XmlResolver = null; //(Version: 3.0)
			int nRecords = 0;
			try
			{
				reader = XmlReader.Create(pathname, settings);
				XmlDocument doc = new XmlDocument();
				while (reader.Read())
				{
					if (reader.LocalName == "StorageEnter")
						if (reader.IsEmptyElement ||
							reader.IsStartElement())
							nRecords++;
				}

			}
			catch (Exception xe)
			{
				myException = xe;
			}
			finally
			{
				if (reader != null) reader.Close();
			}
			ImportRecordsTotal = nRecords;
			return nRecords;
		}
		/// <summary>
		/// Progress receives the 1-based number of each record before that record is processed, so
		/// it can be compared with the total from PrescanFile.
		/// </summary>
		internal bool Import(string pathname, IProgress<int> progress)
		{
			RecordsUpdated = 0;
			RecordsCreated = 0;
			RecordsNotUpdated = 0;
			ImportRecordCurrent = 0;
			myException = null;
			XmlReader reader = null;
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit; //(Version: 3.0)
			settings.XmlResolver = null; //(Version: 3.0)
			try
			{
				reader = XmlReader.Create(pathname, settings);
				XmlDocument doc = new XmlDocument();
				while (!reader.EOF)
				{
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "StorageEnter")
					{
						ImportRecordCurrent++;
						if (progress != null)
							progress.Report(ImportRecordCurrent);
						// ReadNode leaves the reader on the node after the element, which may be the
						// next record.
						XmlNode n = doc.ReadNode(reader);
						UpdateSensorData(n);
					}
					else
						reader.Read();
				}

			}
			catch (Exception xe)
			{
				myException = xe;
			}
			finally
			{
				if (reader != null) reader.Close();
			}
			// Counted over the whole cache, which keeps its contents across Import calls on the
			// same instance.
			SensorsFound = sensorCache.Count(x => x.Value != null);
			SensorsNotFound = sensorCache.Count - SensorsFound;
			// True is returned even after a caught error, so callers must check myException.
			return true;
		}

		private void UpdateSensorData(XmlNode n)
		{
			SensorEntry entry = ReadEntry(n);
			Sensor_Ex sensor = GetSensor(entry.sensorId);
			// Entries for device ids with no matching sensor are skipped and counted as ignored.
			if (sensor == null)
			{
				EntriesIgnored++;
				return;
			}
			UpdateData(sensor, entry);
		}

		private void UpdateData(Sensor_Ex sensor, SensorEntry entry)
		{
			// Bidirectional sensors store two rows per entry, directions Enter and Exit; others store
			// one row with direction Unknown from SumIn.
			if (sensor._Bidirectional.Value)
			{
				UpdateData(sensor, entry, (short)Sensor.EntriesDirection.Enter); 
				UpdateData(sensor, entry, (short)Sensor.EntriesDirection.Exit);
			}
			else
				UpdateData(sensor, entry, (short)Sensor.EntriesDirection.Unknown);
		}

		/// <summary>
		/// The count is chosen by direction, and ReverseInOut swaps the two sums: with SumIn 5,
		/// SumOut 3 and reversal set, the Enter row gets 3 and the Exit row 5.
		/// </summary>
		private void UpdateData(Sensor_Ex sensor, SensorEntry entry, short dir)
		{
			int count;
			if (dir == (short)Sensor.EntriesDirection.Unknown)
				count = entry.countIn;
			else if (dir == (short)Sensor.EntriesDirection.Enter)
				count = sensor._ReverseInOut.Value ? entry.countOut : entry.countIn;
			else if (dir == (short)Sensor.EntriesDirection.Exit)
				count = sensor._ReverseInOut.Value ? entry.countIn : entry.countOut;
			else
				return;

			Guid id = sensor._ID.Value;
			// Rows are matched by sensor, timestamp and direction, so importing the same file
			// again updates existing rows instead of adding duplicates.
			SensorData_Ex data = SensorData_Ex.FindBySensorTs(myspace._SqlFactory, id, entry.entryTimestamp, dir);
			if (data == null)
			{
				data = new SensorData_Ex
				{
					SqlFactory = myspace._SqlFactory,
					_Count = count,
					_SensorID = id,
					_Direction = dir,
					_Timestamp = entry.entryTimestamp,
				};
				data.Insert();
				RecordsCreated++;
				return;
			}

			// By default counts only grow: a stored 10 against an incoming 8 is kept and counted
			// as not updated, while an incoming 12 replaces it.
			if (data._Count > count && !AlwaysUpdateCount)
			{
				RecordsNotUpdated++;
				return;
			}
			if (data._Count == count)
			{
				EntriesIgnored++;
				return;
			}
			data._Count = count;
			data.Update();
			RecordsUpdated++;
		}

		private SensorEntry ReadEntry(XmlNode n)
		{
			SensorEntry entry = new SensorEntry();
			entry.sensorId = GetChildContent(n, "ID_Enter");
			string tRecord = GetChildContent(n, "TimeRecord");
			entry.entryTimestamp = GetTimestamp(tRecord);
			tRecord = GetChildContent(n, "_Interval");
			Int32.TryParse(tRecord, out entry.interval);
			tRecord = GetChildContent(n, "SumIn");
			Int32.TryParse(tRecord, out entry.countIn);
			tRecord = GetChildContent(n, "SumOut");
			Int32.TryParse(tRecord, out entry.countOut);
			return entry;
		}

		/// <summary>
		/// Digit groups are read in the order day, month, year, hour, minute, second; any other
		/// number of groups throws FormatException. An hour field of 14 gives 13 plus the minutes
		/// and seconds.
		/// </summary>
		private DateTime GetTimestamp(string s)
		{
			MatchCollection matches = rx.Matches(s);
			if (matches.Count != 6)
				throw new FormatException(string.Format("Unable to parse '{0}' as DateTime", s));
			int year = Int32.Parse(matches[2].Value);
			int month = Int32.Parse(matches[1].Value); 
			int day = Int32.Parse(matches[0].Value); 
			// The hour is added to the date, so a record in hour 0 falls in hour 23 of the day before.
			int hour = Int32.Parse(matches[3].Value) - 1;
			int minute = Int32.Parse(matches[4].Value);
			int seconds = Int32.Parse(matches[5].Value);
			return new DateTime(year, month, day, 0, minute, seconds).AddHours(hour);
		}
		/// <summary>
		/// Lookups are limited to the workspace's company. A missing ID_Enter gives a null id, and
		/// the dictionary lookup then throws, which ends the import.
		/// </summary>
		private Sensor_Ex GetSensor(string id)
		{
			Sensor_Ex sensor;
			if (sensorCache.ContainsKey(id))
				return sensorCache[id];
			sensor = Sensor_Ex.FindByDeviceId(myspace._SqlFactory, id, myspace._Company._ID.Value);
			sensorCache.Add(id, sensor);
			return sensor;
		}
		private static string GetChildContent(XmlNode n, string childname)
		{
			// Returns null when the child is absent, which the Int32.TryParse calls in ReadEntry
			// turn into 0.
			XmlNode c = n.SelectSingleNode(string.Format("/{0}", childname));
			if (c == null) return null;
			return c.InnerText;
		}

	}
}
