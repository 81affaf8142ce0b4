using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using BriveTec;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The start and the login. Preferences, the User.xml path and LoginHelper.Logout reach App (a
    /// WPF Application) for the work folder, and the runtime here has no WPF to load it; what
    /// runs without it is tested: how the remembered user is stored.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void Remembered_user_is_stored_encrypted_and_read_back()
        {
            // The bytes SaveToXml writes to User.xml, and the reading LoadFromXml does of them.
            var xs = (XmlSerializer)typeof(UserXML).GetField("xs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] xml;
            using (var ms = new MemoryStream())
            {
                xs.Serialize(ms, new UserXML { Name = "anna@shop.example", Password = "s3cret", Remember = "on" });
                xml = ms.ToArray();
            }
            byte[] stored = (byte[])Console008.Call(typeof(UserXML), "Encrypt", xml);
            Assert.DoesNotContain("s3cret", Encoding.UTF8.GetString(stored));

            UserXML read;
            using (var ms = new MemoryStream((byte[])Console008.Call(typeof(UserXML), "Decrypt", stored)))
                read = (UserXML)xs.Deserialize(ms);
            Assert.Equal("anna@shop.example", read.Name);
            Assert.Equal("s3cret", read.Password);
            Assert.Equal("on", read.Remember);
        }
    }
}
