using System;
using System.IO;
using System.IO.Ports;

namespace mPower1203
{
	public class ClassmPower
	{
		/// <summary>
		/// Shared by every ClassmPower instance, so ports opened through one instance are visible
		/// to all. Elements are structs: update fields through MpowerDev[index] directly, because
		/// changes to a local copy are not written back.
		/// </summary>
		public static ClassmPower.MPOWER_DEVICE_T[] MpowerDev;

		public int SerialIndex;

		/// <summary>
		/// Sample state codes are stored in MPOWER_DEVICE_T.SampleState, a byte, so new codes must
		/// stay within 0..255.
		/// </summary>
		public const int SampleUnknow = 1;

		public const int SampleDiscon = 8;

		public const int SampleCalibration = 12;

		public const int SampleCalClr = 13;

		public const int SampleSetDownload = 14;

		public const int SampleSetPower = 15;

		public const int SampleSetRent = 16;

		private byte[] sendBuffer;

		public byte SampleModePriority;

		private byte[] receiveBuffer;

		private uint filterCount;

		private uint filterCountEx;

		private ClassmPower.CUR_FILTER[] normalFilters;

		private ClassmPower.CUR_FILTER[] precisionFilters;

		private uint filterLength;

		private uint filterLengthEx;

		private bool sampleRunning;

		private bool sampleInTime;

		private bool sampleInTimeEx;

		public int Init()
		{
			return 0;
		}

		private void InitDevice(int index)
		{
		}

		public int OpenPort(string port)
		{
			return 0;
		}

		public int ClosePort(int index)
		{
			return 0;
		}

		public int SetType(int index, int type)
		{
			return 0;
		}

		public int SetMode(int index, int mode)
		{
			return 0;
		}

		public int SetVoltage(int index, int vol)
		{
			return 0;
		}

		public int SetPower(int index, int on)
		{
			return 0;
		}

		public int SetRecordDepth(int index, int time)
		{
			return 0;
		}

		public byte[] GetFwVersion(int index)
		{
			return null;
		}

		public byte[] GetDllVersion()
		{
			return null;
		}

		public double[] GetCurrent(int index)
		{
			return null;
		}

		public double GetCurrentLast(int index)
		{
			return 0;
		}

		private int PrepareSample(int index)
		{
			return 0;
		}

		public int StartSample(int index)
		{
			return 0;
		}

		public int StartSampleInTime(int index, int time)
		{
			return 0;
		}

		public int StartSampleInTimeForMs(int index, int time)
		{
			return 0;
		}

		public int StartSampleInTimeExForMs(int index, int time)
		{
			return 0;
		}

		public int ResetCurrentInfo(int index)
		{
			return 0;
		}

		public double[] GetCurrentInTime(int index)
		{
			return null;
		}

		public double[] GetCurrentInTimeEx(int index)
		{
			return null;
		}

		public double[] GetCurrentInfo(int index)
		{
			return null;
		}

		public byte[] GetErrCode(int index)
		{
			return null;
		}

		public int StopSample(int index)
		{
			return 0;
		}

		public int SetFilePath(int index, string path)
		{
			return 0;
		}

		public int SetWaveStoreEnable(int index, bool enable)
		{
			return 0;
		}

		private void SetSampleState(int index, int state)
		{
		}

		private void Serial_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
		}

		private int SendCommand(int index, byte command)
		{
			return 0;
		}

		private int SendData(int index, byte[] data, int length)
		{
			return 0;
		}

		private void PrepareFrame(ref byte[] buffer)
		{
		}

		/// <summary>
		/// E_PMT_DEV members take implicit values from 0 upward, so inserting a member shifts every
		/// later value.
		/// </summary>
		private byte[] BuildFrame(ClassmPower.E_PMT_DEV device, int command, ulong value, ushort length)
		{
			return null;
		}

		private int DetectDevice(SerialPort port)
		{
			return 0;
		}

		private double ConvertRawCurrent(int raw)
		{
			return 0;
		}

		public int InvCurSwitchToUA(double Cur)
		{
			return 0;
		}

		private double FilterCurrent(int index, double current, int id)
		{
			return 0;
		}

		private double KalmanFilter(int index, double current)
		{
			return 0;
		}

		public ushort FilterAndSave(int index, int id, byte res)
		{
			return 0;
		}

		public ulong AverageCurrent(int index, int id, ref double CurSum)
		{
			return 0UL;
		}

		public ulong AverageCurrentEx(int index, int id, ref double CurSum)
		{
			return 0UL;
		}

		private void ParseData(int index, byte[] data, int length)
		{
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

			public uint FilterAvgCurNum;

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

			public int RtDataNum;

			public int RtReadSeq;

			public ulong RtDataNumAll;

			public ulong RtReadSeqAll;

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

			public int LastCnt;

			public byte[] LastByte;

			public byte SampleState;

			public string FilePath;

			public bool WaveSave;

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
