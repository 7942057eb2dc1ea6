/*
 * Checks ClassmPower against a Device from MPowerDevice that talks to it over a socat
 * pseudo-terminal pair. Every PowerTests test gets a fresh pair, Device and ClassmPower from the
 * constructor, with the port already open, and Dispose closes them in reverse order. The tests set
 * a voltage, sample, and compare currents with Expected, which derives them from that voltage and
 * the load handed to the Device; reads that finish later are polled with WaitWindow.
 * ConnectErrorTests plays the device itself with frames built by Frame.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using mPower1203;
using MPowerDevice;
using Xunit;

// ClassmPower's devices are shared by all its instances, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mPower1203.Tests
{
	/// <summary>A socat pty pair: the library opens Host, the device (or the test) the other end.</summary>
	public sealed class PtyPair : IDisposable
	{
		private readonly Process socat;
		public readonly string Host, DeviceEnd;

		public PtyPair()
		{
			// Eight hex digits of a GUID keep the link names of different runs apart; the links
			// are the paths socat gives its two pseudo-terminals.
			string name = Path.Combine(Path.GetTempPath(), "mpower-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Host = name + "-host"; DeviceEnd = name + "-device";
			// raw,echo=0 passes bytes through unchanged and echoes nothing back, as a serial line
			// would.
			socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Host} pty,raw,echo=0,link={DeviceEnd}") { RedirectStandardError = true });
			// Polls up to 100 times 20 ms, two seconds, for both links and returns when they exist
			// or the time is up.
			for (int i = 0; i < 100 && !(File.Exists(Host) && File.Exists(DeviceEnd)); i++) Thread.Sleep(20);
		}

		/// <summary>
		/// WaitForExit makes sure socat has ended before the next test starts its own pair.
		/// </summary>
		public void Dispose() { socat.Kill(); socat.WaitForExit(); }
	}

	public class PowerTests : IDisposable
	{
		private const double Load = 150;   // ohms, given to the stand-in
		private readonly PtyPair pty = new PtyPair();
		private readonly Device device;
		private readonly ClassmPower power = new ClassmPower();
		private readonly int index;

		public PowerTests()
		{
			// The Device is listening on its end before OpenPort sends detection; the firmware
			// bytes given here are what GetFwVersion returns.
			device = new Device(pty.DeviceEnd, Load, new byte[] { 2, 0, 1, 7 });
			power.Init();
			// Init comes before OpenPort; the index returned picks this port's entry in the shared
			// MpowerDev array.
			index = power.OpenPort(pty.Host);
		}

		public void Dispose()
		{
			power.ClosePort(index);
			device.Dispose();
			pty.Dispose();
		}

		/// <summary>
		/// Current in mA for a voltage in tenths of a volt across Load, rounded to whole microamps:
		/// 50 gives 5.0 V / 150 ohms = 33.333, 33 gives 22.0 and 40 gives 26.667.
		/// </summary>
		private static double Expected(int voltageTenths) { return Math.Round(voltageTenths / 10.0 / Load * 1e6) / 1000; }

		private double[] WaitWindow(Func<double[]> result)
		{
			double[] window = null;
			// Polls every 20 ms, up to 200 times (four seconds), until the result is not null;
			// gives null if it never is.
			for (int i = 0; i < 200 && window == null; i++) { Thread.Sleep(20); window = result(); }
			return window;
		}

		[Fact]
		public void ConnectsReportsVersionsAndCloses()
		{
			// With no other port open, the first one opened gets index 0.
			Assert.Equal(0, index);
			Assert.Equal(new byte[] { 2, 0, 1, 7 }, power.GetFwVersion(index));
			Assert.Equal(new byte[] { 1, 2, 0, 3 }, power.GetDllVersion());
			Assert.Equal(0, power.ClosePort(index));
			// After ClosePort the entry's state is SampleDiscon and further commands on that index
			// return -1.
			Assert.Equal(ClassmPower.SampleDiscon, ClassmPower.MpowerDev[index].SampleState);
			Assert.Equal(-1, power.SetVoltage(index, 33));
		}

		[Fact]
		public void SettingsReachTheDeviceAndShowInItsCurrents()
		{
			Assert.Equal(0, power.SetType(index, (int)ClassmPower.E_PMT_DEV.mPower1203));
			Assert.Equal(0, power.SetMode(index, (int)ClassmPower.E_PMT_MODE_VOL.PMT_Ultra));
			// Mode 4 is refused with -3, while PMT_Ultra from the enum gives 0.
			Assert.Equal(-3, power.SetMode(index, 4));
			Assert.Equal(0, power.SetRecordDepth(index, 1000));
			Assert.Equal(0, power.SetVoltage(index, 50));
			Assert.Equal(0, power.StartSample(index));
			Thread.Sleep(100);
			// After 100 ms of sampling at 5.0 V the last current is 33.333; switching the power
			// off drops it to 0.
			Assert.Equal(Expected(50), power.GetCurrentLast(index));
			Assert.Equal(0, power.SetPower(index, 0));
			Thread.Sleep(100);
			Assert.Equal(0, power.GetCurrentLast(index));
			Assert.Equal(0, power.StopSample(index));
			// An index one past the end of MpowerDev gets -1, the same code as a closed port.
			Assert.Equal(-1, power.SetVoltage(ClassmPower.MpowerDev.Length, 33));
		}

		[Fact]
		public void ContinuousSamplingHandsOverEachSampleOnce()
		{
			power.SetVoltage(index, 33);
			power.StartSample(index);
			// Each call hands over what came since the one before (waited for, however slow the machine).
			Func<double[]> arrived = () => { double[] got = power.GetCurrent(index); return got.Length > 0 ? got : null; };
			double[] first = WaitWindow(arrived);
			Thread.Sleep(100);
			double[] second = WaitWindow(arrived);
			power.StopSample(index);
			Thread.Sleep(50);
			// The 50 ms pause lets samples still on their way at StopSample arrive, so rest holds
			// the tail of the run.
			double[] rest = power.GetCurrent(index);
			Assert.True(first != null && second != null);
			Assert.All(first.Concat(second).Concat(rest), c => Assert.Equal(Expected(33), c));
			// The three reads together match the running total RtDataNumAll, so no sample was lost
			// or handed over twice; a fourth read is empty.
			Assert.Equal((ulong)(first.Length + second.Length + rest.Length), ClassmPower.MpowerDev[index].RtDataNumAll);
			Assert.Empty(power.GetCurrent(index));
		}

		[Fact]
		public void TimedWindowsAverageTheirOwnSamples()
		{
			power.SetVoltage(index, 40);
			Assert.Equal(0, power.StartSampleInTimeForMs(index, 300));
			// The window's result stays null until its 300 ms are over.
			Assert.Null(power.GetCurrentInTime(index));
			double[] window = WaitWindow(() => power.GetCurrentInTime(index));
			// At 4.0 V all three values are 26.667; rounding to six places hides floating-point
			// error from averaging.
			Assert.Equal(new[] { Expected(40), Expected(40), Expected(40) }, window.Select(v => Math.Round(v, 6)));
			double sum = 0;
			// The 300 ms window holds 300 samples, one a millisecond, and their sum is 300 x
			// 26.667 = 8000.1.
			Assert.Equal(300UL, power.AverageCurrent(index, 0, ref sum));
			Assert.Equal(300 * Expected(40), sum, 6);

			// A window inside sampling that goes on.
			power.StartSample(index);
			Thread.Sleep(30);
			// This window runs inside ongoing sampling: 100 ms gives 100 samples, and RtDataNumAll
			// keeps growing after it ends.
			Assert.Equal(0, power.StartSampleInTimeExForMs(index, 100));
			double[] ex = WaitWindow(() => power.GetCurrentInTimeEx(index));
			Assert.Equal(Expected(40), ex[0], 6);
			Assert.Equal(100UL, power.AverageCurrentEx(index, 0, ref sum));
			int before = (int)ClassmPower.MpowerDev[index].RtDataNumAll;
			Thread.Sleep(60);
			Assert.True(ClassmPower.MpowerDev[index].RtDataNumAll > (ulong)before, "sampling goes on after the window");
			power.StopSample(index);
		}

		[Fact]
		public void StatisticsFollowTheCurrentUntilReset()
		{
			power.SetVoltage(index, 30);
			power.StartSample(index);
			Thread.Sleep(80);
			power.SetVoltage(index, 60);
			Thread.Sleep(80);
			power.StopSample(index);
			double[] info = power.GetCurrentInfo(index);
			// Sampling at 3.0 V then 6.0 V leaves 40.0 in info[1] and 20.0 in info[2], with
			// info[0] between them.
			Assert.Equal(Expected(60), info[1]);
			Assert.Equal(Expected(30), info[2]);
			Assert.InRange(info[0], Expected(30), Expected(60));
			Assert.Equal(0, power.ResetCurrentInfo(index));
			// After ResetCurrentInfo there are no statistics, and GetCurrentInfo returns null.
			Assert.Null(power.GetCurrentInfo(index));
		}

		[Fact]
		public void WaveFileHoldsTheSamplesAndTheirChecksums()
		{
			// Path.GetTempFileName has already created an empty file at path.
			string path = Path.GetTempFileName();
			Assert.Equal(-2, power.SetWaveStoreEnable(index, true));   // no path yet
			power.SetFilePath(index, path);
			Assert.Equal(0, power.SetWaveStoreEnable(index, true));
			power.SetVoltage(index, 45);
			power.StartSampleInTimeForMs(index, 100);
			WaitWindow(() => power.GetCurrentInTime(index));
			Thread.Sleep(50);
			using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
			{
				// The file begins with two BinaryWriter strings, the device type and the same
				// library version GetDllVersion gives as bytes, then two 32-bit values the test
				// skips.
				Assert.Equal("mPower1203", reader.ReadString());
				Assert.Equal("1.2.0.3", reader.ReadString());
				reader.ReadUInt32(); reader.ReadUInt32();
				ulong timeSum = 0; uint currentSum = 0;
				// Each sample is 12 bytes, a 64-bit time and a 32-bit current in microamps, and
				// the file ends with 12 more: a 64-bit sum of the times and a 32-bit sum of the
				// currents; 100 ms gives 100 samples.
				long samples = (reader.BaseStream.Length - reader.BaseStream.Position - 12) / 12;
				Assert.Equal(100, samples);
				for (int i = 0; i < samples; i++)
				{
					timeSum += reader.ReadUInt64();
					int raw = reader.ReadInt32();
					// At 4.5 V every sample is 30.0 mA, stored as 30000.
					Assert.Equal(power.InvCurSwitchToUA(Expected(45)), raw);
					// C# arithmetic is unchecked here, so a sum that passes its type's range wraps
					// instead of throwing.
					currentSum += (uint)raw;
				}
				Assert.Equal(timeSum, reader.ReadUInt64());
				Assert.Equal(currentSum, reader.ReadUInt32());
			}
			File.Delete(path);
		}

		[Fact]
		public void FiltersSmoothTheNewSamples()
		{
			Assert.Equal(33333, power.InvCurSwitchToUA(33.333));
			power.SetVoltage(index, 50);
			foreach (byte filter in new byte[] { 0, 1, 2 })
			{
				power.StartSampleInTimeForMs(index, 50);
				WaitWindow(() => power.GetCurrentInTime(index));
				// Each filter is applied to the window just taken; with a constant 33.333 input
				// every saved value stays 33.333, and at least the 50 new samples are saved.
				ushort saved = power.FilterAndSave(index, 0, filter);
				Assert.True(saved >= 50);
				Assert.All(ClassmPower.MpowerDev[index].SampleVal.Take(saved), v => Assert.Equal(Expected(50), v, 6));
			}
			Assert.Equal(0, power.FilterAndSave(index, 0, 0));   // nothing new since
		}
	}

	public class ConnectErrorTests
	{
		[Fact]
		public void NoSuchPortNoDeviceAndABadFrameAreReported()
		{
			ClassmPower power = new ClassmPower();
			power.Init();
			// A port that does not exist gives -2, and its error text is read through
			// GetErrCode(0).
			Assert.Equal(-2, power.OpenPort("/tmp/no-such-port-" + Guid.NewGuid().ToString("N")));
			Assert.StartsWith("cannot open", Encoding.UTF8.GetString(power.GetErrCode(0)));
			using (PtyPair pty = new PtyPair())
			{
				// With nothing on socat's other end, detection gets no answer and OpenPort gives
				// -3.
				Assert.Equal(-3, power.OpenPort(pty.Host));
				Assert.StartsWith("no device answered", Encoding.UTF8.GetString(power.GetErrCode(0)));

				// The test plays the device: it answers detection, then sends a corrupted sample
				// frame and a good one.
				using (SerialPort end = new SerialPort(pty.DeviceEnd, 115200) { ReadTimeout = 2000 })
				{
					end.Open();
					end.DiscardInBuffer();   // the detection the failed OpenPort above sent
					Thread answer = new Thread(() =>
					{
						byte[] detect = new byte[6];
						// Reads until the full 6-byte detection request has arrived, then answers
						// with an 11-byte frame for command 0x01.
						for (int got = 0; got < 6;) got += end.Read(detect, got, 6 - got);
						end.Write(Frame(0x01, new byte[] { 3, 1, 0, 0, 0 }), 0, 11);
					});
					answer.Start();
					int index = power.OpenPort(pty.Host);
					answer.Join();
					Assert.Equal(0, index);
					// Sample frames carry command 0x20 with a 4-byte int and a 4-byte uint, 14
					// bytes in all; flipping the last byte spoils the checksum.
					byte[] bad = Frame(0x20, BitConverter.GetBytes(5000).Concat(BitConverter.GetBytes(1u)).ToArray());
					bad[bad.Length - 1] ^= 0xFF;
					end.Write(bad, 0, bad.Length);
					end.Write(Frame(0x20, BitConverter.GetBytes(7000).Concat(BitConverter.GetBytes(2u)).ToArray()), 0, 14);
					for (int i = 0; i < 100 && ClassmPower.MpowerDev[index].RtDataNumAll == 0; i++) Thread.Sleep(20);
					// Only the good frame's 7000 comes through, as 7.0, and the error text reports
					// the dropped frame.
					Assert.Equal(new[] { 7.0 }, power.GetCurrent(index));
					Assert.StartsWith("bad frame dropped", Encoding.UTF8.GetString(power.GetErrCode(index)));
					power.ClosePort(index);
				}
			}
		}

		private static byte[] Frame(byte command, byte[] payload)
		{
			// A frame is the two leading bytes 0xA5 0x5A, the fixed byte 3, the command, the
			// payload length, the payload and a checksum byte; a 5-byte payload makes 11 bytes.
			byte[] frame = new byte[6 + payload.Length];
			frame[0] = 0xA5; frame[1] = 0x5A; frame[2] = 3; frame[3] = command; frame[4] = (byte)payload.Length;
			payload.CopyTo(frame, 5);
			byte sum = 0;
			// The checksum is the byte sum, wrapping at 256, of everything from frame[2] through
			// the payload, leaving out the two leading bytes.
			for (int i = 2; i < 5 + payload.Length; i++) sum += frame[i];
			frame[5 + payload.Length] = sum;
			return frame;
		}
	}
}
