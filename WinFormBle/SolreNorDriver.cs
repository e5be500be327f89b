/*
 * Scans for nearby devices through a DeviceScan watcher, keeps those whose name starts with
 * "BC3500", connects to the first one through SolreNorDevice, and turns each incoming packet into
 * current readings plus a filtered, thinned waveform buffer. DeviceScan raises DeviceListChanged
 * with a fresh copy of its named-device list, and the driver rebuilds KnownSensors from it under
 * lock(this). FindAndConnectSensor polls that list until a sensor appears or the one-shot
 * five-second timer clears IsLookingForSensor. Packet data arrives on the device callback thread,
 * writes PPGValues under lockObject, and GetPPGValues drains it. SensorStop and the connection
 * callback share IsManuallyDisconnected to decide whether a dropped link is reported as a lost
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Windows.Devices.Bluetooth;
using System.Windows.Forms;

namespace WinFormBle
{
    /// <summary>
    /// PPGValues and KnownSensors are guarded by locks; the other readings are plain fields written
    /// from device and timer callback threads and read by polling the properties.
    /// </summary>
    public class SolreNorDriver
    {
        private DeviceScan _deviceScan;
        private int _CurrentHR;
        private int _CurrentSpO2;
        private int _CurrentBattery;
        private int _CurrentSample;
        private int _sampleCount;
        /// <summary>
        /// Milliseconds between the two most recent packets whose third pulse sample was positive.
        /// </summary>
        private int _currentInterval;
        private Tuple<int, DateTime> _currentIntervalAndTime;
        private NotifyType _DeviceNotifyType;
        private bool _isManuallyDisconnected;
        private bool _isLookingForSensor;
        private SensorViewModel _selectedSensor;
        private SolreNorDevice solreNorDevice;
        private PulseSignalFilters FLT;
        public System.Timers.Timer scanTimer;
        /// <summary>
        /// With dec = 2, decIncr must reach 3 before a value is appended, so one filtered sample in
        /// every three reaches PPGValues.
        /// </summary>
        private const int dec = 2;
        /// <summary>
        /// Kept across packets and changed only inside lockObject, so the one-in-three thinning
        /// carries over from one packet to the next.
        /// </summary>
        private int decIncr;

        /// <summary>
        /// Filtered waveform values, scaled down by 1000; each packet's trim keeps the list at no
        /// more than 500 entries once the lock is released.
        /// </summary>
        public List<float> PPGValues = new List<float>();
        private object lockObject = new object();


        /// <summary>
        /// Moves every buffered value into dest, appending after whatever dest already holds, then
        /// empties the buffer so each value is handed out once.
        /// </summary>
        public void GetPPGValues(List<float> dest, int count)
        {
            // The same lock guards the filter-and-append path in OnSolreNorDeviceDataChanged,
            // which runs on the device callback thread.
            lock (lockObject)
            {
                foreach (float f in PPGValues)
                {
                    dest.Add(f);
                }
                PPGValues.Clear();
            }
        }
        /// <summary>
        /// The squared value is only shown in the dialog; afterwards value is overwritten with 1
        /// when the user presses OK and 2 otherwise, so for an input of 3 the box shows 9 and the
        /// caller gets back 1 or 2.
        /// </summary>
        public static void CalcValue(ref int value)
        {
            value = value * value;
            string message = $"{value}";
            if (MessageBox.Show("Calc Message Box ===> " + message, "Calc Message Box ", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                value = 1;
            }
            else
            {
                value = 2;
            }
        }

        public DeviceScan DeviceScan { get { return _deviceScan; } }

        public int CurrentHR { get { return _CurrentHR; } set { if (_CurrentHR != value) { _CurrentHR = value; } } }
        public int CurrentSpO2 { get { return _CurrentSpO2; } set { if (_CurrentSpO2 != value) { _CurrentSpO2 = value; } } }
        public int CurrentBattery { get { return _CurrentBattery; } set { if (_CurrentBattery != value) { _CurrentBattery = value; } } }
        public int CurrentSample { get { return _CurrentSample; } set { if (_CurrentSample != value) { _CurrentSample = value; } } }
        private int _FingerOnOff = -1;
        public int FingerOnOff { get { return _FingerOnOff; } set { if (_FingerOnOff != value) { _FingerOnOff = value; } } }
        public int SampleCount { get { return _sampleCount; } set { if (_sampleCount != value) { _sampleCount = value; } } }
        public int CurrentInterval { get { return _currentInterval; } set { _currentInterval = value; } }
        public Tuple<int, DateTime> CurrentIntervalAndTime { get { return _currentIntervalAndTime; } set { _currentIntervalAndTime = value; } }
        private string _DeviceNotifyMessage = "";
        public string DeviceNotifyMessage { get { return _DeviceNotifyMessage; } set { _DeviceNotifyMessage = value; } }
        public NotifyType DeviceNotifyType { get { return _DeviceNotifyType; } set { _DeviceNotifyType = value; } }
        public bool IsManuallyDisconnected { get { return _isManuallyDisconnected; } set { _isManuallyDisconnected = value; } }
        private bool isDisconnected = true;
        public bool IsDisconnected { get { return isDisconnected; } set { isDisconnected = value; } }
        public bool IsLookingForSensor { get { return _isLookingForSensor; } set { if (_isLookingForSensor != value) { _isLookingForSensor = value; } } }

        public List<SensorViewModel> KnownSensors = new List<SensorViewModel>();
        public SensorViewModel SelectedSensor { get { return _selectedSensor; } set { if (_selectedSensor != value) { _selectedSensor = value; } } }
        /// <summary>
        /// DateTime.MinValue means no packet with a positive third sample has been seen yet;
        /// SensorStart resets it so an interval never spans two sessions.
        /// </summary>
        private DateTime timeLast = DateTime.MinValue;

        /// <summary>
        /// Wires the scan and device events and configures the scan timer, but starts neither;
        /// scanning begins only in FindAndConnectSensor.
        /// </summary>
        public SolreNorDriver()
        {
            PPGValues.Capacity = 1500;
            _deviceScan = new DeviceScan();
            if (_deviceScan != null)
            {
                _deviceScan.DeviceListChanged += DeviceListChanged;
            }
            FLT = new PulseSignalFilters();

            solreNorDevice = new SolreNorDevice();
            if (solreNorDevice != null)
            {
                // Removing each handler before adding it guarantees a single subscription, so a
                // packet is never processed twice.
                solreNorDevice.SolreNorDataChanged -= OnSolreNorDeviceDataChanged;
                solreNorDevice.SolreNorDataChanged += OnSolreNorDeviceDataChanged;
                solreNorDevice.Notify -= OnSolreNorDeviceNotify;
                solreNorDevice.Notify += OnSolreNorDeviceNotify;
                solreNorDevice.ConnectionStatusChanged -= OnSolreNorDeviceConnectionChanged;
                solreNorDevice.ConnectionStatusChanged += OnSolreNorDeviceConnectionChanged;
            }

            scanTimer = new System.Timers.Timer();
            if (scanTimer != null)
            {
                scanTimer.Interval = 5.0 * 1000.0; // 5 seconds
                scanTimer.Elapsed += OnScanTimerTick;
                // With AutoReset off, the timer fires once per Start, giving each search a single
                // five-second window.
                scanTimer.AutoReset = false;
            }
        }
        public delegate void SolreNorDelegate();
        public event SolreNorDelegate Event;

        /// <summary>
        /// Runs on a thread-pool thread; it stops the watcher and ends the search regardless of
        /// whether a sensor was found.
        /// </summary>
        private void OnScanTimerTick(object sender, object e)
        {
            if (scanTimer != null) { scanTimer.Stop(); }

            if (this.DeviceScan != null && this.DeviceScan.deviceWatcher != null)
            {
                this.DeviceScan.StopBleDeviceWatcher();
            }

            // Clearing this flag is what ends the polling loop in FindAndConnectSensor.
            IsLookingForSensor = false;
        }

         private void DeviceListChanged(object sender, DeviceListChangedEventArgs e)
        {
            UpdateDeviceList(e);
        }

        /// <summary>
        /// Called while DeviceScan holds its own lock; this method then takes the driver lock,
        /// which FindAndConnectSensor also takes when it reads the first sensor.
        /// </summary>
        private void UpdateDeviceList(DeviceListChangedEventArgs e)
        {
            lock (this)
            {
                try
                {
                    // The list is rebuilt from the full snapshot each time, so devices that the
                    // watcher removed drop out too; an exception leaves whatever was added before
                    // it.
                    KnownSensors.Clear();
                    foreach (var device in e.KnownDevices)
                    {
                        HeartTracker.Logger.LogInfo("SolreNorDriver:UpdateDeviceList: Device detected: " + device.Name);
                        // StartsWith here is case-sensitive, so only names beginning with exactly
                        // "BC3500" become sensors.
                        if (device.Name.StartsWith("BC3500"))
                        {
                            HeartTracker.Logger.LogInfo("SolreNorDriver:UpdateDeviceList: Pulse oximeter device detected");
                            KnownSensors.Add(new SensorViewModel()
                            {
                                DeviceId = device.Id,
                                DeviceName = device.Name
                            });
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        private void OnSolreNorDeviceNotify(object sender, NotifyEventArgs e)
        {
            // Overwritten on every notification, so callers polling these properties see only the
            // latest one.
            DeviceNotifyType = (NotifyType)e.Type;
            DeviceNotifyMessage = e.Message;
        }

        /// <summary>
        /// Runs for each packet received from the device: it stores the readings, feeds the first
        /// pulse sample through the band-pass filter into the thinned buffer, and times packets
        /// whose third sample is positive.
        /// </summary>
        private void OnSolreNorDeviceDataChanged(object sender, SolreNorDataEventArgs e)
        {
            DateTime timenow = DateTime.MinValue;
            TimeSpan ts = TimeSpan.MinValue;
            CurrentHR = e.Packet.GetPulseRate();
            CurrentSpO2 = e.Packet.GetSpO2();
            CurrentBattery = e.Packet.GetBatteryLevel();
            Tuple<int, int, int, int, int> samples = e.Packet.GetPulseSamples();
            lock (lockObject)
            {
                // PPGValues add a value at the fixed dt
                float BPBuffer = (float)(FLT.FilterBP(samples.Item1) / 1000.0);
                // Example: starting at decIncr = 0, packets one and two raise it to 1 and 2
                // without storing, and packet three raises it to 3, stores its value and resets it
                // to 0.
                decIncr += 1;
                if (decIncr > dec)
                {
                    PPGValues.Add(BPBuffer);
                    decIncr = 0;
                }

                // When an append brings the count to 501, the oldest 100 values are dropped,
                // leaving 401.
                if (PPGValues.Count > 500) PPGValues.RemoveRange(0, 100);
            }
            // Timing uses the local clock at arrival, not a device timestamp, so the interval
            // includes any delivery delay.
            if (samples.Item3 > 0)
            {
                timenow = DateTime.Now;
                // The first marker after SensorStart only records its time; from the second on,
                // for example 812 ms later, CurrentInterval becomes 812 and Event is raised.
                if (timeLast > DateTime.MinValue)
                {
                    ts = timenow - timeLast;
                    CurrentInterval = (int)ts.TotalMilliseconds;
                    CurrentIntervalAndTime = new Tuple<int, DateTime>(CurrentInterval, timenow);
                    Event?.Invoke();
                }
                timeLast = timenow;
            }

            FingerOnOff = e.Packet.IsFingerOff();
            // Advances by two for every packet, whatever its contents; SensorStart resets it to
            // zero.
            SampleCount += 2;
        }

        private void OnSolreNorDeviceConnectionChanged(object sender, ConnectionStatusChangedEventArgs args)
        {
            System.Console.WriteLine("CONNECTION STATUS HAS CHANGED.");
            if (!args.IsConnected)
            {
                // The lost-connection message is set once per session, because
                // IsManuallyDisconnected stays true until the next SensorStart clears it.
                if (!IsManuallyDisconnected)
                {
                    IsManuallyDisconnected = true;
                    DeviceNotifyMessage = "LOST_CONNECTION";
                }
                IsDisconnected = true;
            }

        }
        /// <summary>
        /// Resets the per-session counters and timing before connecting; an empty id returns false
        /// without trying, and a null id throws when its Length is read.
        /// </summary>
        public async Task<bool> SensorStart(string deviceId, string deviceName)
        {
            IsManuallyDisconnected = false;
            SampleCount = 0;
            FingerOnOff = -1;
            timeLast = DateTime.MinValue;

            // Check that the device id is valid
            bool DeviceStart = false;
            if (deviceId.Length > 0)
            {
                DeviceStart = await solreNorDevice.ConnectDevice(deviceId);
                System.Console.WriteLine($"ConnectDevice: {deviceId} {DeviceStart}");

            }
            return DeviceStart;
        }

        /// <summary>
        /// Setting the flag before disconnecting keeps the resulting ConnectionStatusChanged event
        /// from being reported as a lost connection.
        /// </summary>
        public async Task<bool> SensorStop()
        {
            IsManuallyDisconnected = true;
            return await solreNorDevice.DisconnectDevice();
        }

        /// <summary>
        /// Starts a fresh watcher and the five-second timer, then checks KnownSensors every 250 ms
        /// until one appears or the timer ends the search. The first sensor in the list is
        /// connected; the watcher keeps running until the timer fires.
        /// </summary>
        public async Task<bool> FindAndConnectSensor()
        {
            bool result = false;

            this.DeviceScan.StartBleDeviceWatcher();


            // The timer is not stopped on success, so it still fires later and stops the watcher.
            scanTimer.Start();
            IsLookingForSensor = true;
            IsDisconnected = false;


            while (IsLookingForSensor)
            {
                HeartTracker.Logger.LogInfo($"SolreNorDriver:FindAndConnectSensor: Total devices found: {KnownSensors.Count()}");

                SensorViewModel firstSensor = null;
                lock (this)
                {
                    // Only the first entry is read under the lock, so a rebuild running at the
                    // same moment cannot hand back a half-filled list.
                    if (KnownSensors.Count() > 0) firstSensor = KnownSensors.ElementAt(0);
                }
                if (firstSensor != null)
                {
                    System.Console.WriteLine($"COUNT: {KnownSensors.Count()} ???");
                    SelectedSensor = firstSensor;

                    // If the connection fails, the search still ends and false is returned rather
                    // than trying the next sensor.
                    result = await SensorStart(SelectedSensor.DeviceId, SelectedSensor.DeviceName);
                    IsLookingForSensor = false;
                }
                else
                {
                    await Task.Delay(250);
                }
            }
            return result;
        }

        /// <summary>
        /// Blocks the caller until the search and connection finish, which can take about five
        /// seconds when nothing is found. Running the search on the thread pool lets its awaits
        /// resume there instead of on the blocked caller's context.
        /// </summary>
        public bool OpenDevice()
        {
            bool result = false;
            IsDisconnected = false;
            Task.Run(async () =>
            {
                result = await FindAndConnectSensor();
            }).GetAwaiter().GetResult();
            return result;
        }

        /// <summary>
        /// Returns without waiting: the disconnect runs in the background and its result is
        /// discarded.
        /// </summary>
        public void StopDevice()
        {
            Task.Run(async () =>
            {
                await SensorStop();
            });
        }
    }

    /// <summary>
    /// Each instance carries its own list, so handlers get a copy of DeviceScan's list, though the
    /// DeviceInformation objects inside are shared.
    /// </summary>
    public class DeviceListChangedEventArgs : EventArgs
    {
        public List<Windows.Devices.Enumeration.DeviceInformation> KnownDevices = new List<Windows.Devices.Enumeration.DeviceInformation>();
    }

    public partial class DeviceScan
    {
        /// <summary>
        /// Devices with a non-empty name, which are the only ones reported to listeners.
        /// </summary>
        private List<Windows.Devices.Enumeration.DeviceInformation> KnownDevices = new List<Windows.Devices.Enumeration.DeviceInformation>();
        /// <summary>
        /// Devices first seen with an empty name; they are held here until an update gives them a
        /// name.
        /// </summary>
        private List<Windows.Devices.Enumeration.DeviceInformation> UnknownDevices = new List<Windows.Devices.Enumeration.DeviceInformation>();
        /// <summary>
        /// Replaced on every StartBleDeviceWatcher call; the handlers compare their sender with it
        /// so events from an earlier watcher are ignored.
        /// </summary>
        public Windows.Devices.Enumeration.DeviceWatcher deviceWatcher = null;
        protected virtual void OnDeviceListChanged(DeviceListChangedEventArgs e)
        {
            DeviceListChanged?.Invoke(this, e);
        }
        public event EventHandler<DeviceListChangedEventArgs> DeviceListChanged;

        /// <summary>
        /// Each call creates a new watcher and clears both lists, so a new search starts from
        /// nothing.
        /// </summary>
        public void StartBleDeviceWatcher()
        {
            HeartTracker.Logger.LogInfo($"DeviceWatcher:Started");
            string[] requestedProperties = {
                "System.Devices.Aep.DeviceAddress",
                "System.Devices.Aep.IsConnected",
                "System.Devices.Aep.Bluetooth.Le.IsConnectable" };

            string aqsAllBluetoothLEDevices = "(System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\")";

            // The query string and property names are passed through unchanged; association
            // endpoints are the kind of result being enumerated.
            deviceWatcher = Windows.Devices.Enumeration.DeviceInformation.CreateWatcher(aqsAllBluetoothLEDevices, requestedProperties, Windows.Devices.Enumeration.DeviceInformationKind.AssociationEndpoint);

            // Register event handlers before starting the watcher.
            deviceWatcher.Added += DeviceWatcher_Added;
            deviceWatcher.Updated += DeviceWatcher_Updated;
            deviceWatcher.Removed += DeviceWatcher_Removed;

            // Start with an empty collection
            KnownDevices.Clear();
            UnknownDevices.Clear();

            deviceWatcher.Start();
        }

        /// <summary>
        /// Linear search of the named list by Id, returning null when absent; every caller holds
        /// the DeviceScan lock.
        /// </summary>
        Windows.Devices.Enumeration.DeviceInformation FindBluetoothLEDeviceDisplay(string id)
        {
            foreach (Windows.Devices.Enumeration.DeviceInformation bleDeviceDisplay in KnownDevices)
            {
                if (bleDeviceDisplay.Id == id)
                {
                    return bleDeviceDisplay;
                }
            }
            return null;
        }

        /// <summary>
        /// A named device not yet known goes to KnownDevices, a blank-named one goes to
        /// UnknownDevices once, and a known device is left as it is.
        /// </summary>
        void DeviceWatcher_Added(Windows.Devices.Enumeration.DeviceWatcher sender, Windows.Devices.Enumeration.DeviceInformation deviceInfo)
        {
            lock (this)
            {
                HeartTracker.Logger.LogInfo($"DeviceWatcher:Added {deviceInfo.Id}{""} device");
                if (sender == deviceWatcher)
                {
                    // Make sure device name isn't blank
                    if (FindBluetoothLEDeviceDisplay(deviceInfo.Id) == null && deviceInfo.Name != string.Empty)
                    {
                        KnownDevices.Add(deviceInfo);
                    }
                    else if (deviceInfo.Name == string.Empty && !UnknownDevices.Any(d => d.Id == deviceInfo.Id))
                    {
                        UnknownDevices.Add(deviceInfo);
                    }

                    // The copy is sent after every Added event from the current watcher, even when
                    // neither list changed.
                    var e = new DeviceListChangedEventArgs();
                    foreach (var device in KnownDevices)
                    {
                        e.KnownDevices.Add(device);
                    }
                    OnDeviceListChanged(e);
                }

            }
        }

        /// <summary>
        /// Applies the update to a known device; for a device that was held back unnamed, an update
        /// that gives it a name promotes it to KnownDevices.
        /// </summary>
        void DeviceWatcher_Updated(Windows.Devices.Enumeration.DeviceWatcher sender, Windows.Devices.Enumeration.DeviceInformationUpdate deviceInfoUpdate)
        {
            lock (this)
            {
                HeartTracker.Logger.LogInfo($"DeviceWatcher:Updated {deviceInfoUpdate.Id}{""} device");
                if (sender == deviceWatcher)
                {
                    Windows.Devices.Enumeration.DeviceInformation bleDeviceDisplay = FindBluetoothLEDeviceDisplay(deviceInfoUpdate.Id);
                    if (bleDeviceDisplay != null)
                    {
                        // Device is already known - update it.
                        bleDeviceDisplay.Update(deviceInfoUpdate);
                    }
                    else
                    {
                        var unknownDevice = UnknownDevices.FirstOrDefault(d => d.Id == deviceInfoUpdate.Id);
                        if (unknownDevice != null)
                        {
                            unknownDevice.Update(deviceInfoUpdate);
                            if (unknownDevice.Name != string.Empty)
                            {
                                UnknownDevices.Remove(unknownDevice);
                                KnownDevices.Add(unknownDevice);
                            }
                        }

                        // Listeners are told only in this branch, so updates to devices that were
                        // already known raise no event.
                        var e = new DeviceListChangedEventArgs();
                        foreach (var device in KnownDevices)
                        {
                            e.KnownDevices.Add(device);
                        }
                        OnDeviceListChanged(e);

                    }

                }

            }
        }

        /// <summary>
        /// Drops the device from KnownDevices and reports the remaining list; an entry in
        /// UnknownDevices with that Id stays there.
        /// </summary>
        void DeviceWatcher_Removed(Windows.Devices.Enumeration.DeviceWatcher sender, Windows.Devices.Enumeration.DeviceInformationUpdate deviceInfoUpdate)
        {

            lock (this)
            {
                HeartTracker.Logger.LogInfo($"DeviceWatcher:Removed {deviceInfoUpdate.Id}{""} device");
                if (sender == deviceWatcher)
                {
                    // Find the corresponding device in our collection and remove it
                    Windows.Devices.Enumeration.DeviceInformation bleDeviceDisplay = FindBluetoothLEDeviceDisplay(deviceInfoUpdate.Id);
                    if (bleDeviceDisplay != null)
                    {
                        KnownDevices.Remove(bleDeviceDisplay);
                    }

                    // Raised even when the Id was not found, so listeners always get the current
                    // named list after a removal.
                    var e = new DeviceListChangedEventArgs();
                    foreach (var device in KnownDevices)
                    {
                        e.KnownDevices.Add(device);
                    }
                    OnDeviceListChanged(e);

                }

            }
        }
    }

}
