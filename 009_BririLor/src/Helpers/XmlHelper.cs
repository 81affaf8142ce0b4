using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace BririLor.Helpers
{
    public static class XmlHelper
    {
        /// <summary>
        /// Serializes an object of type T in to an xml string
        /// </summary>
        /// <typeparam name="T">Any class type</typeparam>
        /// <param name="value">Object to serialize</param>
        /// <returns>A string that represents Xml, null otherwise</returns>
        public static string Serialize<T>(T value)
        {
            // Null gives null rather than an empty document. Deserialize maps null or empty back
            // to default(T).
            if (value == null)
            {
                return null;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(T));

            XmlWriterSettings settings = new XmlWriterSettings();
            // Writing to a StringWriter makes the declaration name utf-16 from the writer's own
            // encoding, whatever is set here.
            settings.Encoding = new UnicodeEncoding(false, false);
            settings.Indent = false;
            settings.OmitXmlDeclaration = false;

            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    serializer.Serialize(xmlWriter, value);
                }
                // Read only after the XmlWriter is disposed, so its buffered output has reached
                // the StringWriter.
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Deserializes an xml string in to an object of Type T
        /// </summary>
        /// <typeparam name="T">Any class type</typeparam>
        /// <param name="xml">Xml as string to deserialize from</param>
        /// <returns>A new object of type T if successful, the default of T if the xml is empty</returns>
        public static T Deserialize<T>(string xml)
        {
            // Null or empty gives default(T), which is null for classes. Malformed XML throws.
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(T));

            XmlReaderSettings settings = new XmlReaderSettings();
            // No settings need modifying here

            using (StringReader textReader = new StringReader(xml))
            {
                using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
                {
                    return (T)serializer.Deserialize(xmlReader);
                }
            }
        }
    }
}
