using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using BleStandIn;
using lanvavik;
using Windows.Devices.Bluetooth;
using Windows.Devices.Enumeration;
using WinFormBle;
using Xunit;

namespace Tests
{
	// The Berry BLE pulse sensor: config Version bit 0x4000 makes Form1.OpenConfig select it, and
	// Draws drives it through BerryDevice and WinFormBle's SolreNorDriver/SolreNorDevice, here on the
	// WinRT stand-in with its simulated BC3500 sensor.
	public class BleTests : IDisposable
	{
		ConfigDB.stConfig saved;
		bool hadRow;

		public BleTests()
		{
			TestEnv.Init();
			// The config row as Form1.OpenConfig reads it, with the Berry BLE bit set.
			var db = new ConfigDB();
			db.CheckTable();
			var rows = new ArrayList();
			db.GetList(ref rows);
			hadRow = rows.Count > 0;
			var row = hadRow ? (ConfigDB.stConfig)rows[0] : new ConfigDB.stConfig(1);
			saved = row;
			row.SetBerryBLE();
			if (hadRow)
				db.UpdateRecord(ref row);
			else
				db.AddRecord(ref row);
			Form1.OpenConfig();
			SimulatedBC3500.FingerOn = true;
		}

		public void Dispose()
		{
			SimulatedBC3500.FingerOn = true;
			var db = new ConfigDB();
			if (hadRow)
				db.UpdateRecord(ref saved);
			else
				db.DeleteAllRecord();
			Form1.OpenConfig();
		}

		static bool WaitFor(Func<bool> condition, int ms)
		{
			var clock = Stopwatch.StartNew();
			while (!condition()) {
				if (clock.ElapsedMilliseconds > ms)
					return false;
				Thread.Sleep(20);
			}
			return true;
		}

		// The engine stand-in's module licence: only a test's own call opens it.
		[DllImport("htdraws.dll", CallingConvention = CallingConvention.Cdecl)]
		static extern void OpenModuleForTest(int open);

		// As Training.OpenHardware opens the sensor, and CloseHardware closes it; the disconnect
		// runs on after Close, so it is waited for.
		static int Open()
		{
			OpenModuleForTest(1);
			int code = 0, retPar = 0;
			int ret = Draws.Open(ref code, ref retPar);
			if (ret > 0 && Draws.ResumeDriver())
				Draws.StartPreview();
			return ret;
		}

		static void Close()
		{
			Draws.Close();
			Assert.True(WaitFor(Draws.IsDisconnected, 3000));
		}

		[Fact]
		public void OpeningTheBerryDeviceGivesBeatsComputedFromTheSensorPackets()
		{
			Assert.True(Draws.IsBerryBLEDevice());
			Assert.True(Open() > 0);
			try {
				float hr = 0, time = 0, score = 0;
				Assert.True(WaitFor(() => Draws.GetRRData(2, ref hr, ref time, ref score) > 0, 8000));
				for (int i = 0; i <= 2; i++) {
					Assert.True(Draws.GetRRData(i, ref hr, ref time, ref score) > 0);
					Assert.InRange(hr, 50f, 95f);
				}
			} finally {
				Close();
			}
		}

		[Fact]
		public void FingerOffFollowsTheFingerOffBitsOfThePackets()
		{
			Open();
			try {
				Assert.False(Draws.IsFingerOff());
				SimulatedBC3500.FingerOn = false;
				Assert.True(WaitFor(Draws.IsFingerOff, 1000));
				SimulatedBC3500.FingerOn = true;
				Assert.True(WaitFor(() => !Draws.IsFingerOff(), 1000));
			} finally {
				Close();
			}
		}

		// The sensor's readings are 18 bytes and its notifications 20, so nearly every reading
		// comes in two parts; each must come out whole (marker, device number, values in range).
		[Fact]
		public async Task ReadingsSplitAcrossNotificationsAreJoined()
		{
			var found = await DeviceInformation.FindAllAsync(BluetoothLEDevice.GetDeviceSelector());
			string id = found.First(d => d.Name.StartsWith("BC3500")).Id;
			var device = new SolreNorDevice();
			var readings = new List<int[]>();
			device.SolreNorDataChanged += (s, e) => {
				var p = e.Packet;
				lock (readings)
					readings.Add(new[] { p.GetDeviceID(), p.GetSpO2(), p.GetBatteryLevel(), p.GetPulseSamples().Item1, p.IsFingerOff() });
			};
			Assert.True(await device.ConnectDevice(id));
			try {
				Assert.True(WaitFor(() => { lock (readings) return readings.Count >= 100; }, 3000));
			} finally {
				await device.DisconnectDevice();
			}
			lock (readings) {
				foreach (var r in readings) {
					Assert.Equal(1, r[0]);
					Assert.InRange(r[1], 90, 100);
					Assert.InRange(r[2], 3000, 4300);
					Assert.InRange(r[3], 100000, 140000);
					Assert.Equal(0, r[4]);
				}
			}
		}
	}
}
