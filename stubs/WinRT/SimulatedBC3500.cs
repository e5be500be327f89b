// STAND-IN for the BC3500 Bluetooth LE pulse oximeter that WinFormBle drives through the WinRT
// stand-in (Bluetooth.cs, Enumeration.cs). It is the only device in range. Once a client writes
// Notify to its data characteristic it sends 300 readings a second in real time as a continuous
// byte stream cut into 20-byte notifications (the payload of the default ATT MTU), so readings are
// split across notifications. Each 18-byte reading: 0x55 0xAA, pulse rate, SpO2, two raw PPG
// samples (little-endian, 325000 minus the pulse wave; red and infrared), two bar values, status
// (bits 0-2 finger off, bit 3 set in the one reading where a beat starts), battery (12 bits of
// 6600 mV) and device number. The heart rate varies beat by beat (breathing at 6 a minute, a slow
// drift, a little noise). FingerOn says whether a finger is in the sensor.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace BleStandIn
{
    public static class SimulatedBC3500
    {
        public const string Name = "BC3500-1F0A";
        public const string Address = "02:00:00:bc:35:00";
        public const string Id = "BluetoothLE#BluetoothLE00:1a:7d:da:71:13-" + Address;
        public const int PacketsPerSecond = 300;
        public const int PacketLength = 18;
        public const int NotificationLength = 20;
        internal const int AdvertisingIntervalMs = 200;
        internal const int ConnectDelayMs = 50;
        internal const int WriteDelayMs = 10;

        private static readonly Guid DataServiceUuid = new Guid("49535343-FE7D-4AE5-8FA9-9FAFD205E455");
        private static readonly Guid DataCharacteristicUuid = new Guid("49535343-1E4D-4BD9-BA61-23C647249616");
        private static readonly Guid GenericAccessUuid = new Guid("00001800-0000-1000-8000-00805F9B34FB");
        private static readonly Guid DeviceNameUuid = new Guid("00002A00-0000-1000-8000-00805F9B34FB");

        private static readonly object sync = new object();
        private static readonly GattCharacteristic dataCharacteristic;
        private static int links;
        private static int streamGeneration;
        private static bool streaming;
        private static double batteryMv = 4050;
        private static volatile bool fingerOn = true;

        static SimulatedBC3500()
        {
            var access = new GattDeviceService(GenericAccessUuid);
            access.Add(new GattCharacteristic(DeviceNameUuid, GattCharacteristicProperties.Read));
            var data = new GattDeviceService(DataServiceUuid);
            dataCharacteristic = new GattCharacteristic(DataCharacteristicUuid,
                GattCharacteristicProperties.Notify | GattCharacteristicProperties.Write | GattCharacteristicProperties.WriteWithoutResponse);
            data.Add(dataCharacteristic);
            Services = new List<GattDeviceService> { access, data }.AsReadOnly();
        }

        /// <summary>
        /// Whether a finger is in the sensor; without one the readings carry the finger-off bits,
        /// no pulse and no beats.
        /// </summary>
        public static bool FingerOn { get { return fingerOn; } set { fingerOn = value; } }

        internal static IReadOnlyList<GattDeviceService> Services { get; private set; }

        internal static bool IsLinked { get { lock (sync) { return links > 0; } } }

        internal static object GetProperty(string key)
        {
            switch (key)
            {
                case "System.Devices.Aep.DeviceAddress": return Address;
                case "System.Devices.Aep.IsConnected": return IsLinked;
                case "System.Devices.Aep.Bluetooth.Le.IsConnectable": return true;
                default: return null;
            }
        }

        internal static void Link()
        {
            lock (sync)
            {
                links++;
            }
        }

        /// <summary>
        /// When the last hold on the link goes, the link drops and with it the subscription.
        /// </summary>
        internal static void Unlink()
        {
            lock (sync)
            {
                if (links > 0 && --links == 0)
                {
                    StopStream();
                }
            }
        }

        internal static void Configure(GattCharacteristic characteristic, GattClientCharacteristicConfigurationDescriptorValue value)
        {
            if (characteristic != dataCharacteristic)
            {
                return;
            }
            lock (sync)
            {
                if (value == GattClientCharacteristicConfigurationDescriptorValue.None)
                {
                    StopStream();
                }
                else if (!streaming)
                {
                    streaming = true;
                    int generation = ++streamGeneration;
                    new Thread(() => Stream(generation)) { IsBackground = true, Name = "BC3500" }.Start();
                }
            }
        }

        private static void StopStream()
        {
            streaming = false;
            ++streamGeneration;
        }

        /// <summary>
        /// Sends every reading when its time has come, as whole notifications of the byte stream.
        /// </summary>
        private static void Stream(int generation)
        {
            var sensor = new Reading();
            var clock = Stopwatch.StartNew();
            var pending = new List<byte>();
            long sent = 0;

            while (generation == Volatile.Read(ref streamGeneration))
            {
                long due = clock.ElapsedTicks * PacketsPerSecond / Stopwatch.Frequency;
                while (sent < due)
                {
                    pending.AddRange(sensor.Next((double)sent / PacketsPerSecond));
                    sent++;
                }
                while (pending.Count >= NotificationLength && generation == Volatile.Read(ref streamGeneration))
                {
                    byte[] value = pending.GetRange(0, NotificationLength).ToArray();
                    pending.RemoveRange(0, NotificationLength);
                    try
                    {
                        dataCharacteristic.RaiseValueChanged(value);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("BC3500 stand-in: notification handler threw " + e);
                    }
                }
                Thread.Sleep(2);
            }
        }

        /// <summary>
        /// The sensor's signal: a beat schedule and the pulse wave and readings that follow it.
        /// </summary>
        private class Reading
        {
            private readonly Random random = new Random();
            private readonly Queue<double> recentRR = new Queue<double>();
            private double lastBeat;
            private double rr;
            private double nextBeat = 0.25;

            public Reading()
            {
                rr = 60.0 / 68.0;
                lastBeat = nextBeat - rr;
            }

            private double HeartRate(double t)
            {
                return 68.0 + 7.0 * Math.Sin(2 * Math.PI * t / 10.0) + 3.0 * Math.Sin(2 * Math.PI * t / 83.0 + 1.0)
                    + (random.NextDouble() - 0.5) * 2.0;
            }

            public byte[] Next(double t)
            {
                bool on = fingerOn;
                bool beat = false;
                if (t >= nextBeat)
                {
                    lastBeat = nextBeat;
                    rr = 60.0 / HeartRate(lastBeat);
                    nextBeat = lastBeat + rr;
                    beat = on;
                    recentRR.Enqueue(rr);
                    if (recentRR.Count > 4)
                    {
                        recentRR.Dequeue();
                    }
                }

                double phase = (t - lastBeat) / rr;
                double wave = Math.Exp(-Math.Pow((phase - 0.18) / 0.08, 2)) + 0.45 * Math.Exp(-Math.Pow((phase - 0.45) / 0.12, 2));
                double breath = Math.Sin(2 * Math.PI * t / 10.0);
                batteryMv -= 1.0 / (60.0 * PacketsPerSecond);

                int red, infrared, pulseRate, spO2, bar, strength, status;
                if (on)
                {
                    double mean = 0;
                    foreach (double r in recentRR)
                    {
                        mean += r;
                    }
                    mean /= recentRR.Count == 0 ? 1 : recentRR.Count;
                    red = (int)(120000 + 4000 * wave + 1500 * breath + random.Next(-60, 61));
                    infrared = (int)(150000 + 5200 * wave + 1800 * breath + random.Next(-60, 61));
                    pulseRate = recentRR.Count == 0 ? 0 : (int)Math.Round(60.0 / mean);
                    spO2 = 97 + (int)Math.Round(Math.Sin(2 * Math.PI * t / 47.0));
                    bar = Math.Min(100, (int)(wave * 100));
                    strength = 60;
                    status = beat ? 0x08 : 0;
                }
                else
                {
                    red = 2000 + random.Next(-30, 31);
                    infrared = 2500 + random.Next(-30, 31);
                    pulseRate = 0;
                    spO2 = 0;
                    bar = 0;
                    strength = 0;
                    status = 0x01;
                }

                int battery = Math.Min(4095, (int)(batteryMv * 4096 / 6600));
                int rawRed = 325000 - red;
                int rawInfrared = 325000 - infrared;
                return new byte[PacketLength]
                {
                    0x55, 0xAA,
                    (byte)pulseRate, (byte)spO2,
                    (byte)rawRed, (byte)(rawRed >> 8), (byte)(rawRed >> 16), (byte)(rawRed >> 24),
                    (byte)bar,
                    (byte)rawInfrared, (byte)(rawInfrared >> 8), (byte)(rawInfrared >> 16), (byte)(rawInfrared >> 24),
                    (byte)strength,
                    (byte)status,
                    (byte)battery, (byte)(battery >> 8),
                    0x01
                };
            }
        }
    }
}
