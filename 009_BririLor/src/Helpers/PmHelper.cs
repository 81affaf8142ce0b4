/*
 * Gathers independent static helpers and serializable data classes: picking the later of two
 * subscriptions, joining IDs into a quoted list, turning durations and byte counts into text,
 * hashing a file and installing a font. The data classes are marked for data-contract
 * serialization and describe a default content layout, its text fields and device position
 * changes. The helpers share no state, so they can be called in any order, and each reads only its
 * arguments, the file system or the registry.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Linq;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using Newtonsoft.Json;
using GoogleMaps.LocationServices;
using System.Runtime.Serialization;

namespace BririLor.Helpers
{
    public static class PmHelper
    {
        /// <summary>
        /// Values follow declaration order, so Running is 0 and Checked is 3.
        /// </summary>
        public enum TaskState
        {
            Running,
            Finished,
            Failed,
            Checked
        }

        /// <summary>
        /// Imports the GDI function that adds a font file to the system font table for the current
        /// session.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "AddFontResource", CharSet = CharSet.Auto)]
        public static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// Returns the later finish date of the two subscriptions, or the fixed fallback date built
        /// below when both are null. Any non-null subscription must have a _Finish value, since
        /// .Value is read.
        /// </summary>
        public static DateTime getStoreSubFinish(Branch_Ex store, Subscription_Ex sub, Subscription_Ex nextSub)
        {
            DateTime dt = new DateTime(1970, 01, 01);
            if (sub != null && nextSub != null)
            {
                // On equal dates sub wins; the lifted comparison is false if either date is null,
                // so nextSub is then chosen.
                dt = (sub._Finish >= nextSub._Finish ? sub._Finish.Value : nextSub._Finish.Value);
            }
            else if (sub != null && nextSub == null)
                dt = sub._Finish.Value;
            else if (sub == null && nextSub != null)
                dt = nextSub._Finish.Value;
            return dt;
        }
        /// <summary>
        /// Same choice as getStoreSubFinish but returns the subscription object itself; a tie goes
        /// to sub and two nulls give null.
        /// </summary>
        public static Subscription_Ex getStoreNewestSubscription(Branch_Ex store, Subscription_Ex sub, Subscription_Ex nextSub)
        {
            Subscription_Ex dt = sub;
            if (sub != null && nextSub != null)
            {
                dt = (sub._Finish >= nextSub._Finish ? sub : nextSub);
            }
            else if (sub != null && nextSub == null)
                dt = sub;
            else if (sub == null && nextSub != null)
                dt = nextSub;
            return dt;
        }

        /// <summary>
        /// Builds a comma-separated list of single-quoted IDs, doubling any embedded quote and
        /// writing null entries as empty quotes. For a, o'b the result is 'a','o''b'; null or empty
        /// input gives an empty string.
        /// </summary>
        public static string ConcatIDs(List<string> ids)
        {
            string c = "";
            if (ids != null && ids.Count() > 0)
            {
                if (ids.Count() == 1)
                {
                    c = "'" + (ids.First() ?? "").Replace("'", "''") + "'";
                }
                else
                {
                    c = "'" + (ids.First() ?? "").Replace("'", "''") + "'";
                    for (int i = 1; i < ids.Count(); i++)
                    {
                        c += ",'" + (ids[i] ?? "").Replace("'", "''") + "'";
                    }
                }
            }
            return c;
        }

        /// <summary>
        /// Formats the gap from TimeSpan components with Math.Abs, so swapped arguments give the
        /// same text. Hours, minutes and seconds are within their unit and zero-padded: 1 day 2 h 3
        /// min 4 s gives 1d 02:03:04, and 5 min 7 s gives 00:05:07. Under a minute gives a moment
        /// ago; a zero or sub-second gap gives an empty string.
        /// </summary>
        public static string GetTimeDifferenceInText(DateTime time, DateTime timestamp)
        {
            string time_diff = "";

            TimeSpan diff = timestamp.Subtract(time);
            int sec = Math.Abs(diff.Seconds);
            int min = Math.Abs(diff.Minutes);
            int hours = Math.Abs(diff.Hours);
            int days = Math.Abs(diff.Days);

            string s_sec = sec.ToString();
            string s_min = min.ToString();
            string s_hours = hours.ToString();
            string s_days = days.ToString();

            if (sec < 10) { s_sec = "0" + s_sec; }
            if (min < 10) { s_min = "0" + s_min; }
            if (hours < 10) { s_hours = "0" + s_hours; }

            if (days > 0)
            {
                time_diff = s_days + "d " + s_hours + ":" + s_min + ":" + s_sec;
            }
            else if (hours > 0)
            {
                time_diff = s_hours + ":" + s_min + ":" + s_sec;
            }
            else if (min > 0)
            {
                time_diff = s_hours + ":" + s_min + ":" + s_sec;
            }
            else if (sec > 0)
            {
                time_diff = "a moment ago";
            }
            return time_diff;
        }



        /// <summary>
        /// Streams the file through SHA-1 and returns the 20-byte digest as Base64, so equal
        /// contents give equal strings.
        /// </summary>
        public static string GetHash(string file)
        {
            using (FileStream fs = File.OpenRead(file))
            {
                using (HashAlgorithm hasher = new SHA1Managed())
                {
                    byte[] hash = hasher.ComputeHash(fs);
                    return Convert.ToBase64String(hash);
                }
            }
        }

        /// <summary>
        /// Copies the font into the Windows Fonts folder as fontName, overwriting any existing
        /// file, then writes a value named fontName with data fontName under the machine-wide Fonts
        /// key. Any exception ends the method silently, so callers cannot tell success from
        /// failure.
        /// </summary>
        public static void InstallFont(string filePath, string fontName)
        {
            try
            {
                string WinFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", fontName);
                File.Copy(filePath, WinFolder, true);

                RegistryKey rk = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
                rk.SetValue(fontName, fontName);
                rk.Close();
            }
            catch
            {
                return;
            }
        }



        /// <summary>
        /// Scales to the largest binary unit not above the value, rounded to two decimals, keeping
        /// the sign. 1536 gives a base-1024 log of about 1.06, so place 1 and 1.5KB; -2048 gives
        /// -2KB.
        /// </summary>
        public static string BytesToString(long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run out around EB
            // Handled first because the logarithm of zero is negative infinity.
            if (byteCount == 0)
                return "0" + suf[0];
            long bytes = Math.Abs(byteCount);
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 2);
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }

        /// <summary>
        /// Integer codes rising with activity: off 1, standby 2, on 3, and 0 when unknown.
        /// </summary>
        public static class CecStates
        {
            public const int STATUS_ON = 3;
            public const int STATUS_STANDBY = 2;
            public const int STATUS_OFF = 1;
            public const int UNKNOWN = 0;
        }
    }



        /// <summary>
        /// Layout settings for default content: background colour, title, device name, font and
        /// logo flags, and styled text fields.
        /// </summary>
        [DataContract]
  public class DefaultContentUI
  {
        [DataMember]
        public string _BckgroundColor { get; set; }

        [DataMember]
        public string _HasTitle { get; set; }

        [DataMember]
        public bool _HasDeviceName { get; set; }

        [DataMember]
        public bool _HasFont { get; set; }

        [DataMember]
        public bool _HasLogo { get; set; }

        [DataMember]
        public List<TextObject> _TextFields { get; set; }


    }


    /// <summary>
    /// Styling for one named text field, with size, colour and weight all kept as strings.
    /// </summary>
    [DataContract]
    public class TextObject
    {
        [DataMember]
        public string _Name { get; set; }

        [DataMember]
        public string _FontSize { get; set; }

        [DataMember]
        public string _FontColor { get; set; }

        [DataMember]
        public string _FontWeight { get; set; }

    }


    /// <summary>
    /// Wraps DeviceSpChange entries; an instance made with new starts with an empty list rather
    /// than null.
    /// </summary>
    [DataContract]
    public class DeviceSpChangeJson
    {
        public DeviceSpChangeJson()
        {
            _SpChanges = new List<DeviceSpChange>();
        }

        [DataMember]
        public List<DeviceSpChange> _SpChanges { get; set; }
    }

    [DataContract]
    public class DeviceSpChange
  {
        public DeviceSpChange()
        {

        }
         /// <summary>
         /// pos, its _MyDevice, _MyDevice._MyOS and _MySpot must all be non-null; _Code is stored
         /// as its string form.
         /// </summary>
         public DeviceSpChange(Position_Ex pos)
        {
            _Os = pos._MyDevice._MyOS._Name;
            _ComID = pos._ComID;
            _SpotName = pos._MySpot._Name;
            _Code = pos._Code.ToString();
        }

        [DataMember]
        public string _Os { get; set; }

        [DataMember]
        public string _ComID { get; set; }

        [DataMember]
        public string _SpotName { get; set; }

        [DataMember]
        public string _Code { get; set; }
  }

}
