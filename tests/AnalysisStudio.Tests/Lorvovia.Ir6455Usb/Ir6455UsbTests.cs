/*
 * Tests the Ir6455Usb driver against controller objects registered on CyUSBBus.Devices. It covers
 * connecting by device id and reading versions, motor moves, and a scan that feeds lines into an
 * acquisition FIFO at the scan rate. It also covers lock-in settings, calibration board switches,
 * a masked shift register, firmware upload progress, and how controller failures are raised.
 * Connect rebuilds the device list each time, so every test starts from the same two devices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvovia.Ir6455Usb;
using Xunit;

namespace AnalysisStudio.Tests.Ir6455
{
	// Ir6455Usb against the IR6455 controller stand-in on the CyAPI stand-in's bus.
	public class Ir6455UsbTests
	{
		/// <summary>
		/// This is the controller the tests connect to, id 2; its version strings are what
		/// getVersion and getFpgaVersion must parse.
		/// </summary>
		private readonly IR6455Controller m_device = new IR6455Controller { DeviceId = 2, FirmwareVersion = "2.5.17", FpgaVersion = "3.4" };

		private Ir6455Usb Connect()
		{
			// Clearing first keeps devices left by other tests off the shared bus, and an id-1
			// device is added so that Connect(2) has to choose between two.
			CyUSBBus.Devices.Clear();
			CyUSBBus.Devices.Add(new IR6455Controller { DeviceId = 1 });
			CyUSBBus.Devices.Add(m_device);
			var usb = new Ir6455Usb();
			usb.Connect(2);
			Assert.True(usb.IsConnected());
			return usb;
		}

		[Fact]
		public void Connect_PicksTheDeviceIdAndReadsVersions()
		{
			var usb = Connect();
			int major, minor, build;
			usb.getVersion(out major, out minor, out build);
			Assert.Equal(new[] { 2, 5, 17 }, new[] { major, minor, build });
			usb.getFpgaVersion(out major, out minor);
			Assert.Equal(new[] { 3, 4 }, new[] { major, minor });
			Assert.True(usb.TestConnection());

			// Connecting to an id that is not on the bus leaves the driver disconnected.
			usb.Connect(7);
			Assert.False(usb.IsConnected());
			Assert.False(usb.TestConnection());
		}

		[Fact]
		public void MotorMoves_PositionReadsBack()
		{
			var usb = Connect();
			usb.motorSetup("1", "EZHR17EN", 0, 1, 256, 0.5, "");
			usb.motorSetVelocity("1", 2000);
			usb.motorMoveAbsolute("1", 1500);
			usb.motorMoveRelative("1", -250.5);
			// A move to 1500 absolute, then -250.5 relative, ends at 1249.5.
			Assert.Equal(1249.5, usb.motorGetPosition("1"), 3);
			Assert.False(usb.motorIsMoving("1"));
		}

		[Fact]
		public void ScanSetup_LinesAreMadeAtTheScanRate_StopStops()
		{
			var usb = Connect();
			usb.nanoTASetChannel("height", 0.25f);
			usb.ScanSetAcqChannel(0, "height");
			usb.ScanUpdate(4.0f, 4.0f, 3, 2, -10f, 10f, -10f, 10f, 0f);
			usb.ScanStart();
			Assert.Equal(ScannerState.SCANNER_RUNNING, usb.ScanGetState());
			Assert.Equal(0, usb.ScanACQFifoSize(0)); // a line at 4 Hz takes 0.25 s
			// 600 ms covers two lines at 0.25 s each, which matches the two pulls below.
			System.Threading.Thread.Sleep(600);
			usb.ScanStop();
			Assert.Equal(ScannerState.SCANNER_STOPPED, usb.ScanGetState());

			ScanLine line = usb.ScanACQFifoPull(0);
			Assert.Equal(0, line.index);
			Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 0.25f, 0.5f, 0.75f }, line.data); // trace and retrace, a ramp from the value set
			Assert.Equal(1, usb.ScanACQFifoPull(0).index);
			Assert.Equal(0, usb.ScanACQFifoSize(0));
		}

		[Fact]
		public void LockinConfiguration_ReadsBack()
		{
			var usb = Connect();
			usb.lockinConfigure(LOCKIN.Lockin2, true, 0.002, LockinRefSource.Trig2, 3);
			usb.lockinSetPhaseOffset(LOCKIN.Lockin2, 45.5);
			Assert.Equal(0.002, usb.lockinGetTimeConstant(LOCKIN.Lockin2), 6);
			Assert.Equal(45.5, usb.lockinGetPhaseOffset(LOCKIN.Lockin2), 4);
			Assert.Equal(0.0, usb.lockinGetTimeConstant(LOCKIN.Lockin1));
		}

		[Fact]
		public void CalBoardSwitchesAndShiftRegister_ReadBackAsSet()
		{
			var usb = Connect();
			usb.SetCalBoardSwitch(CalBoardSwitch.dOut1, true);
			usb.SetCalBoardSwitch(CalBoardSwitch.GAINB, true);
			usb.SetCalBoardSwitch(CalBoardSwitch.dOut1, false);
			Assert.Equal(0x10u, usb.ReadCalBoardSwitches()); // dOut5 alone; the digital inputs (from bit 8) read low
			usb.shiftRegisterSetBits(0xFF, 0x81);
			usb.shiftRegisterSetBits(0x3, 0x2); // the bits under the mask only
			Assert.Equal(0x82ul, usb.shiftRegisterGetBits());
		}

		[Fact]
		public void FirmwareUpload_ReportsProgressPerBlock()
		{
			var usb = Connect();
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, new byte[2000]);
			var progress = new List<double>();
			// Each data block the controller receives records the percentage reported at that
			// moment. The 2000 bytes give four readings in steps of 25.6, that is 512 of 2000
			// bytes per block.
			m_device.DataReceived += n => progress.Add(usb.GetFirmwareUpdatePercentComplete());
			try
			{
				usb.uploadFirmware(path);
			}
			finally { File.Delete(path); }

			Assert.Equal(new[] { 0.0, 25.6, 51.2, 76.8 }, progress.ConvertAll(p => Math.Round(p, 1)));
			Assert.Equal(0.0, usb.GetFirmwareUpdatePercentComplete());
			Assert.Equal(UploadStatus.ProgrammingComplete, usb.getUploadStatus());
		}

		[Fact]
		public void ControllerErrors_AreRaised()
		{
			var usb = Connect();
			string path = Path.GetTempFileName();
			File.WriteAllBytes(path, new byte[700]);
			// With CorruptNextData set, the upload ends in the controller's CRC failure reply.
			m_device.CorruptNextData = true;
			try
			{
				var e = Assert.Throws<Exception>(() => usb.uploadFirmware(path));
				Assert.Contains("Upload failed: 'FAIL 0 CRC error'", e.Message);
			}
			finally { File.Delete(path); }
			Assert.Equal(UploadStatus.ProgrammingFailed, usb.getUploadStatus());

			// The failure is wrapped, and the controller's FAIL reply shows in the inner
			// exception.
			var pull = Assert.Throws<Exception>(() => usb.ScanACQFifoPull(0));
			Assert.Contains("FAIL", pull.InnerException.Message);
		}
	}
}
