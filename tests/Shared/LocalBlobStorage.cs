using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Enterprise.Tests
{
	/// <summary>
	/// Blob storage on this machine for the tests: azurite's blob service (the npm package azurite, which
	/// .ci/run installs) on a free localhost port, in memory (it writes no files), stopped when the tests
	/// end. The storage settings the program reads
	/// (StorageConnectionStringPmApps, StorageConnectionStringPmDownload) point at it; the keys read from
	/// the StorageKey table are given <see cref="ConnectionString"/> by the test.
	/// </summary>
	public static class LocalBlobStorage
	{
		/// <summary>
		/// The well-known account of the storage emulator.
		/// </summary>
		const string Account = "devstoreaccount1";
		const string Key = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==";

		public static readonly string ConnectionString;
		static readonly Process azurite;

		static LocalBlobStorage()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			// The client of the program (WindowsAzure.Storage 9.3.3) sends an older API version and
			// headers the service does not know: both are let through.
			azurite = Process.Start(new ProcessStartInfo("azurite-blob",
				"--blobHost 127.0.0.1 --blobPort " + port + " --inMemoryPersistence --skipApiVersionCheck --loose --silent --disableTelemetry")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			});
			azurite.OutputDataReceived += (s, e) => { };
			azurite.ErrorDataReceived += (s, e) => { };
			azurite.BeginOutputReadLine();
			azurite.BeginErrorReadLine();
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop();
			AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop();

			Stopwatch watch = Stopwatch.StartNew();
			while (!Listening(port))
			{
				if (azurite.HasExited || watch.ElapsedMilliseconds > 30000)
					throw new InvalidOperationException("azurite's blob service did not start (npm install -g azurite).");
				Thread.Sleep(50);
			}

			// The loopback address, not the name: the storage client reads the account from the address's
			// path (as the emulator serves it) only where the host is an IP address.
			ConnectionString = "DefaultEndpointsProtocol=http;AccountName=" + Account + ";AccountKey=" + Key + ";BlobEndpoint=http://127.0.0.1:" + port + "/" + Account + ";";
			TestSettings.Set("StorageConnectionStringPmApps", ConnectionString);
			TestSettings.Set("StorageConnectionStringPmDownload", ConnectionString);
		}

		static bool Listening(int port)
		{
			try
			{
				using (TcpClient c = new TcpClient())
				{
					c.Connect(IPAddress.Loopback, port);
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		static void Stop()
		{
			try
			{
				if (!azurite.HasExited)
				{
					azurite.Kill();
					azurite.WaitForExit(5000);
				}
			}
			catch (InvalidOperationException) { }
		}
	}
}
