/*
 * Loads and saves user preferences as JSON in Preferences.txt inside the application's work
 * folder. A missing or empty file gives a new Preferences with default values. When an existing
 * file has no SendDifLocationEmail key, the loaded preferences get that option switched on.
 */
using BriveTec.Helpers;
using System;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace BriveTec
{
	[DataContract]
	public class Preferences
	{
		public static string path = Path.Combine(App.WorkFolder, "Preferences.txt");

		public static Preferences GetPrefs()
		{
			if (File.Exists(path))
			{
				string s = File.ReadAllText(path, Encoding.UTF8);
				bool b = false;
				// The key is checked in the raw text before deserialising, because a missing key
				// and an explicit false would both come out as false.
				if (s != null && !s.Contains("SendDifLocationEmail"))
				{
					//will use this to decide whether to switch this option on with the improved provisioning
					b = true;
				}
				if (!string.IsNullOrEmpty(s))
				{
					Preferences prefs = (Preferences)JsonHelper.Deserialize(s, typeof(Preferences));
					if (b)
						prefs.SendDifLocationEmail = true;
					return prefs;
				}
			}
			return new Preferences();
		}
		public static void SavePrefs(Preferences prefs)
		{
			if (string.IsNullOrEmpty(path))
				return;
			// The file is overwritten in full each time, with all data members.
			string s = JsonHelper.Serialize(prefs);
			File.WriteAllText(path, s);
		}

		[DataMember]
		public bool FirstRun { get; set; }
		[DataMember]
		public bool StoreStatusAutoRefresh { get; set; }
		[DataMember]
		public bool LicenseAgreementChecked { get; set; }
		[DataMember]
		public bool StoreServerStatusAutoRefresh { get; set; }
		[DataMember]
		public bool SendDifLocationEmail { get; set; }
		/// <summary>
		/// Backing field starts as true, so a Preferences created with new shows the dashboard
		/// store charts.
		/// </summary>
		private bool _p_ShowDashboardStoresCharts = true;
		[DataMember]
		public bool _ShowDashboardStoresCharts
		{
			get { return _p_ShowDashboardStoresCharts; }
			set { _p_ShowDashboardStoresCharts = value; }
		}


	}
}
