/*
 * Abstract base for loggers: subclasses supply the Stream and the Write and WriteLine output,
 * while Dispose and the finalizer both route into an overridable Dispose(bool).
 */
using System;
using System.IO;

namespace PersistentLib
{
    public abstract class Logger : IDisposable
    {
        public abstract Stream Stream { get; }

        public static string FileName
        {
            get
            {
                // The h format is a 12-hour hour with no AM/PM marker, so the Ticks suffix keeps
                // the generated names apart.
                return DateTime.Now.ToString("yyyy_MM_dd_h_mm_ss") + "_" + DateTime.Now.Ticks.ToString() + ".txt";

            }
        }


        protected virtual void Dispose(bool disposing)
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~Logger()
        {
            Dispose(false);
        }

        #endregion

        public abstract void Write(String info);
        public abstract void WriteLine(string info);
    }

}
