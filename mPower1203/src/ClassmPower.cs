/*
 * Drives up to eight current-measuring devices over serial ports: it frames commands, waits for
 * their answers and collects streamed current samples. Init must run before OpenPort, because it
 * allocates the shared MpowerDev table and this instance's per-port buffers and filters. OpenPort
 * claims a free slot, detects the device synchronously, and only then attaches
 * Serial_DataReceived. That handler rebuilds frames from a per-port byte list, counts command
 * answers for Command to poll, and hands sample frames to ParseData. ParseData fills a ring
 * buffer, running statistics, optional timed windows and an optional wave file, and readers such
 * as GetCurrent and FilterAndSave lock the same ring array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace mPower1203
{
	/// <summary>
	/// Frames on the serial line, both ways:
	///   0xA5 0x5A | device type (E_PMT_DEV) | command | payload length n | n payload bytes | checksum
	/// The payload is a value, little-endian; the checksum is the low byte of the sum of the bytes
	/// from the device type through the payload. The device answers each command with the same
	/// command and the value it took (detection: its type and four firmware version bytes), and
	/// while sampling streams CmdSample frames of a raw current (int32, microamps) and its device
	/// time (uint32, milliseconds).
	/// </summary>
	public class ClassmPower
	{
		private const byte Head0 = 0xA5, Head1 = 0x5A;
		private const byte CmdDetect = 0x01, CmdSetType = 0x02, CmdSetMode = 0x03, CmdSetVoltage = 0x04, CmdSetPower = 0x05,
			CmdSetRecordDepth = 0x06, CmdStart = 0x10, CmdStop = 0x11, CmdSample = 0x20;
		/// <summary>
		/// MaxPorts sizes every per-port array. AnswerTimeoutMs is both the serial read and write
		/// timeout and the deadline Command and DetectDevice wait for an answer.
		/// </summary>
		private const int MaxPorts = 8, AnswerTimeoutMs = 1000;

		/// <summary>
		/// One growing byte list per port slot. Received bytes stay here until a whole frame can be
		/// cut from the front.
		/// </summary>
		private List<byte>[] pending;
		/// <summary>
		/// Sums and extremes of the timed windows started by StartSampleInTimeForMs and
		/// StartSampleInTimeExForMs, indexed by port slot.
		/// </summary>
		private double[] windowSum, windowMax, windowMin, windowExSum;
		/// <summary>
		/// windowStart holds ulong.MaxValue until the first sample of a timed window gives it a
		/// device time.
		/// </summary>
		private ulong[] windowCount, windowStart, windowExCount;
		/// <summary>
		/// Passes the four firmware bytes from DetectDevice to OpenPort, which stores them in the
		/// slot once detection succeeds.
		/// </summary>
		private byte[] detectedFirmware;
		/// <summary>
		/// Shared by every ClassmPower instance, so ports opened through one instance are visible
		/// to all. Elements are structs: update fields through MpowerDev[index] directly, because
		/// changes to a local copy are not written back.
		/// </summary>
		public static ClassmPower.MPOWER_DEVICE_T[] MpowerDev;

		/// <summary>
		/// Slot index returned by the most recent successful OpenPort.
		/// </summary>
		public int SerialIndex;

		/// <summary>
		/// Sample state codes are stored in MPOWER_DEVICE_T.SampleState, a byte, so new codes must
		/// stay within 0..255.
		/// </summary>
		public const int SampleUnknow = 1;

		/// <summary>
		/// ClosePort sets this state.
		/// </summary>
		public const int SampleDiscon = 8;

		public const int SampleCalibration = 12;

		public const int SampleCalClr = 13;

		public const int SampleSetDownload = 14;

		/// <summary>
		/// SetPower sets this state only while its command is outstanding, then puts back the
		/// previous state.
		/// </summary>
		public const int SampleSetPower = 15;

		public const int SampleSetRent = 16;

		private byte[] sendBuffer;

		public byte SampleModePriority;

		/// <summary>
		/// Scratch buffer for serial reads. It is also the lock object that lets only one
		/// DataReceived handler of this instance read and parse at a time.
		/// </summary>
		private byte[] receiveBuffer;

		/// <summary>
		/// Absolute number of the next ring sample FilterAndSave will filter. PrepareSample sets it
		/// back to 0.
		/// </summary>
		private uint filterCount;

		private uint filterCountEx;

		private ClassmPower.CUR_FILTER[] normalFilters;

		private ClassmPower.CUR_FILTER[] precisionFilters;

		private uint filterLength;

		private uint filterLengthEx;

		/// <summary>
		/// These flags are per instance, not per port, so they describe whichever port last started
		/// or stopped sampling.
		/// </summary>
		private bool sampleRunning;

		private bool sampleInTime;

		private bool sampleInTimeEx;

		public int Init()
		{
			// Calling Init again replaces the shared table with fresh, closed entries.
			MpowerDev = new MPOWER_DEVICE_T[MaxPorts];
			sendBuffer = new byte[64];
			receiveBuffer = new byte[4096];
			pending = new List<byte>[MaxPorts];
			normalFilters = new CUR_FILTER[MaxPorts];
			precisionFilters = new CUR_FILTER[MaxPorts];
			windowSum = new double[MaxPorts]; windowMax = new double[MaxPorts]; windowMin = new double[MaxPorts]; windowExSum = new double[MaxPorts];
			windowCount = new ulong[MaxPorts]; windowStart = new ulong[MaxPorts]; windowExCount = new ulong[MaxPorts];
			for (int i = 0; i < MaxPorts; i++)
			{
				pending[i] = new List<byte>();
				InitDevice(i);
			}
			return 0;
		}

		private void InitDevice(int index)
		{
			// A new struct is filled locally and then stored whole. Fields set through dev alone
			// would not reach MpowerDev.
			MPOWER_DEVICE_T dev = new MPOWER_DEVICE_T();
			// The ring buffer keeps the newest 100000 samples; older ones are overwritten.
			dev.MaxDataNum = 100000;
			dev.CurrentData = new SAMPLE_DATA[dev.MaxDataNum];
			dev.SampleVal = new double[dev.MaxDataNum];
			dev.LastByte = new byte[1];
			dev.SampleState = SampleUnknow;
			dev.ErrCode = "";
			dev.FilePath = "";
			dev.MaxCur = double.MinValue;
			dev.MinCur = double.MaxValue;
			// The noise terms must be non-zero here, because KalmanFilter divides by Now_P +
			// MeasurementNoise.
			dev.KFP_Data = new KalmanState { LastP = 1, ProcessNoise = 0.001, MeasurementNoise = 0.5 };
			dev.FilterArryNum = 2;
			dev.FilterArry = new CUR_FILTER[dev.FilterArryNum];
			MpowerDev[index] = dev;
			// Normal filter: averages up to 8 samples and restarts on a jump above 5 mA. Precision
			// filter: up to 64 samples and 0.5 mA.
			normalFilters[index] = new CUR_FILTER { FilterAvgCurNumMax = 8, FilterCur = new double[8], FilterDiffThreshold = 5 };
			precisionFilters[index] = new CUR_FILTER { FilterAvgCurNumMax = 64, FilterCur = new double[64], FilterDiffThreshold = 0.5 };
		}

		public int OpenPort(string port)
		{
			// A slot is free while its Serial is null. Returns -1 when all eight are taken.
			int index = Array.FindIndex(MpowerDev, d => d.Serial == null);
			if (index < 0) return -1;
			InitDevice(index);
			SerialPort serial = new SerialPort(port, 115200) { ReadTimeout = AnswerTimeoutMs, WriteTimeout = AnswerTimeoutMs };
			try
			{
				serial.Open();
				// Stale bytes are discarded so DetectDevice reads only the answer to its own
				// request.
				serial.DiscardInBuffer();
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException)
			{
				MpowerDev[index].ErrCode = "cannot open " + port + ": " + ex.Message;
				return -2;
			}
			// Detection reads the port directly. The DataReceived handler is attached only after
			// it, so the parser cannot consume the detection answer.
			int type = DetectDevice(serial);
			// A failed detection closes the port and leaves Serial null, so the slot stays free
			// for the next OpenPort.
			if (type < 0)
			{
				serial.Close();
				MpowerDev[index].ErrCode = "no device answered on " + port;
				return -3;
			}
			MpowerDev[index].Serial = serial;
			MpowerDev[index].Type = (byte)type;
			MpowerDev[index].FirmwareVersion = detectedFirmware;
			pending[index].Clear();
			serial.DataReceived += Serial_DataReceived;
			SerialIndex = index;
			return index;
		}

		public int ClosePort(int index)
		{
			if (!IsOpen(index)) return -1;
			// sampleRunning is per instance, so this stops the port being closed whenever any port
			// of this instance is sampling.
			if (sampleRunning) StopSample(index);
			CloseWaveFile(index);
			SerialPort serial = MpowerDev[index].Serial;
			serial.DataReceived -= Serial_DataReceived;
			serial.Close();
			MpowerDev[index].Serial = null;
			SetSampleState(index, SampleDiscon);
			return 0;
		}

		public int SetType(int index, int type)
		{
			// Range checks return -3 before the port is looked at. An unopened port then gives -1
			// from Command.
			if (type < 0 || type >= (int)E_PMT_DEV.PMT_MAX) return -3;
			int result = Command(index, CmdSetType, (ulong)type, 1);
			if (result == 0) MpowerDev[index].Type = (byte)type;
			return result;
		}

		public int SetMode(int index, int mode)
		{
			// E_PMT_MODE_VOL holds every mode; PMT_Ultra (3) has no E_PMT_MODE_CUR twin.
			if (mode < 0 || mode > (int)E_PMT_MODE_VOL.PMT_Ultra) return -3;
			int result = Command(index, CmdSetMode, (ulong)mode, 1);
			if (result == 0) MpowerDev[index].Mode = (byte)mode;
			return result;
		}

		public int SetVoltage(int index, int vol)
		{
			// The voltage travels as a single payload byte, so values 0 to 255 are accepted.
			if (vol < 0 || vol > byte.MaxValue) return -3;
			int result = Command(index, CmdSetVoltage, (ulong)vol, 1);
			if (result == 0) MpowerDev[index].Voltage = (byte)vol;
			return result;
		}

		public int SetPower(int index, int on)
		{
			if (!IsOpen(index)) return -1;
			// The state before the command is saved so that it comes back whatever the command
			// returns.
			byte state = MpowerDev[index].SampleState;
			SetSampleState(index, SampleSetPower);
			int result = Command(index, CmdSetPower, on != 0 ? 1UL : 0UL, 1);
			SetSampleState(index, state);
			return result;
		}

		public int SetRecordDepth(int index, int time)
		{
			if (time < 0) return -3;
			// The depth is sent as a four-byte little-endian payload. For example, 1000 becomes E8
			// 03 00 00.
			return Command(index, CmdSetRecordDepth, (ulong)time, 4);
		}

		public byte[] GetFwVersion(int index)
		{
			return IsOpen(index) ? MpowerDev[index].FirmwareVersion : null;
		}

		public byte[] GetDllVersion()
		{
			Version version = typeof(ClassmPower).Assembly.GetName().Version;
			return new byte[] { (byte)version.Major, (byte)version.Minor, (byte)version.Build, (byte)version.Revision };
		}

		public double[] GetCurrent(int index)
		{
			if (!Valid(index)) return null;
			// CurrentData is a reference shared by every copy of the slot, so it serves as the
			// lock ParseData also takes.
			lock (MpowerDev[index].CurrentData)
			{
				ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
				// Returns only samples not yet read, capped at the ring size. Example: 250000
				// received and none read gives count 100000, covering sample numbers 150000 to
				// 249999, each stored at number % 100000.
				int count = (int)Math.Min((ulong)dev.MaxDataNum, dev.RtDataNumAll - dev.RtReadSeqAll);
				double[] currents = new double[count];
				for (int i = 0; i < count; i++)
				{
					ulong n = dev.RtDataNumAll - (ulong)count + (ulong)i;
					currents[i] = ConvertRawCurrent(dev.CurrentData[(int)(n % (ulong)dev.MaxDataNum)].Current);
				}
				// Everything received so far is now marked read, including samples lost to
				// overwriting.
				dev.RtReadSeqAll = dev.RtDataNumAll;
				dev.RtReadSeq = dev.RtDataNum;
				return currents;
			}
		}

		public double GetCurrentLast(int index)
		{
			return Valid(index) ? MpowerDev[index].LastCur : 0;
		}

		private int PrepareSample(int index)
		{
			if (!IsOpen(index)) return -1;
			lock (MpowerDev[index].CurrentData)
			{
				ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
				// The ring positions, counters and device clock tracking are cleared under the
				// lock so a sample arriving now cannot mix with old counts.
				dev.RtDataNum = dev.RtReadSeq = 0;
				dev.RtDataNumAll = dev.RtReadSeqAll = 0;
				dev.Stm32TimeBase = dev.Stm32LastTime = 0;
				dev.LastCur = dev.LastTime = 0;
				dev.KFP_Start = false;
				filterCount = filterCountEx = 0;
			}
			ResetCurrentInfo(index);
			// The wave file opens only if SetWaveStoreEnable turned storing on before the start. A
			// failure to open returns -5 and sampling is not started.
			if (MpowerDev[index].WaveSave) return OpenWaveFile(index);
			return 0;
		}

		public int StartSample(int index)
		{
			int result = PrepareSample(index);
			if (result != 0) return result;
			// The flag is set before the start command and reset if the device does not answer it.
			sampleRunning = true;
			result = Command(index, CmdStart, 0, 0);
			if (result != 0) sampleRunning = false;
			return result;
		}

		public int StartSampleInTime(int index, int time)
		{
			// Seconds are turned into milliseconds, e.g. 3 becomes 3000.
			return StartSampleInTimeForMs(index, time * 1000);
		}

		public int StartSampleInTimeForMs(int index, int time)
		{
			if (!Valid(index) || time <= 0) return -3;
			MpowerDev[index].SampleTime = (ulong)time;
			// Clears the window. ParseData then counts samples until SampleTime milliseconds of
			// device time have passed since the first one.
			windowSum[index] = 0; windowCount[index] = 0; windowStart[index] = ulong.MaxValue;
			windowMax[index] = double.MinValue; windowMin[index] = double.MaxValue;
			sampleInTime = true;
			int result = StartSample(index);
			if (result != 0) sampleInTime = false;
			return result;
		}

		public int StartSampleInTimeExForMs(int index, int time)
		{
			if (!IsOpen(index) || time <= 0) return -3;
			// Returns -4 unless sampling is already running, because this window only rides on a
			// running sample stream.
			if (!sampleRunning) return -4;
			MpowerDev[index].SampleTimeEx = (ulong)time;
			MpowerDev[index].SampleTimeExFlag = true;   // the window opens at the next sample
			windowExSum[index] = 0; windowExCount[index] = 0;
			sampleInTimeEx = true;
			return 0;
		}

		public int ResetCurrentInfo(int index)
		{
			if (!Valid(index)) return -1;
			ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
			dev.TotalCur = 0;
			dev.AvgCur = 0;
			dev.AvgNumTotal = 0;
			dev.MaxCur = double.MinValue;
			dev.MinCur = double.MaxValue;
			return 0;
		}

		public double[] GetCurrentInTime(int index)
		{
			// Returns null while the window is still open or held no samples. Otherwise it returns
			// average, maximum and minimum, e.g. sum 30 over 3 samples gives 10.
			if (!Valid(index) || sampleInTime || windowCount[index] == 0) return null;
			return new[] { windowSum[index] / windowCount[index], windowMax[index], windowMin[index] };
		}

		public double[] GetCurrentInTimeEx(int index)
		{
			if (!Valid(index) || sampleInTimeEx || windowExCount[index] == 0) return null;
			// Returns average and sample count once the Ex window has closed.
			return new[] { windowExSum[index] / windowExCount[index], windowExCount[index] };
		}

		public double[] GetCurrentInfo(int index)
		{
			if (!Valid(index) || MpowerDev[index].AvgNumTotal == 0) return null;
			return new[] { MpowerDev[index].AvgCur, MpowerDev[index].MaxCur, MpowerDev[index].MinCur };
		}

		public byte[] GetErrCode(int index)
		{
			return Valid(index) ? Encoding.UTF8.GetBytes(MpowerDev[index].ErrCode ?? "") : null;
		}

		public int StopSample(int index)
		{
			if (!IsOpen(index)) return -1;
			// The flags are cleared before the stop command, and the wave file is closed whether
			// or not the device answers.
			sampleRunning = false;
			sampleInTimeEx = false;
			int result = Command(index, CmdStop, 0, 0);
			CloseWaveFile(index);
			return result;
		}

		public int SetFilePath(int index, string path)
		{
			if (!Valid(index) || string.IsNullOrEmpty(path)) return -1;
			MpowerDev[index].FilePath = path;
			return 0;
		}

		public int SetWaveStoreEnable(int index, bool enable)
		{
			if (!Valid(index)) return -1;
			// Storing cannot be enabled without a file path, which returns -2. The setting takes
			// effect at the next start.
			if (enable && string.IsNullOrEmpty(MpowerDev[index].FilePath)) return -2;
			MpowerDev[index].WaveSave = enable;
			return 0;
		}

		private void SetSampleState(int index, int state)
		{
			MpowerDev[index].SampleState = (byte)state;
		}

		private void Serial_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			// The sender is matched to its slot by reference. Events from a port already removed
			// from the table are ignored.
			int index = Array.FindIndex(MpowerDev, d => d.Serial == sender);
			if (index < 0) return;
			SerialPort serial = (SerialPort)sender;
			List<byte> bytes = pending[index];
			// .NET raises DataReceived on pool threads, several at once: one handler at a time reads and parses.
			lock (receiveBuffer)
			{
				try
				{
					while (serial.IsOpen && serial.BytesToRead > 0)
					{
						// All available bytes are moved into the slot's list. If a read throws,
						// the bytes gathered so far stay queued for the next event.
						int read = serial.Read(receiveBuffer, 0, Math.Min(receiveBuffer.Length, serial.BytesToRead));
						for (int i = 0; i < read; i++) bytes.Add(receiveBuffer[i]);
					}
				}
				catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is TimeoutException)
				{
					return;
				}
				// Whole frames only: a bad head or checksum drops a byte and notes it.
				while (bytes.Count >= 6)
				{
					if (bytes[0] != Head0 || bytes[1] != Head1)
					{
						bytes.RemoveAt(0);
						continue;
					}
					int length = bytes[4];
					// A partial frame waits for more bytes.
					if (bytes.Count < 6 + length) break;
					byte sum = 0;
					// The checksum covers bytes 2 through 4 + length, for example 03 04 01 05
					// summing to 0x0D.
					for (int i = 2; i < 5 + length; i++) sum += bytes[i];
					if (sum != bytes[5 + length])
					{
						MpowerDev[index].ErrCode = "bad frame dropped (checksum)";
						bytes.RemoveAt(0);
						continue;
					}
					byte command = bytes[3];
					byte[] payload = bytes.GetRange(5, length).ToArray();
					bytes.RemoveRange(0, 6 + length);
					if (command == CmdSample) ParseData(index, payload, length);
					else
					{
						// LastByte is written before LastCnt is incremented, so Command sees the
						// matching command by the time it notices the count change.
						MpowerDev[index].LastByte[0] = command;
						Interlocked.Increment(ref MpowerDev[index].LastCnt);
					}
				}
			}
		}

		/// <summary>
		/// Sends without waiting for an answer. It is called from inside the receive handler, and
		/// Command could not see its answer while that handler still holds the lock.
		/// </summary>
		private int SendCommand(int index, byte command)
		{
			byte[] frame = BuildFrame((E_PMT_DEV)MpowerDev[index].Type, command, 0, 0);
			return SendData(index, frame, frame.Length);
		}

		private int SendData(int index, byte[] data, int length)
		{
			if (!IsOpen(index)) return -1;
			try
			{
				// Write failures are recorded in ErrCode and returned as -2.
				MpowerDev[index].Serial.Write(data, 0, length);
				return 0;
			}
			catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is TimeoutException)
			{
				MpowerDev[index].ErrCode = "write failed: " + ex.Message;
				return -2;
			}
		}

		private void PrepareFrame(ref byte[] buffer)
		{
			buffer[0] = Head0;
			buffer[1] = Head1;
		}

		/// <summary>
		/// Valid checks only the slot index. IsOpen also requires an open port.
		/// </summary>
		private bool Valid(int index) { return MpowerDev != null && index >= 0 && index < MpowerDev.Length; }

		private bool IsOpen(int index) { return Valid(index) && MpowerDev[index].Serial != null && MpowerDev[index].Serial.IsOpen; }

		/// <summary>Sends a setting or command and waits for the device to answer it.</summary>
		private int Command(int index, byte command, ulong value, ushort length)
		{
			if (!IsOpen(index)) return -1;
			// The answer counter is sampled before sending, so only an answer that arrives after
			// this send ends the wait.
			int before = Volatile.Read(ref MpowerDev[index].LastCnt);
			byte[] frame = BuildFrame((E_PMT_DEV)MpowerDev[index].Type, command, value, length);
			int result = SendData(index, frame, frame.Length);
			if (result != 0) return result;
			DateTime end = DateTime.UtcNow.AddMilliseconds(AnswerTimeoutMs);
			// Polls every 2 ms for up to AnswerTimeoutMs, then records the command in ErrCode and
			// returns -4.
			while (DateTime.UtcNow < end)
			{
				if (Volatile.Read(ref MpowerDev[index].LastCnt) != before && MpowerDev[index].LastByte[0] == command) return 0;
				Thread.Sleep(2);
			}
			MpowerDev[index].ErrCode = "no answer to command 0x" + command.ToString("X2");
			return -4;
		}

		/// <summary>The wave file: CUR_FILE_HEAD, then (time, raw current) per sample, then TimeCRC and CurCRC.</summary>
		private int OpenWaveFile(int index)
		{
			ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
			try
			{
				// FileMode.Create truncates an existing file at the same path.
				dev.fStream = new FileStream(dev.FilePath, FileMode.Create, FileAccess.Write);
				dev.fStreamWrite = new BinaryWriter(dev.fStream);
				byte[] dll = GetDllVersion();
				// VersionNum packs the four assembly version bytes read as one uint in the
				// machine's byte order. The strings are written length-prefixed by BinaryWriter.
				dev.CurFileHead = new CUR_FILE_HEAD { Name = ((E_PMT_DEV)dev.Type).ToString(), VersionStr = string.Join(".", dll), VersionNum = BitConverter.ToUInt32(dll, 0), mPowerPN = dev.Type };
				dev.fStreamWrite.Write(dev.CurFileHead.Name);
				dev.fStreamWrite.Write(dev.CurFileHead.VersionStr);
				dev.fStreamWrite.Write(dev.CurFileHead.VersionNum);
				dev.fStreamWrite.Write(dev.CurFileHead.mPowerPN);
				// TimeCRC and CurCRC are running sums of every written time and raw current. They
				// wrap on overflow and are appended when the file closes.
				dev.TimeCRC = 0;
				dev.CurCRC = 0;
				return 0;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				dev.ErrCode = "cannot write " + dev.FilePath + ": " + ex.Message;
				return -5;
			}
		}

		private void CloseWaveFile(int index)
		{
			ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
			// Closing is a no-op when no file is open, so StopSample, ClosePort and ParseData can
			// all call it.
			if (dev.fStreamWrite == null) return;
			// The file ends with TimeCRC as 8 bytes and CurCRC as 4 bytes. Disposing the writer
			// also closes the stream.
			dev.fStreamWrite.Write(dev.TimeCRC);
			dev.fStreamWrite.Write(dev.CurCRC);
			dev.fStreamWrite.Dispose();
			dev.fStreamWrite = null;
			dev.fStream = null;
		}

		/// <summary>
		/// E_PMT_DEV members take implicit values from 0 upward, so inserting a member shifts every
		/// later value.
		/// </summary>
		private byte[] BuildFrame(ClassmPower.E_PMT_DEV device, int command, ulong value, ushort length)
		{
			// Example: type 3, CmdSetVoltage, value 5, length 1 gives A5 5A 03 04 01 05 0D.
			byte[] frame = new byte[6 + length];
			PrepareFrame(ref frame);
			frame[2] = (byte)device;
			frame[3] = (byte)command;
			frame[4] = (byte)length;
			// Low byte first: byte i of the payload is bits 8*i to 8*i+7 of value.
			for (int i = 0; i < length; i++) frame[5 + i] = (byte)(value >> (8 * i));
			byte sum = 0;
			for (int i = 2; i < 5 + length; i++) sum += frame[i];
			frame[5 + length] = sum;
			return frame;
		}

		private int DetectDevice(SerialPort port)
		{
			// PMT_MAX, value 8, goes in the type byte because the device type is not known yet.
			byte[] frame = BuildFrame(E_PMT_DEV.PMT_MAX, CmdDetect, 0, 0);
			try
			{
				port.Write(frame, 0, frame.Length);
				// The expected answer is 11 bytes: head, type, command 0x01, length 5, the
				// detected type, four firmware bytes and the checksum.
				byte[] answer = new byte[11];
				int got = 0;
				DateTime end = DateTime.UtcNow.AddMilliseconds(AnswerTimeoutMs);
				while (got < answer.Length && DateTime.UtcNow < end)
				{
					got += port.Read(answer, got, answer.Length - got);
					// If the first two bytes are not the head, the first byte is dropped and
					// reading continues, so the reply can begin after stray bytes.
					if (got >= 2 && (answer[0] != Head0 || answer[1] != Head1)) { Array.Copy(answer, 1, answer, 0, --got); }
				}
				byte sum = 0;
				for (int i = 2; i < 10; i++) sum += answer[i];
				// Too few bytes, a wrong command or length, or a bad checksum all count as no
				// device.
				if (got < answer.Length || answer[3] != CmdDetect || answer[4] != 5 || sum != answer[10]) return -1;
				detectedFirmware = new[] { answer[6], answer[7], answer[8], answer[9] };
				return answer[5];
			}
			catch (TimeoutException)
			{
				return -1;
			}
		}

		private double ConvertRawCurrent(int raw)
		{
			// Example: a raw 1500 becomes 1.5.
			return raw / 1000.0;   // microamps to milliamps
		}

		public int InvCurSwitchToUA(double Cur)
		{
			// Inverse of ConvertRawCurrent, rounded: 1.5 becomes 1500.
			return (int)Math.Round(Cur * 1000);
		}

		private double FilterCurrent(int index, double current, int id)
		{
			// id 1 selects the precision filter, any other value the normal one. The ref keeps the
			// counter updates in the stored filter.
			ref CUR_FILTER filter = ref (id == 1 ? ref precisionFilters[index] : ref normalFilters[index]);
			if (filter.FilterAvgCurNumMax <= 0) return current;
			double average = 0;
			for (uint i = 0; i < filter.FilterAvgCurNum_Fill; i++) average += filter.FilterCur[i];
			if (filter.FilterAvgCurNum_Fill > 0) average /= filter.FilterAvgCurNum_Fill;
			// A jump past the threshold starts the average again from this sample.
			if (filter.FilterAvgCurNum_Fill > 0 && Math.Abs(current - average) > filter.FilterDiffThreshold)
				filter.FilterAvgCurNum = filter.FilterAvgCurNum_Fill = 0;
			// The filter keeps a ring of samples. FilterAvgCurNum is the next write position and
			// FilterAvgCurNum_Fill the count filled so far. Example: a normal filter holding 10s
			// gets 20; the gap of 10 exceeds 5, so the filter restarts and returns 20.
			filter.FilterCur[filter.FilterAvgCurNum] = current;
			filter.FilterAvgCurNum = (filter.FilterAvgCurNum + 1) % (uint)filter.FilterAvgCurNumMax;
			if (filter.FilterAvgCurNum_Fill < filter.FilterAvgCurNumMax) filter.FilterAvgCurNum_Fill++;
			double sum = 0;
			for (uint i = 0; i < filter.FilterAvgCurNum_Fill; i++) sum += filter.FilterCur[i];
			return sum / filter.FilterAvgCurNum_Fill;
		}

		private double KalmanFilter(int index, double current)
		{
			ref KalmanState k = ref MpowerDev[index].KFP_Data;
			// The first sample after PrepareSample seeds the estimate and is returned unchanged.
			if (!MpowerDev[index].KFP_Start)
			{
				k.DataOut = current;
				MpowerDev[index].KFP_Start = true;
				return current;
			}
			k.Now_P = k.LastP + k.ProcessNoise;
			// With LastP 1, ProcessNoise 0.001 and MeasurementNoise 0.5, the gain is 1.001 / 1.501
			// ≈ 0.667, so the estimate moves two thirds of the way to the new sample.
			k.KalmanGain = k.Now_P / (k.Now_P + k.MeasurementNoise);
			k.DataOut += k.KalmanGain * (current - k.DataOut);
			k.LastP = (1 - k.KalmanGain) * k.Now_P;
			return k.DataOut;
		}

		public ushort FilterAndSave(int index, int id, byte res)
		{
			if (!Valid(index)) return 0;
			ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
			ushort saved = 0;
			lock (dev.CurrentData)
			{
				// res: 0 normal moving average, 1 precision moving average, 2 Kalman.
				ulong first = Math.Max(filterCount, dev.RtDataNumAll > (ulong)dev.MaxDataNum ? dev.RtDataNumAll - (ulong)dev.MaxDataNum : 0);
				// Samples overwritten in the ring are skipped. Results fill SampleVal from index 0
				// on each call, at most 65535 per call.
				for (ulong n = first; n < dev.RtDataNumAll && saved < ushort.MaxValue && saved < dev.SampleVal.Length; n++)
				{
					double current = ConvertRawCurrent(dev.CurrentData[(int)(n % (ulong)dev.MaxDataNum)].Current);
					dev.SampleVal[saved++] = res == 2 ? KalmanFilter(index, current) : FilterCurrent(index, current, res);
				}
				// The next call continues after the last sample filtered here.
				filterCount = (uint)(first + saved);
			}
			return saved;
		}

		public ulong AverageCurrent(int index, int id, ref double CurSum)
		{
			if (!Valid(index)) return 0UL;
			// The caller divides CurSum by the returned count to get the window average.
			CurSum = windowSum[index];
			return windowCount[index];
		}

		public ulong AverageCurrentEx(int index, int id, ref double CurSum)
		{
			if (!Valid(index)) return 0UL;
			CurSum = windowExSum[index];
			return windowExCount[index];
		}

		private void ParseData(int index, byte[] data, int length)
		{
			// A payload under 8 bytes cannot hold both fields, so it is dropped and noted in
			// ErrCode.
			if (length < 8) { MpowerDev[index].ErrCode = "short sample frame dropped"; return; }
			// Bytes 0 to 3 hold the raw current in microamps, bytes 4 to 7 the device time in
			// milliseconds.
			int raw = BitConverter.ToInt32(data, 0);
			uint time = BitConverter.ToUInt32(data, 4);
			ref MPOWER_DEVICE_T dev = ref MpowerDev[index];
			lock (dev.CurrentData)
			{
				// The device's 32-bit millisecond clock is kept monotonic across its wrap.
				if (dev.RtDataNumAll > 0 && time < dev.Stm32LastTime) dev.Stm32TimeBase += 1UL << 32;
				dev.Stm32LastTime = time;
				// Example: last time 4294967000, new time 200: the base grows by 2^32 and the
				// sample time becomes 4294967496.
				ulong at = dev.Stm32TimeBase + time;
				double current = ConvertRawCurrent(raw);
				dev.CurrentData[dev.RtDataNum] = new SAMPLE_DATA { Current = raw, time = at };
				// RtDataNum wraps within the ring, while RtDataNumAll counts every sample since
				// the start.
				dev.RtDataNum = (dev.RtDataNum + 1) % dev.MaxDataNum;
				dev.RtDataNumAll++;
				dev.LastCur = current;
				dev.LastTime = at;
				dev.TotalCur += current;
				dev.AvgNumTotal++;
				dev.AvgCur = dev.TotalCur / dev.AvgNumTotal;
				dev.MaxCur = Math.Max(dev.MaxCur, current);
				dev.MinCur = Math.Min(dev.MinCur, current);
				if (sampleInTime)
				{
					if (windowStart[index] == ulong.MaxValue) windowStart[index] = at;
					// Example: SampleTime 1000 and first sample at 5000. A sample at 5999 is
					// counted; one at 6000 ends the window.
					if (at - windowStart[index] < dev.SampleTime)
					{
						windowSum[index] += current;
						windowCount[index]++;
						windowMax[index] = Math.Max(windowMax[index], current);
						windowMin[index] = Math.Min(windowMin[index], current);
					}
					else
					{
						// The window is over: sampling stops by itself, and this sample is not in it.
						sampleInTime = false;
						sampleRunning = false;
						SendCommand(index, CmdStop);
						// The wave file is closed before the write below, so the sample that ended
						// the window is not stored.
						CloseWaveFile(index);
					}
				}
				if (dev.fStreamWrite != null)
				{
					dev.fStreamWrite.Write(at);
					dev.fStreamWrite.Write(raw);
					dev.TimeCRC += at;
					dev.CurCRC += (uint)raw;
				}
				if (sampleInTimeEx)
				{
					// The flag set by StartSampleInTimeExForMs lets this sample's time open the Ex
					// window. Reaching SampleTimeEx only stops the counting, not the sampling.
					if (dev.SampleTimeExFlag) { dev.SampleTimeExStart = at; dev.SampleTimeExFlag = false; }
					if (at - dev.SampleTimeExStart < dev.SampleTimeEx) { windowExSum[index] += current; windowExCount[index]++; }
					else sampleInTimeEx = false;
				}
			}
		}

		/// <summary>
		/// Members have no explicit values. Reordering them changes the numbers stored in Type and
		/// passed to BuildFrame.
		/// </summary>
		public enum E_PMT_DEV
		{
			PowerMini,
			PMT_M1,
			mPowerA08,
			mPower1203,
			PMT_M4,
			PMT_M5,
			PMT_M6,
			PMT_M7,
			/// <summary>
			/// PMT_MAX (8) is both the upper bound SetType checks and the type byte of the
			/// detection request.
			/// </summary>
			PMT_MAX
		}

		public enum E_PMT_FUNC
		{
			PMT_Power,
			PMT_Ampere
		}

		/// <summary>
		/// PMT_Auto, PMT_Normal and PMT_Percision have the same values here (0, 1, 2) as in
		/// E_PMT_MODE_VOL. Keep the two enums aligned if either one changes.
		/// </summary>
		public enum E_PMT_MODE_CUR
		{
			PMT_Auto,
			PMT_Normal,
			PMT_Percision
		}

		public enum E_PMT_MODE_VOL
		{
			PMT_Auto,
			PMT_Normal,
			PMT_Percision,
			/// <summary>
			/// Only the voltage enum has this fourth mode, value 3. A Mode byte of 3 has no
			/// matching member in E_PMT_MODE_CUR.
			/// </summary>
			PMT_Ultra
		}

		public struct CUR_FILE_HEAD
		{
			/// <summary>
			/// Written to the wave file in field order by OpenWaveFile.
			/// </summary>
			public string Name;

			public string VersionStr;

			public uint VersionNum;

			public uint mPowerPN;
		}

		/// <summary>
		/// This is a struct, so copying it copies the FilterCur reference, not the array. The two
		/// copies then share the same buffer.
		/// </summary>
		public struct CUR_FILTER
		{
			/// <summary>
			/// FilterAvgCurNumMax is a short while the counters below are uint. Comparing them
			/// widens the short, and a negative maximum widens to a value that no count matches.
			/// </summary>
			public short FilterAvgCurNumMax;

			/// <summary>
			/// Next write position in FilterCur, wrapping at FilterAvgCurNumMax.
			/// </summary>
			public uint FilterAvgCurNum;

			/// <summary>
			/// Number of valid entries in FilterCur, growing to FilterAvgCurNumMax. FilterCurrent
			/// resets it to 0 on a jump.
			/// </summary>
			public uint FilterAvgCurNum_Fill;

			public double[] FilterCur;

			public double FilterThreshold;

			public double FilterDiffThreshold;
		}

		/// <summary>
		/// A default KalmanState has every field at 0.0, including both noise terms. It needs
		/// explicit values before the filter can produce a useful gain.
		/// </summary>
		public struct KalmanState
		{
			/// <summary>
			/// Error estimate carried from one KalmanFilter step to the next.
			/// </summary>
			public double LastP;

			public double Now_P;

			public double DataOut;

			public double KalmanGain;

			public double ProcessNoise;

			public double MeasurementNoise;
		}

		/// <summary>
		/// Copying this struct copies the Serial, fStream and fStreamWrite references. Both copies
		/// then drive the same port and file, and closing one closes them for the other.
		/// </summary>
		public struct MPOWER_DEVICE_T
		{
			public SerialPort Serial;

			public byte Type;

			public byte Mode;

			public byte Voltage;

			public byte[] FirmwareVersion;

			public ClassmPower.SAMPLE_DATA[] CurrentData;

			public double[] SampleVal;

			public double LastTime;

			public double LastCur;

			/// <summary>
			/// Ring write position in CurrentData, from 0 to MaxDataNum - 1.
			/// </summary>
			public int RtDataNum;

			public int RtReadSeq;

			/// <summary>
			/// Total samples stored since PrepareSample. RtReadSeqAll is how many of them
			/// GetCurrent has already handed out.
			/// </summary>
			public ulong RtDataNumAll;

			public ulong RtReadSeqAll;

			/// <summary>
			/// Amount added to the device's 32-bit clock, a multiple of 2^32, so stored times keep
			/// rising across its wrap.
			/// </summary>
			public ulong Stm32TimeBase;

			public ulong Stm32LastTime;

			public uint FilterArryNum;

			public double FilterStartThreshold;

			public ClassmPower.CUR_FILTER[] FilterArry;

			public double FilterAvgCurTotal;

			public double FilterAvgCur;

			public ClassmPower.KalmanState KFP_Data;

			public bool KFP_Start;

			public double DisChargeLastCur;

			public bool DisChareFlag;

			public int DisChargeCnt;

			/// <summary>
			/// Count of non-sample frames received. It rises once per answer, and Command waits for
			/// it to change.
			/// </summary>
			public int LastCnt;

			/// <summary>
			/// One-byte array holding the command byte of the most recent answer.
			/// </summary>
			public byte[] LastByte;

			public byte SampleState;

			public string FilePath;

			public bool WaveSave;

			/// <summary>
			/// Ring size for CurrentData and length of SampleVal.
			/// </summary>
			public int MaxDataNum;

			public ClassmPower.CUR_FILE_HEAD CurFileHead;

			public FileStream fStream;

			public BinaryWriter fStreamWrite;

			public ulong TimeCRC;

			public uint CurCRC;

			public ulong EgAvgLastTime;

			public double EgAvgLastCur;

			public double TotalCur;

			public double MaxCur;

			public double MinCur;

			public double AvgCur;

			public ulong AvgNumTotal;

			/// <summary>
			/// Length in device milliseconds of the window started by StartSampleInTimeForMs.
			/// </summary>
			public ulong SampleTime;

			public ulong SampleTimeEx;

			public ulong SampleTimeExStart;

			public bool SampleTimeExFlag;

			public string ErrCode;
		}

		/// <summary>
		/// Current holds the raw integer reading, and ConvertRawCurrent takes an int to produce a
		/// double.
		/// </summary>
		public struct SAMPLE_DATA
		{
			public int Current;

			public ulong time;
		}
	}
}
