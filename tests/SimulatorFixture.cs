using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ALREREL;
using Xunit;

namespace ZalveVex.Tests
{
	// Starts the stand-in line (socat pty pair) and the simulated transmitter (stubs/TransmitterSimulator,
	// copied next to the test assembly by its ProjectReference) and ends both by their process ids.
	// SerialPort.Open on a pty needs LD_PRELOAD=stubs/libioctl_preload.so in the test process; the
	// simulator inherits it.
	public sealed class SimulatorFixture : IDisposable
	{
		/// <summary>
		/// The process id keeps the pty links of test runs in parallel processes apart.
		/// </summary>
		readonly string verzeichnis = Path.Combine(Path.GetTempPath(), "zalvevex-test-" + Process.GetCurrentProcess().Id);
		readonly Process socat, simulator;
		public readonly string Port;

		public SimulatorFixture()
		{
			Directory.CreateDirectory(verzeichnis);
			Port = Path.Combine(verzeichnis, "prog");
			string sim = Path.Combine(verzeichnis, "sim");
			socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={sim}") { UseShellExecute = false });
			// Waits at most 50 × 100 ms = 5 s for socat to create both links. On timeout it
			// carries on regardless.
			for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists(sim)); i++)
				Thread.Sleep(100);

			string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SimulatorFixture).Assembly.CodeBase).LocalPath), "TransmitterSimulator.exe");
			simulator = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" \"{sim}\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			if (simulator.StandardOutput.ReadLine() == null)     // first line once its port is open
			{
				string fehler = simulator.StandardError.ReadToEnd();
				// The constructor throws, so no one else could dispose this object. Processes and
				// directory are cleaned up here.
				Dispose();
				throw new InvalidOperationException("TransmitterSimulator did not start (is LD_PRELOAD=<repo>/stubs/libioctl_preload.so set?): " + fehler);
			}
		}

		// A Transmitter on the line with the port open and the firmware version read (it gates commands)
		public Transmitter Verbinden()
		{
			var tm = new Transmitter { ComPort = Port, WahlMediumAbSwVersion = 1, MBus0PunktabschaltungAbSwVersion = 2, MessrateAbSwVersion = 3 };
			Assert.True(tm.ComOeffnen(), tm.HoleFehlerFormatiert);
			Assert.True(tm.B0x64_SwVersionAusgeben(Geraet.EE77x), tm.HoleFehlerFormatiert);
			return tm;
		}

		public void Dispose()
		{
			// Ends the simulator before the line it uses. Each wait is limited to 2 s.
			foreach (Process p in new[] { simulator, socat })
			{
				if (!p.HasExited)
					p.Kill();
				p.WaitForExit(2000);
			}
			// The recursive delete also removes the pty links.
			Directory.Delete(verzeichnis, true);
		}
	}

	[CollectionDefinition("Simulator")]
	public class SimulatorCollection : ICollectionFixture<SimulatorFixture> { }
}
