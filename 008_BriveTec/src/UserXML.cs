/*
 * Keeps one user's name, password and remember setting in User.xml under the application work
 * folder. SaveToXml serializes the instance to XML in memory, encrypts it with Windows DPAPI for
 * the current user, and writes the bytes. LoadFromXml reverses these steps. Because of the
 * CurrentUser scope, only the same Windows account can decrypt the file.
 */
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace BriveTec
{
    [XmlType("User")]
    public class UserXML
    {
        /// <summary>
        /// One serializer, built once for the type and shared by every save and load.
        /// </summary>
        static XmlSerializer xs = new XmlSerializer(typeof(UserXML));
        static string FileName = "User.xml";
        static string FullFileName
        {
            get
            {
                return Path.Combine(App.WorkFolder, FileName);
            }
        }

        /******************************************************************
         *      Save / Load Xml
         ******************************************************************/
        public void SaveToXml()
        {
            byte[] data = null;
            using (var ms = new MemoryStream())
            {
                xs.Serialize(ms, this);
                data = ms.ToArray();
            }

            // encryption
            data = Encrypt(data);

            File.WriteAllBytes(FullFileName, data);
        }

        public static UserXML LoadFromXml()
        {
            // A missing file yields null rather than an empty user.
            if (File.Exists(FullFileName))
            {
                byte[] data;
                using (var fs = new FileStream(FullFileName, FileMode.Open, FileAccess.Read))
                {
                    data = new byte[fs.Length];
                    fs.Read(data, 0, (int)fs.Length);
                }

                // decryption
                data = Decrypt(data);

                using (var ms = new MemoryStream(data))
                {
                    return (xs.Deserialize(ms) as UserXML);
                }
            }
            else
                return null;
        }

        static byte[] Encrypt(byte[] data)
        {
            return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        }

        static byte[] Decrypt(byte[] data)
        {
            // Throws CryptographicException when the data was protected under another account or
            // has been altered.
            return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
        }

        /******************************************************************
        *      Properties
        ******************************************************************/
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Stored as plain text inside the XML, so it is protected only by the encryption applied
        /// in SaveToXml.
        /// </summary>
        [XmlAttribute("Password")]
        public string Password { get; set; }

        [XmlAttribute("Remember")]
        public string Remember { get; set; }
    }
}
