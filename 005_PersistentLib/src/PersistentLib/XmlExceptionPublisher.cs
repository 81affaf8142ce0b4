using System;
using System.Collections;
using System.Xml;

namespace PersistentLib
{
    /// <summary>
    /// Writes an exception, with its inner exceptions, as an XML file whose name is the given
    /// prefix followed by a timestamp. It runs inside unhandled-exception handlers, so it never
    /// throws.
    /// </summary>
    public static class XmlExceptionPublisher
    {
        public static void Publish(string prefix, Exception ex)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                using (XmlWriter w = XmlWriter.Create(prefix + DateTime.Now.ToString("yyyy_MM_dd_h_mm_ss") + "_" + DateTime.Now.Ticks.ToString() + ".xml", settings))
                {
                    w.WriteStartElement("Exceptions");
                    w.WriteAttributeString("Time", DateTime.Now.ToString("o"));
                    w.WriteAttributeString("Machine", Environment.MachineName);
                    w.WriteAttributeString("User", Environment.UserName);
                    for (Exception e = ex; e != null; e = e.InnerException)
                    {
                        w.WriteStartElement("Exception");
                        w.WriteAttributeString("Type", e.GetType().FullName);
                        w.WriteElementString("Message", e.Message);
                        w.WriteElementString("Source", e.Source);
                        w.WriteElementString("StackTrace", e.StackTrace);
                        foreach (DictionaryEntry d in e.Data)
                        {
                            w.WriteStartElement("Data");
                            w.WriteAttributeString("Key", Convert.ToString(d.Key));
                            w.WriteString(Convert.ToString(d.Value));
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
            }
            catch
            {
                // Publishing an error must not raise another one.
            }
        }
    }
}
