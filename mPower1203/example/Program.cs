// Example: drives an mPower1203 on a serial port through ClassmPower.
//   dotnet run --project mPower1203/example -- <port> [voltage in 0.1 V] [window ms] [wave file]
using System;
using System.Text;
using System.Threading;
using mPower1203;

ClassmPower power = new ClassmPower();
power.Init();
string port = args.Length > 0 ? args[0] : "/tmp/mpower-host";
int voltage = args.Length > 1 ? int.Parse(args[1]) : 33;
int windowMs = args.Length > 2 ? int.Parse(args[2]) : 500;
int index = power.OpenPort(port);
if (index < 0)
{
	Console.WriteLine("OpenPort failed (" + index + "): " + Encoding.UTF8.GetString(power.GetErrCode(0)));
	return 1;
}
Console.WriteLine("device index " + index + ", firmware " + string.Join(".", power.GetFwVersion(index)) + ", library " + string.Join(".", power.GetDllVersion()));
Console.WriteLine("SetMode " + power.SetMode(index, (int)ClassmPower.E_PMT_MODE_VOL.PMT_Normal) + ", SetVoltage " + power.SetVoltage(index, voltage) + ", SetPower " + power.SetPower(index, 1));
if (args.Length > 3)
{
	power.SetFilePath(index, args[3]);
	power.SetWaveStoreEnable(index, true);
}
power.StartSampleInTimeForMs(index, windowMs);
double[] window = null;
for (int i = 0; i < 100 && window == null; i++) { Thread.Sleep(50); window = power.GetCurrentInTime(index); }
double[] samples = power.GetCurrent(index);
Console.WriteLine("samples " + samples.Length + ", first " + (samples.Length > 0 ? samples[0] : 0) + " mA, last " + power.GetCurrentLast(index) + " mA");
Console.WriteLine(window == null ? "window not finished" : "window " + windowMs + " ms: average " + window[0] + " mA, max " + window[1] + " mA, min " + window[2] + " mA");
double[] info = power.GetCurrentInfo(index);
Console.WriteLine("info: average " + info[0] + " mA, max " + info[1] + " mA, min " + info[2] + " mA");
power.ClosePort(index);
return 0;
