using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Linq;
using System.Reflection;

namespace Enterprise.Tests
{
	/// <summary>
	/// The app settings the program reads, with the tests' own values on top: the configuration
	/// system is wrapped once, and each read of appSettings gets the values set here added.
	/// </summary>
	public static class TestSettings
	{
		static readonly NameValueCollection values = new NameValueCollection();

		static TestSettings()
		{
			// The first web service client puts the web configuration in place of the settings, so
			// that is done first and the settings read before are kept.
			FieldInfo system = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
			IInternalConfigSystem before = (IInternalConfigSystem)system.GetValue(null);
			try { new global::BririLor.MyServices.MyServices(); } catch (ArgumentNullException) { }
			system.SetValue(null, new ConfigSystem(before));
		}

		public static void Set(string key, string value)
		{
			lock (values)
				values[key] = value;
		}

		class ConfigSystem : IInternalConfigSystem
		{
			readonly IInternalConfigSystem inner;

			public ConfigSystem(IInternalConfigSystem inner)
			{
				this.inner = inner;
			}

			public object GetSection(string name)
			{
				object section = inner.GetSection(name);
				if (name != "appSettings")
					return section;
				NameValueCollection settings = new NameValueCollection((NameValueCollection)section);
				lock (values)
					foreach (string key in values)
						settings[key] = values[key];
				return settings;
			}

			public void RefreshConfig(string name) { inner.RefreshConfig(name); }
			public bool SupportsUserConfig { get { return inner.SupportsUserConfig; } }
		}
	}
}
