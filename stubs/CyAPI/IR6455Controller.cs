// Stand-in for the IR6455 AFM/IR controller board (its USB firmware), the device at the far end of the CyAPI link.
// It takes each command packet "/name arg ...\0" that Ir6455Usb writes and answers with the reply packet that
// Ir6455Usb reads: "PASS <data bytes> <values...>" (or "FAIL 0 <reason>"), followed by the data block when there is
// one. Commands announcing a data block ("name <bytes> ...") take the following OUT transfers as that block; firmware
// images are checked against the CRC-16 sent with them. It does not simulate the microscope: it keeps what was set
// (motor positions, lock-in settings, scanner set-up, channel values...) so that reads return it. A started raster scan
// makes its lines at the scan rate (plain ramps over the line's pixels), frames up and down until stopped, each scan
// channel pulling its own; a started sweep, nanoTA ramp or acquisition makes its points in real time, an acquisition also one per trigger
// from the (virtual) laser's trigger output, where a lock-in amplitude reads the probe's IR response. A hi-res trigger (pulse-rate) sweep
// reads its threshold signal at each point over its duration and tunes to the rate of the highest reading. The cal-board switches and
// the shift register's bits read back as set. The firmware version it reports can be set for a run (IR6455_FIRMWARE_VERSION).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

public class IR6455Controller
{
	public int DeviceId = 0;
	private const string Firmware = "1.0.1";	// the build and FPGA version AnalysisStudio requires (IR6455Info): what an uploaded image runs
	public string FirmwareVersion = Environment.GetEnvironmentVariable("IR6455_FIRMWARE_VERSION") ?? Firmware;
	public string FpgaVersion = "1.1";

	/// <summary>Flips a bit of the next data block received (a corrupted transfer).</summary>
	public bool CorruptNextData;

	/// <summary>Raised after each OUT transfer of a data block, with the bytes received so far.</summary>
	public event Action<int> DataReceived;

	private static readonly Type CommandType = Type.GetType("Lorvovia.Ir6455Usb.IR6455Command, Lorvovia.Ir6455Usb");
	private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	private readonly Queue<byte[]> m_out = new Queue<byte[]>();
	private readonly Dictionary<string, string> m_values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);	// signal names in any case ("VHeat", "vheat")

	private string[] m_pendingCmd;
	private MemoryStream m_pendingData;
	private int m_pendingLength;

	private int m_uploadStatus = 0;
	private int m_scanState = 1;
	private readonly Dictionary<string, int> m_scanPulled = new Dictionary<string, int>();	// lines each scan channel has pulled from the frame
	private readonly System.Diagnostics.Stopwatch m_scanClock = new System.Diagnostics.Stopwatch();
	private int m_taState = 3;	// nanoTA RampState: RUNNING 1, STOPPED 3, COMPLETE 4
	private ushort[] m_taWaveform = new ushort[2];	// the nanoTA heating waveform (0..10 V full scale)
	private readonly System.Diagnostics.Stopwatch m_taClock = new System.Diagnostics.Stopwatch();
	private int m_sweepState = 3, m_sweepIterations = 1;	// SweepState: RUNNING 2, STOPPED 3, COMPLETE 4
	private readonly System.Diagnostics.Stopwatch m_sweepClock = new System.Diagnostics.Stopwatch();
	private int m_nuDMAState = 3, m_nuDMAPreRamps;	// NuDMAState: CONTINUOUS 0, PRERAMP 1, RUNNING 2, STOPPED 3, COMPLETE 4
	private ushort[] m_heating = new ushort[2];	// the nuDMA heating waveform (0..10 V full scale)
	private readonly System.Diagnostics.Stopwatch m_nuDMAClock = new System.Diagnostics.Stopwatch();
	private int m_acqState = 3, m_acqIterations = 1, m_acqTriggers;	// AcqState: RUNNING 2, STOPPED 3, COMPLETE 4
	private readonly System.Diagnostics.Stopwatch m_acqClock = new System.Diagnostics.Stopwatch();
	private float[] m_trigPoints = new float[0];	// the hi-res trigger sweep's readings, m_trigRead of them made
	private int m_trigRead;
	private readonly System.Diagnostics.Stopwatch m_trigClock = new System.Diagnostics.Stopwatch();
	private ulong m_shiftBits;	// the shift register's outputs (the second digital-out block)
	private static readonly System.Reflection.EventInfo LaserTrigger = Type.GetType("Lorvovia.IRLaserCtrl.IRLaserCtrlVirtual, Lorvovia.IRLaserCtrl")?.GetEvent("TriggerOut");
	private const int TracePoints = 100;	// deflection samples of one nuDMA force curve
	private readonly Random m_noise = new Random(1);	// the co-averager's input noise

	//-----------------------------------------------------------------
	internal void BulkOut(byte[] buf, int len)
	{
		lock (m_out)
		{
			if (m_pendingData != null)
			{
				m_pendingData.Write(buf, 0, len);
				DataReceived?.Invoke((int)m_pendingData.Length);
				if (m_pendingData.Length >= m_pendingLength) DataComplete();
				return;
			}

			string text = Encoding.ASCII.GetString(buf, 0, len);
			int end = text.IndexOf('\0');
			if (end >= 0) text = text.Substring(0, end);
			if (!text.StartsWith("/")) { Reply("FAIL 0 command format error"); return; }

			string[] cmd = text.Substring(1).Split(' ');
			int code; // a command may come as its IR6455Command number (Ir6455Usb.UseIntCmdFormat)
			if (Int32.TryParse(cmd[0], out code) && (CommandType != null)) cmd[0] = Enum.GetName(CommandType, code) ?? cmd[0];
			switch (cmd[0])
			{
				case "arraySetPoints":
				case "nanoTASetWaveform":
				case "nuDMASetHeatingWaveform":
				case "uploadFirmware":
				case "uploadFpga":
				case "updateVersion":
					m_pendingCmd = cmd;
					m_pendingLength = Int(cmd, 1);
					m_pendingData = new MemoryStream();
					return;
			}

			byte[] data = null;
			try
			{
				string values = Execute(cmd, ref data);
				Reply(String.Format(Inv, "PASS {0}{1}", (data == null) ? 0 : data.Length, values));
			}
			catch (Exception e) { Reply("FAIL 0 " + e.Message); }
			if (data != null && data.Length > 0) m_out.Enqueue(data);
			Monitor.PulseAll(m_out);
		}
	}

	//-----------------------------------------------------------------
	internal int BulkIn(byte[] buf, int len, int timeoutMs)
	{
		lock (m_out)
		{
			if (m_out.Count == 0 && !Monitor.Wait(m_out, timeoutMs)) return 0;
			if (m_out.Count == 0) return 0;
			byte[] packet = m_out.Peek();
			int n = Math.Min(len, packet.Length);
			Buffer.BlockCopy(packet, 0, buf, 0, n);
			m_out.Dequeue();
			if (n < packet.Length)
			{
				byte[] rest = new byte[packet.Length - n];
				Buffer.BlockCopy(packet, n, rest, 0, rest.Length);
				var others = m_out.ToArray();
				m_out.Clear();
				m_out.Enqueue(rest);
				foreach (var p in others) m_out.Enqueue(p);
			}
			return n;
		}
	}

	//-----------------------------------------------------------------
	private void Reply(string status)
	{
		m_out.Enqueue(Encoding.ASCII.GetBytes(status + '\0'));
		Monitor.PulseAll(m_out);
	}

	//-----------------------------------------------------------------
	private void DataComplete()
	{
		byte[] data = m_pendingData.ToArray();
		string[] cmd = m_pendingCmd;
		m_pendingData = null;
		m_pendingCmd = null;
		if (CorruptNextData && data.Length > 0) { data[0] ^= 0x01; CorruptNextData = false; }

		if (cmd[0] == "uploadFirmware" || cmd[0] == "uploadFpga" || cmd[0] == "updateVersion")
		{
			bool ok = Crc16(data, m_pendingLength) == Int(cmd, 2);
			m_uploadStatus = ok ? 4 : 5; // ProgrammingComplete : ProgrammingFailed
			if (ok && cmd[0] != "uploadFpga") FirmwareVersion = Firmware;
			Reply(ok ? "PASS 0" : "FAIL 0 CRC error");
			return;
		}
		if (cmd[0] == "nanoTASetWaveform") { m_taWaveform = new ushort[Math.Max(1, data.Length / 2)]; Buffer.BlockCopy(data, 0, m_taWaveform, 0, data.Length & ~1); }
		if (cmd[0] == "nuDMASetHeatingWaveform") { m_heating = new ushort[data.Length / 2]; Buffer.BlockCopy(data, 0, m_heating, 0, data.Length & ~1); Set("nudmaSteps", Int(cmd, 2)); }
		Reply("PASS 0");
	}

	//-----------------------------------------------------------------
	// Runs one command, keeps what it sets, and returns the reply values (each preceded by a space).
	private string Execute(string[] c, ref byte[] data)
	{
		switch (c[0])
		{
			case "setDeviceId": DeviceId = Int(c, 1); return "";
			case "getDeviceId": return " " + DeviceId;
			case "getVersion": return " " + FirmwareVersion;
			case "getFPGAVersion": return " " + FpgaVersion;
			case "getUploadStatus": return " " + m_uploadStatus;

			case "motorHome": Set("motor " + c[1], 0); return "";
			case "motorSetPosition":
			case "motorMoveAbsolute": Set("motor " + c[1], Num(c, 2)); return "";
			case "motorMoveRelative": Set("motor " + c[1], Get("motor " + c[1]) + Num(c, 2)); return "";
			case "motorGetPosition": return Hex(Get("motor " + c[1]));
			case "motorSetup": Set("homePolarity " + c[1], Num(c, 4)); return "";
			case "motorIsAtLimit": return " " + ((Limits(c[1]) >> Int(c, 2)) & 1);
			case "motorLimitState": return " " + Limits(c[1]).ToString("X");

			case "lockinConfigure": Set("tc " + c[1], Num(c, 3)); return "";
			case "lockinSetTimeConstant": Set("tc " + c[1], Num(c, 2)); return "";
			case "lockinGetTimeConstant": return Hex(Get("tc " + c[1]));
			case "lockinSetPhaseOffset": Set("phase " + c[1], Num(c, 2)); return "";
			case "lockinGetPhaseOffset": return Hex(Get("phase " + c[1]));

			case "focusSetup": Set("focus", 0); return "";
			case "focusAssignPosition": Set("focus", Num(c, 1)); return "";
			case "focusDeinit": return Hex(Get("focus"));
			case "focusGetPosition": data = BitConverter.GetBytes((float)Get("focus")); return "";

			case "setCalBoardSwitch": Set("calsw " + c[1], Num(c, 2)); return "";
			case "getCalBoardSwitch": data = BitConverter.GetBytes((int)Get("calsw " + c[1])); return "";
			case "readCalBoardSwitches":	// the eight dOut switches, then (from bit 8) the four digital inputs: nothing drives them, they read low
			{
				uint bits = 0;
				for (int i = 0; i < 8; ++i) if (Get("calsw " + i) != 0) bits |= 1u << i;
				data = BitConverter.GetBytes(bits);
				return "";
			}
			case "shiftRegisterSetBits": m_shiftBits = (m_shiftBits & ~Convert.ToUInt64(c[1], 16)) | (Convert.ToUInt64(c[2], 16) & Convert.ToUInt64(c[1], 16)); return "";	// mask, bits (hex)
			case "shiftRegisterGetBits": return " " + m_shiftBits.ToString("X");

			case "nanoTASetChannel": Set("ch " + c[1], Num(c, 2)); return "";
			case "sampleChannel":
			case "nanoTAReadChannel": return Hex(Get("ch " + c[1]));
			case "nanoTASetACQChannel": m_values["acq " + c[1]] = c[2]; return "";
			case "nanoTAReadACQChannel": return Hex(Get("ch " + Str("acq " + c[1])));

			case "scannerSetup": Set("resX", Num(c, 3)); Set("resY", Num(c, 4)); goto case "scannerSetRate";
			case "scannerSetRate": Set("traceHz", Num(c, 1)); Set("retraceHz", Num(c, 2)); return "";
			case "scannerStart": m_scanState = 0; m_scanPulled.Clear(); m_scanClock.Restart(); return "";
			case "scannerStop": m_scanState = 1; m_scanClock.Stop(); return "";
			case "scannerReset": m_scanState = 1; m_scanPulled.Clear(); m_scanClock.Reset(); return "";
			case "scannerMove": Set("scanX", Num(c, 1)); Set("scanY", Num(c, 2)); return "";
			case "scannerFrameUp": case "scannerFrameDown": m_values["frame"] = c[0]; m_scanPulled.Clear(); if (m_scanState == 0) m_scanClock.Restart(); else m_scanClock.Reset(); return ""; // the frame restarts in that direction
			case "setSetpoint": case "setIGain": case "setPGain": Set(c[0], Num(c, 1)); return ""; // the z-feedback loop's values
			case "scannerGetState": return " " + m_scanState.ToString("X");
			case "scannerGetPosition": return Hex(Get("scanX")) + Hex(Get("scanY"));
			case "scannerSetDriftPosition": Set("driftX", Num(c, 1)); Set("driftY", Num(c, 2)); return "";
			case "scannerSetDriftVector": Set("driftVX", Num(c, 1)); Set("driftVY", Num(c, 2)); return "";
			case "scannerGetDriftPosition": return Hex(Get("driftX")) + Hex(Get("driftY"));
			case "scannerGetStatus": return " " + m_scanState.ToString("X") + Hex(Get("scanX")) + Hex(Get("scanY"));
			case "scannerGetLineIndex": return " " + (ScanLines() % ScanPeriod()).ToString("X");
			case "scannerACQSetChannel": m_values["scanch " + c[1]] = c[2]; return "";
			case "scannerACQFifoSize": return " " + (ScanLines() - ScanPulled(c[1])).ToString("X");
			case "scannerACQFifoPull":
			{
				// a line is its trace then its retrace: over the pixels a ramp from the channel's value, rising by (row + 1) / lines
				// (a plane fit leaves it); the trace runs back from the line's end, as the program reads it. Lines are numbered
				// up the frame, then on down it (2 x lines - 2 a round trip)
				int pulled = ScanPulled(c[1]), resX = (int)Get("resX"), resY = (int)Get("resY"), index = pulled % ScanPeriod();
				if (pulled >= ScanLines()) throw new Exception("scan FIFO empty");
				int row = (index < resY) ? index : 2 * resY - 2 - index;
				float[] line = new float[2 * resX];
				for (int i = 0; i < resX; ++i) line[resX - 1 - i] = line[resX + i] = (float)(Get("ch " + Str("scanch " + c[1])) + (row + 1.0) / resY * i / Math.Max(1, resX - 1));
				data = new byte[line.Length * 4];
				Buffer.BlockCopy(line, 0, data, 0, data.Length);
				m_scanPulled[c[1]] = pulled + 1;
				return " " + index + " 0";
			}
			case "hiResTriggerConfigure": Set("pulseHz", Num(c, 3)); Set("pulseNs", Num(c, 4)); return Hex(Get("pulseHz")) + Hex(Get("pulseNs"));
			case "hiResTriggerGetPulse": return Hex(Get("pulseHz")) + Hex(Get("pulseNs"));
			case "analogPulseRateConfigure": Set("pulseRateOn", Num(c, 1)); return "";	// the DAC5 pulse-rate output on (1) or off (0)
			case "analogPulseRateSet": Set("pulseRate", Num(c, 1)); return Hex(Num(c, 1));
			case "getBoardParamF300": return Hex(Get("pulseRate"));
			case "acqClearChannels": for (int ch = 0; ch < 4; ++ch) m_values.Remove("acqch " + ch); return "";
			case "acqSetChannel": m_values["acqch " + c[1]] = c[2]; return "";
			case "acqSetup": for (int i = 1; i < 8; ++i) Set("acq " + i, Num(c, i)); return "";	// points 1, time constant 2, delay 3, trigger 4 (data point 2), subsample 7
			case "acqStart":
				m_acqIterations = Math.Max(1, Int(c, 1)); m_acqTriggers = 0; m_acqState = 2; m_acqClock.Restart();
				if (Get("acq 4") == 2 && LaserTrigger != null) { LaserTrigger.RemoveEventHandler(null, new Action(TriggerIn)); LaserTrigger.AddEventHandler(null, new Action(TriggerIn)); }
				return "";
			case "acqStop": if (m_acqState == 2) m_acqState = 3; m_acqClock.Stop(); LaserTrigger?.RemoveEventHandler(null, new Action(TriggerIn)); return "";
			case "acqGetState": AcqPoints(); return " " + m_acqState;
			case "acqGetCurrentLineNumber": return " " + Math.Min(AcqPoints() / (int)Math.Max(1, Get("acq 1")), m_acqIterations - 1).ToString("X");
			case "acqGetLineInfo":
			{
				int points = (int)Math.Max(1, Get("acq 1")), start = Int(c, 1) * points;
				return " " + start.ToString("X") + " " + Math.Max(0, Math.Min(points, AcqPoints() - start)).ToString("X");
			}
			case "acqGetData":	// each point reads the channel's present value; a lock-in amplitude at a point made by the
			{					// laser's trigger adds the probe's IR response (1 mV +-2 %), none while the laser is not pulsing
				string signal = Str("acqch " + c[1]);
				bool ir = Get("acq 4") == 2 && (signal.StartsWith("amplitude", StringComparison.OrdinalIgnoreCase) || signal.StartsWith("ampinst", StringComparison.OrdinalIgnoreCase));
				float[] values = new float[Int(c, 3)];
				for (int i = 0; i < values.Length; ++i) values[i] = (float)(Get("ch " + signal) + (ir ? 1e-3 * (1 + 0.02 * (2 * m_noise.NextDouble() - 1)) : 0));
				data = new byte[values.Length * 4];
				Buffer.BlockCopy(values, 0, data, 0, data.Length);
				return "";
			}
			case "sweepSetChannel": m_values["sweepch " + c[1]] = c[2]; return "";
			case "sweepSetup": m_values["sweepsig"] = c[1]; for (int i = 2; i < 7; ++i) Set("sweep " + i, Num(c, i)); return "";
			case "sweepStart":	// an iteration of a looped sweep runs there and back (two lines); -1 runs until stopped
				m_sweepIterations = (Int(c, 1) < 0) ? Int32.MaxValue / 2 : Math.Max(1, Int(c, 1)) * ((Get("sweep 6") != 0) ? 2 : 1);
				m_sweepState = 2; m_sweepClock.Restart(); return "";
			case "sweepCancelNextIteration": { int per = (Get("sweep 6") != 0) ? 2 : 1; m_sweepIterations = Math.Min(m_sweepIterations, (SweepLine() / per + 1) * per); return ""; }	// ends with the iteration running
			case "sweepStop": if (m_sweepState == 2) m_sweepState = 3; m_sweepClock.Stop(); return "";
			case "sweepGetState": SweepLine(); return " " + m_sweepState;
			case "sweepGetCurrentLineNumber": return " " + SweepLine().ToString("X");
			case "sweepGetLineInfo":
			{
				int line = Int(c, 1), now = SweepLine(), points = SweepPoints();
				int made = (line < now || m_sweepState != 2) ? points : Math.Min(points, 1 + (int)((m_sweepClock.Elapsed.TotalSeconds - line * Get("sweep 5")) * Get("sweep 2")));
				bool back = Get("sweep 6") != 0 && line % 2 == 1;	// a bidirectional sweep runs back on odd lines
				return " " + (line * points).ToString("X") + " " + made.ToString("X") + Hex(Get(back ? "sweep 4" : "sweep 3")) + Hex(Get(back ? "sweep 3" : "sweep 4"));
			}
			case "sweepGetData":
			{
				// the swept signal reads its ramp; any other channel reads its present value
				int points = SweepPoints(), offset = Int(c, 2);
				string signal = Str("sweepch " + c[1]);
				float[] values = new float[Int(c, 3)];
				for (int i = 0; i < values.Length; ++i)
				{
					int line = (offset + i) / points, index = (offset + i) % points;
					if (Get("sweep 6") != 0 && line % 2 == 1) index = points - 1 - index;
					values[i] = (float)(String.Equals(signal, Str("sweepsig"), StringComparison.OrdinalIgnoreCase) ? Get("sweep 3") + (Get("sweep 4") - Get("sweep 3")) * index / Math.Max(1, points - 1) : Get("ch " + signal));
				}
				data = new byte[values.Length * 4];
				Buffer.BlockCopy(values, 0, data, 0, data.Length);
				return "";
			}
			// nuDMA: after the pre-ramps, one force curve per heating step (the waveform resampled to numSteps + 1), at the cycle rate
			case "nuDMASetupForceCurves": Set("nudmaHz", Num(c, 1)); Set("nudmaHop", Num(c, 2)); return "";
			case "nuDMASetAcqChannel": m_values["nudmach " + c[1]] = c[2]; return "";
			case "nuDMAStartRamp": m_nuDMAPreRamps = Int(c, 1); m_nuDMAState = 1; m_nuDMAClock.Restart(); return "";
			case "nuDMAStartContinuous": m_nuDMAState = 0; m_nuDMAClock.Restart(); return "";
			case "nuDMACancelContinuous":
			case "nuDMAStop": NuDMACurves(); if (m_nuDMAState <= 2) m_nuDMAState = 3; m_nuDMAClock.Stop(); return "";
			case "nuDMAGetState": NuDMACurves(); return " " + m_nuDMAState;
			case "nuDMAGetCurrentTrace": return " " + NuDMACurves();
			case "nuDMAGetTraceInfo": return " " + (Int(c, 1) * TracePoints).ToString("X") + " " + TracePoints.ToString("X") + Hex(0) + Hex(Get("nudmaHop"));
			case "nuDMAGetSweepInfo":	// one sweep: the ramp's steps made so far, from the first heating voltage to the last
				return " 0 " + Math.Max(0, Math.Min(NuDMACurves() - m_nuDMAPreRamps, (int)Get("nudmaSteps") + 1)).ToString("X") + Hex(Heating(0)) + Hex(Heating((int)Get("nudmaSteps")));
			case "nuDMAGetSweepData":
			case "nuDMAGetTraceData":
			{
				// the probe voltage follows the heating waveform step by step; any other channel (the trace's deflection) reads its present value
				string signal = (c[0] == "nuDMAGetSweepData") ? Str("nudmach " + c[1]) : "deflection";
				float[] values = new float[Int(c, 3)];
				for (int i = 0; i < values.Length; ++i) values[i] = (float)((signal.ToLowerInvariant() == "vs") ? Heating(Int(c, 2) + i) : Get("ch " + signal));
				data = new byte[values.Length * 4];
				Buffer.BlockCopy(values, 0, data, 0, data.Length);
				return "";
			}
			case "acqGetHSData": data = new byte[4 * Int(c, 3)]; return "";
			case "timedHeatStatus": return " 3";
			// hi-res trigger sweep: the pulse rate swept over its range, centred on the rate and within the limits, its points spread over its duration
			case "hiResTriggerSetLimits": Set("trigMin", Num(c, 1)); Set("trigMax", Num(c, 2)); return "";
			case "hiResTriggerSweepStart":	// rate 1, range 2, harmonic 3, seconds 4, points 5, threshold 6, threshold signal
				for (int i = 1; i < 7; ++i) Set("trig " + i, Num(c, i));
				m_values["trigsig"] = c[7]; m_trigPoints = new float[Math.Max(1, Int(c, 5))]; m_trigRead = 0; m_trigClock.Restart(); return "";
			case "hiResTriggerSweepCancel": TrigPoints(); m_trigClock.Stop(); return "";
			case "hiResTriggerSweepIsComplete": TrigPoints(); return m_trigClock.IsRunning ? " 0" : " 1";	// 1 before any sweep
			case "hiResTriggerSweepResult":	// the tuned rate, that of the highest reading (a flat response leaves the rate the sweep was centred on), and the points read
			{
				int n = TrigPoints(), top = 0;
				bool flat = true;
				for (int i = 1; i < n; ++i) { if (m_trigPoints[i] > m_trigPoints[top]) top = i; flat &= m_trigPoints[i] == m_trigPoints[0]; }
				Func<double, double> limit = f => Math.Max(Get("trigMin"), Math.Min(Get("trigMax"), f));
				double lo = limit(Get("trig 1") - Get("trig 2") / 2), hi = limit(Get("trig 1") + Get("trig 2") / 2);
				data = new byte[n * 4];
				Buffer.BlockCopy(m_trigPoints, 0, data, 0, data.Length);
				return Hex(flat ? Get("trig 1") : lo + (hi - lo) * top / Math.Max(1, m_trigPoints.Length - 1));
			}
			// nanoTA ramp: the heating waveform played over the ramp time, a point per 1 / resolution s on each acquisition channel
			case "nanoTASetRampTime": Set("taMs", Num(c, 1)); return "";
			case "nanoTASetRampResolution": Set("taHz", Num(c, 1)); return "";
			case "nanoTARampStart": m_taState = 1; m_taClock.Restart(); return "";
			case "nanoTARampStop": TAPoints(); if (m_taState == 1) m_taState = 3; m_taClock.Stop(); return "";
			case "nanoTAGetRampState": TAPoints(); return " " + m_taState;
			case "nanoTAGetChannelDataSize": return " " + TAPoints();
			case "nanoTAGetChannelData":
			{
				// the heating and probe voltages follow the waveform point by point; any other channel reads its present value (-10..10 V full scale)
				string signal = Str("acq " + c[1]);
				ushort[] values = new ushort[Math.Max(0, Math.Min(Int(c, 3), TAPoints() - Int(c, 2)))];
				for (int i = 0; i < values.Length; ++i)
				{
					double v = (signal.Equals("vheat", StringComparison.OrdinalIgnoreCase) || signal.Equals("vs", StringComparison.OrdinalIgnoreCase)) ? TAHeating(Int(c, 2) + i) : Get("ch " + signal);
					values[i] = (ushort)Math.Round((Math.Max(-10, Math.Min(10, v)) + 10) / 20 * 65535);
				}
				data = new byte[values.Length * 2];
				Buffer.BlockCopy(values, 0, data, 0, data.Length);
				return "";
			}
			// Boxcar co-averager: each arm fills one record per channel (the set size configured), a ramp decaying from 0.5 V to 0 V
			// plus the input's noise (+-8 LSB, 0.25 mV), so no two records are the same.
			case "configureHSCapture": Set("hsSetSize", Num(c, 3)); return "";
			case "armCoAvg": for (int ch = 0; ch < 4; ++ch) Set("coavg " + ch, 1); return "";
			case "disarmCoAvg": for (int ch = 0; ch < 4; ++ch) Set("coavg " + ch, 0); return "";
			case "coAvgFIFOSize": return " " + ((int)Get("coavg " + c[1])).ToString("X");
			case "pullCoAvgFIFO":
			{
				int n = (Get("coavg " + c[1]) > 0) ? (int)Get("hsSetSize") : 0;
				Set("coavg " + c[1], 0);
				data = new byte[2 * n];
				for (int i = 0; i < n; ++i)
				{
					int v = ((c[1] == "1") ? 0 : 32767) + 16384 * (n - 1 - i) / Math.Max(1, n - 1) + m_noise.Next(-8, 9); // the FFT channel 1 is unsigned, the others mid-scale at 0 V
					v = Math.Max(0, Math.Min(65535, v));
					data[2 * i] = (byte)v; data[2 * i + 1] = (byte)(v >> 8);
				}
				return "";
			}
			case "readErrors": case "arrayGetCurrentIndex": case "fastEngageStatus":
			case "acqSuspend": case "acqGetHSAcqNumber":
			case "nuDMAGetCurrentSweep": case "motorIsMoving":
				return " 0";
			case "allMotionSendCommand": AllMotion(c); return "";
			case "allMotionSendAndReceive": return AllMotion(c);
			default: return "";
		}
	}

	//-----------------------------------------------------------------
	// The AllMotion stepper boards (EZHR17EN: one axis, EZ4AXIS: four) on the board's AllMotion line: "<board> <oem> <commands>".
	// A board keeps its axes' positions (microsteps), settings and the axis 'aM' selected; "A,100,,R" sets each axis given,
	// a single operand the selected one. A moves absolute, P/D relative, z assigns the position, Z homes to 0; moves end at
	// once. Queries: ?0 the axis' position, ?aA all four, ?aQ their busy flags, ?4 its inputs (home flag OPTO1: on at 0 or
	// below, inverted by 'f1'), ?aat/?aa<n> the EZ4AXIS limit thresholds and inputs, & the firmware. Replies start with the
	// status byte: 0x60 ready, 0x62 bad command.
	private string AllMotion(string[] c)
	{
		string board = "allmotion " + c[1], cmd = String.Join(" ", c, 3, c.Length - 3).Trim();
		int axis = Math.Max(1, (int)Get(board));
		Func<int, bool> home = a => (Get(board + " " + a) <= 0) != (Get(board + " " + a + " f") != 0);
		if (cmd == "?0") return " 96 " + Get(board + " " + axis).ToString(Inv);
		if (cmd == "?aA") return String.Format(Inv, " 96 {0},{1},{2},{3}", Get(board + " 1"), Get(board + " 2"), Get(board + " 3"), Get(board + " 4"));
		if (cmd == "?aQ") return " 96 0,0,0,0";
		if (cmd == "?4") return " 96 " + (home(axis) ? 4 : 0);
		if (cmd == "?aat") return " 96 8184,8184,8184,8184,8184,8184,8184,8184";
		if (cmd.StartsWith("?aa")) return " 96 0," + (home(Int32.Parse(cmd.Substring(3), Inv)) ? 16368 : 0);
		if (cmd == "&") return " 96 EZ4AXIS V7.70";
		if (cmd.StartsWith("?")) return " 98";
		foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(cmd, @"(aM|[A-Za-z])([-\d,]*)"))
		{
			string op = m.Groups[1].Value;
			string[] v = m.Groups[2].Value.Split(',');
			if (op == "aM") { axis = Int32.Parse(v[0], Inv); Set(board, axis); continue; }
			for (int i = 0; i < v.Length; ++i)
			{
				if (v[i].Length == 0) continue;
				string key = board + " " + ((v.Length == 1) ? axis : i + 1);
				double n = Double.Parse(v[i], Inv);
				switch (op)
				{
					case "A": case "z": Set(key, n); break;
					case "P": Set(key, Get(key) + n); break;
					case "D": Set(key, Get(key) - n); break;
					case "Z": Set(key, 0); break;
					default: Set(key + " " + op, n); break; // a setting (V velocity, L acceleration, m/h currents, f home polarity...)
				}
			}
		}
		return " 96";
	}

	//-----------------------------------------------------------------
	// A started sweep runs its lines (sweepSetup: rate 2, start 3, end 4, seconds 5, loop 6) one after another in real time.
	private int SweepPoints() { return 1 + (int)Math.Round(Get("sweep 2") * Get("sweep 5")); }
	private int SweepLine()
	{
		int line = (int)(m_sweepClock.Elapsed.TotalSeconds / Math.Max(1e-3, Get("sweep 5")));
		if (m_sweepState == 2 && line >= m_sweepIterations) { m_sweepState = 4; Set("ch " + Str("sweepsig"), Get("sweep 4")); } // the swept output stays at its end value
		return Math.Min(line, m_sweepIterations - 1);
	}

	//-----------------------------------------------------------------
	// Lines a started scan has made, one per line time (its trace at the trace rate, its retrace at the retrace rate).
	private int ScanLines() { return (int)(m_scanClock.Elapsed.TotalSeconds / (0.5 / Math.Max(1e-3, Get("traceHz")) + 0.5 / Math.Max(1e-3, Get("retraceHz")))); }
	private int ScanPeriod() { return Math.Max(1, 2 * ((int)Get("resY") - 1)); }
	private int ScanPulled(string channel) { int n; return m_scanPulled.TryGetValue(channel, out n) ? n : 0; }

	//-----------------------------------------------------------------
	// Points a started nanoTA ramp has made (ramp time x resolution in all); the state follows them, the heater output (Vheat)
	// follows the waveform and stays at its end value.
	private int TAPoints()
	{
		int total = (int)Math.Round(Get("taMs") / 1000 * Get("taHz")), made = (m_taState == 4) ? total : Math.Min(total, (int)(m_taClock.Elapsed.TotalSeconds * Get("taHz")));
		if (m_taState != 1) return made;
		if (m_taClock.Elapsed.TotalMilliseconds >= Get("taMs")) { m_taState = 4; m_taClock.Stop(); made = total; }
		Set("ch vheat", TAHeating(Math.Max(0, made - 1)));
		return made;
	}
	// The heating voltage at a ramp point.
	private double TAHeating(int point) { return 10.0 * m_taWaveform[Math.Min(m_taWaveform.Length - 1, point * (m_taWaveform.Length - 1) / Math.Max(1, (int)Math.Round(Get("taMs") / 1000 * Get("taHz")) - 1))] / 65535.0; }

	//-----------------------------------------------------------------
	// Points a started acquisition has made: one per time constant (and delay), or with the data-point trigger one per
	// 'subsample' trigger pulses; the state follows them.
	private int AcqPoints()
	{
		int total = (int)Math.Max(1, Get("acq 1")) * m_acqIterations;
		int made = (Get("acq 4") == 2) ? m_acqTriggers / (int)Math.Max(1, Get("acq 7")) : (int)(m_acqClock.Elapsed.TotalSeconds / Math.Max(1e-4, Get("acq 2") + Get("acq 3")));
		if (m_acqState == 2 && made >= total) { m_acqState = 4; m_acqClock.Stop(); LaserTrigger?.RemoveEventHandler(null, new Action(TriggerIn)); }
		return Math.Min(made, total);
	}
	private void TriggerIn() { lock (m_out) { if (m_acqState == 2) ++m_acqTriggers; } }

	//-----------------------------------------------------------------
	// Points a started hi-res trigger sweep has made, first to last over its duration: each reads the threshold signal's present value.
	private int TrigPoints()
	{
		int made = Math.Min(m_trigPoints.Length, 1 + (int)(m_trigClock.Elapsed.TotalSeconds / Math.Max(1e-3, Get("trig 4")) * (m_trigPoints.Length - 1)));
		for (; m_trigRead < made; ++m_trigRead) m_trigPoints[m_trigRead] = (float)Get("ch " + Str("trigsig"));
		if (made == m_trigPoints.Length) m_trigClock.Stop();
		return m_trigRead;
	}

	//-----------------------------------------------------------------
	// Force curves a started nuDMA ramp has made (pre-ramps first, then a step each); the state follows them.
	private int NuDMACurves()
	{
		int made = (int)(m_nuDMAClock.Elapsed.TotalSeconds * Get("nudmaHz")), total = m_nuDMAPreRamps + (int)Get("nudmaSteps") + 1;
		if (m_nuDMAState == 1 || m_nuDMAState == 2) m_nuDMAState = (made >= total) ? 4 : (made < m_nuDMAPreRamps) ? 1 : 2;
		return (m_nuDMAState == 0) ? made : Math.Min(made, total);
	}
	// The heating voltage at a ramp step.
	private double Heating(int step) { return 10.0 * m_heating[Math.Min(m_heating.Length - 1, step * (m_heating.Length - 1) / Math.Max(1, (int)Get("nudmaSteps")))] / 65535.0; }
	// A motor's limit lines (bits: SWITCH1, SWITCH2, OPTO1, OPTO2). Its home flag (OPTO1) covers the home side (position <= 0):
	// the line reads high there, low elsewhere; inverted for a motor set up with home polarity 1.
	private int Limits(string id) { return ((Get("motor " + id) <= 0) != (Get("homePolarity " + id) != 0)) ? 4 : 0; }

	//-----------------------------------------------------------------
	private void Set(string key, double value) { m_values[key] = value.ToString("R", Inv); }
	private double Get(string key) { string v; return m_values.TryGetValue(key, out v) ? Double.Parse(v, Inv) : 0.0; }
	private string Str(string key) { string v; return m_values.TryGetValue(key, out v) ? v : ""; }
	private static double Num(string[] c, int i) { return Double.Parse(c[i], Inv); }
	private static int Int(string[] c, int i) { return Int32.Parse(c[i], Inv); }
	private static string Hex(double v) { return " " + BitConverter.ToUInt32(BitConverter.GetBytes((float)v), 0).ToString("X8"); }

	//-----------------------------------------------------------------
	// CRC-16/CCITT (polynomial 0x1021, initial value 0xFFFF) over the first length bytes.
	private static int Crc16(byte[] data, int length)
	{
		int crc = 0xFFFF;
		for (int i = 0; i < length; ++i)
		{
			crc ^= data[i] << 8;
			for (int b = 0; b < 8; ++b) crc = ((crc & 0x8000) != 0) ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
		}
		return crc;
	}
}
