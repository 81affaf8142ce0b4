/*
 * Logger that writes text to a named file, opening it lazily on first use and flushing after every
 * write so text reaches the file at once.
 */
using System;
using System.IO;

namespace PersistentLib {
	public class FileLogger : Logger {

		public FileLogger(string fileName) {
			this.fileName = fileName;
		}
		public override Stream Stream {
			get {
				// Open file for default.
				// It is opened in truncate mode at first write.
				if(filestream == null) {
					// Truncate mode throws if the file is missing, so the file is first created if
					// needed and closed at once.
					using(filestream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None)) { }
					filestream = new FileStream(fileName, FileMode.Truncate, FileAccess.ReadWrite, FileShare.None);
				}
				return filestream;
			}
		}
		protected StreamWriter Writer {
			get {
				if(writer == null)
					writer = new StreamWriter(Stream);
				return writer;
			}
		}
		public override void Write(string info) {
			Writer.Write(info);
			Writer.Flush();
		}
		public override void WriteLine(string info) {
			Writer.WriteLine(info);
			Writer.Flush();
		}
		/// <summary>
		/// Closes the writer before the underlying file stream, under a lock on the logger; with
		/// disposing false nothing is closed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			lock(this) {
				try {
					if(disposing) {
						// Close Writer
						if(writer != null) {
							writer.Flush();
							writer.Close();
						}
						// Close File
						if(filestream != null)
							filestream.Close();
					}
				} catch(Exception) {
					throw;
				}
			}
		}
		private string fileName;
		private FileStream filestream;
		private StreamWriter writer;
	}
}
