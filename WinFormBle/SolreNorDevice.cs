/*
 * Connects to a Bluetooth LE sensor through the Windows GATT API and turns its notification stream
 * into fixed-size data packets for subscribers. ConnectDevice opens the device by id, finds the
 * service and characteristic by their GUIDs, and subscribes to value changes through the
 * configuration descriptor. Characteristic_ValueChanged then reassembles 18-byte packets that
 * start with a 0x55 0xAA marker, using packetBuf, packetBufPosition and isHooked across
 * notifications. These three are reset only after a successful connect. DisconnectDevice undoes
 * the subscription and releases the service and device. Progress and errors go to Logger, the
 * console and the Notify event, and link changes go to ConnectionStatusChanged.
 */
using HeartTracker;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Enumeration;
using Windows.Foundation;
using Windows.Security.Cryptography;
using Windows.Storage.Streams;
using static System.Console;

namespace WinFormBle
{
    public partial class SolreNorDevice
    {
        /// <summary>
        /// Set by ConnectDeviceAsync or FindAndConnectActiveDevice, and disposed and cleared by
        /// DisconnectDevice.
        /// </summary>
        private BluetoothLEDevice bluetoothLeDevice;
        private GattDeviceService SelectedService { get; set; }
        private GattCharacteristic SelectedCharacteristic { get; set; }
        private GattCharacteristic RegisteredCharacteristic { get; set; }
        private bool SubscribedForNotifications { get; set; }
        public event EventHandler<NotifyEventArgs> Notify;
        /// <summary>
        /// Count of bytes already placed in packetBuf. Between notifications it stays below 18,
        /// because it is reset to 0 each time a packet fills up.
        /// </summary>
        private int packetBufPosition;
        /// <summary>
        /// False until the first sync marker arrives after ConnectDevice; bytes received before
        /// that first marker are thrown away.
        /// </summary>
        private bool isHooked;

        /// <summary>
        /// Reports false when no device object is held, so callers need not check bluetoothLeDevice
        /// for null.
        /// </summary>
        public bool IsConnected
        {

            get
            {
                if (bluetoothLeDevice == null)
                {
                    return false;
                }

                return bluetoothLeDevice.ConnectionStatus == BluetoothConnectionStatus.Connected;
            }
        }

        /// <summary>
        /// Filled by ConnectDeviceAsync and ProcessSelectedService during one connect; both lists
        /// are cleared at the start of each service discovery.
        /// </summary>
        List<GattDeviceService> ServiceCollection = new List<GattDeviceService>();
        List<GattCharacteristic> CharacteristicCollection = new List<GattCharacteristic>();

        private string SelectedBleDeviceId { get; set; } = "";

        /// <summary>
        /// Services and characteristics are matched against these two GUIDs by Uuid equality, and
        /// the first match wins.
        /// </summary>
        private readonly Guid SolreNorDataService = new Guid("49535343-FE7D-4AE5-8FA9-9FAFD205E455");
        private readonly Guid SolreNorDataCharacteristic = new Guid("49535343-1E4D-4BD9-BA61-23C647249616");

        private readonly int E_BLUETOOTH_ATT_WRITE_NOT_PERMITTED = unchecked((int)0x80650003);
        private readonly int E_BLUETOOTH_ATT_INVALID_PDU = unchecked((int)0x80650004);
        private readonly int E_ACCESSDENIED = unchecked((int)0x80070005);
        private readonly int E_DEVICE_NOT_AVAILABLE = unchecked((int)0x800710df); // HRESULT_FROM_WIN32(ERROR_DEVICE_NOT_AVAILABLE)

        /// <summary>
        /// Holds one packet under assembly; its length must equal the 18 used as the completion
        /// threshold in Characteristic_ValueChanged.
        /// </summary>
        private byte[] packetBuf = new byte[18];

        /// <summary>
        /// Routes user-facing status and error text to Notify; with no subscriber the message is
        /// simply dropped.
        /// </summary>
        protected void NotifyUser(string strMessage, NotifyType type)
        {
            Notify?.Invoke(this, new NotifyEventArgs(strMessage, type));
        }

        public event EventHandler<SolreNorDataEventArgs> SolreNorDataChanged;
        protected virtual void OnSolreNorDataChanged(SolreNorDataEventArgs e)
        {
            SolreNorDataChanged?.Invoke(this, e);
        }

        public event EventHandler<ConnectionStatusChangedEventArgs> ConnectionStatusChanged;

        /// <summary>
        /// ConnectDevice and DisconnectDevice call this directly. A null sender, as
        /// DisconnectDevice passes, always produces IsConnected = false.
        /// </summary>
        private void DeviceConnectionStatusChanged(BluetoothLEDevice sender, object args)
        {
            ConnectionStatusChangedEventArgs e = new ConnectionStatusChangedEventArgs
            {
                IsConnected = (sender != null && (sender.ConnectionStatus == BluetoothConnectionStatus.Connected)) // is connected?
            };

            Logger.LogInfo($"SolreNorDevice:Connection status changed {sender?.ConnectionStatus}");

            OnConnectionStatusChanged(e);
        }

        protected virtual void OnConnectionStatusChanged(ConnectionStatusChangedEventArgs e)
        {
            ConnectionStatusChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Reassembles packets from notifications of any length. The first 0x55 0xAA pair marks
        /// where a packet starts, and bytes are copied into packetBuf until 18 have been collected.
        /// </summary>
        private void Characteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            CryptographicBuffer.CopyToByteArray(args.CharacteristicValue, out byte[] data);

            // Only the first marker in a notification is located, so a later marker in the same
            // notification is copied as ordinary data.
            var idx = -1;
            var len = data.Length;

            // Stops at len - 1 so data[i + 1] stays in range. A notification of 0 or 1 bytes never
            // enters the loop and is dropped.
            for (var i = 0; i < len - 1; ++i)
            {
                if (data[i] == 0x55 && data[i + 1] == 0xAA)
                {
                    idx = i;
                    break;
                }
            }

            // A notification without a marker is dropped whole, even while a packet is partly
            // assembled.
            if (idx == -1)
                return;

            // When already synchronised, the bytes before the marker finish the packet begun in
            // earlier notifications. Example: with 16 bytes buffered and the marker at index 2,
            // bytes 0 and 1 fill positions 16 and 17, and a packet is raised.
            if (isHooked)
            {
                for (var i = 0; i < idx; ++i)
                {
                    packetBuf[packetBufPosition++] = data[i];

                    if (packetBufPosition == 18)
                    {
                        var packetReceivedEventArgs = new SolreNorDataEventArgs
                        { Packet = new SolreNorDataPacket(packetBuf) };
                        // The packet is built from packetBuf, and the same array is refilled for
                        // the next packet right after the event returns.
                        OnSolreNorDataChanged(packetReceivedEventArgs);
                        packetBufPosition = 0;
                    }
                }
            }
            else
                isHooked = true;

            // Copies from the marker to the end of the notification. Continuing the example with
            // 20 bytes, indices 2 to 19 are exactly 18 bytes, so a second packet is raised and the
            // position returns to 0.
            for (var i = idx; i < len; ++i)
            {
                packetBuf[packetBufPosition++] = data[i];

                if (packetBufPosition == 18)
                {
                    var packetReceivedEventArgs = new SolreNorDataEventArgs
                    { Packet = new SolreNorDataPacket(packetBuf) };
                    OnSolreNorDataChanged(packetReceivedEventArgs);
                    packetBufPosition = 0;
                }
            }
        }

        // Connect to the selected device, find service and characteristic, hook up valuechanged event.
        public async Task<bool> ConnectDevice(string BleDeviceId)
        {
            // Runs discovery first and subscription second. The subscription step assumes
            // SelectedCharacteristic is set, which holds whenever ConnectDeviceAsync returned
            // true.
            var retval = false;

            Logger.LogInfo($"SolreNorDevice:Starting ConnectDevice...");

            retval = await ConnectDeviceAsync(BleDeviceId);

            if (retval)
            {
                Console.WriteLine("ConnectDeviceAsync returned TRUE.");

                retval = await SubscribeValueChanged();

                if (retval)
                {
                    // Announces the connection with the live device, so subscribers see its actual
                    // status.
                    DeviceConnectionStatusChanged(bluetoothLeDevice, null);
                    // Resets framing so that no leftover bytes from an earlier session join the
                    // first packet.
                    packetBufPosition = 0;
                    isHooked = false;
                }
            }

            Logger.LogInfo($"SolreNorDevice:ConnectDevice response: {retval}");
            return retval;
        }

        public async Task<bool> DisconnectDevice()
        {
            // The result is the unsubscribe outcome. Resources are released and the disconnected
            // event is raised even when unsubscribing fails.
            Logger.LogInfo($"SolreNorDevice:Starting DisconnectDevice...");

            var retval = false;

            if (bluetoothLeDevice != null)
            {
                retval = await UnsubscribeValueChanged();

                // Release service and device.
                SelectedCharacteristic = null;
                if (SelectedService != null)
                {
                    SelectedService.Dispose();
                    SelectedService = null;
                }

                bluetoothLeDevice?.Dispose();
                bluetoothLeDevice = null;
            }

            // Raised unconditionally, even when no device was held, so listeners always end in the
            // disconnected state.
            DeviceConnectionStatusChanged(null, null);  
            SelectedBleDeviceId = "";

            Logger.LogInfo($"SolreNorDevice:DisconnectDevice response: {retval}");
            return retval;
        }

        // FindAndConnectActiveDevice
        public async Task<bool> FindAndConnectActiveDevice()
        {
            // Enumerates Bluetooth LE devices known to the system and keeps the first one that
            // opens and whose name starts with "BC3500". It only sets bluetoothLeDevice; services
            // are not discovered and notifications are not subscribed.
            Logger.LogInfo($"SolreNorDevice:FindAndConnectActiveDevice started");

            var bSuccess = false;
            BluetoothLEDevice bluetoothLeDeviceCandidate = null;

            var allDevices = await DeviceInformation.FindAllAsync(BluetoothLEDevice.GetDeviceSelector());

            foreach (var candidate in allDevices)
            {

                try
                {
                    // A candidate that throws or returns null is logged and skipped, and the
                    // search continues with the next one.
                    bluetoothLeDeviceCandidate = await BluetoothLEDevice.FromIdAsync(candidate.Id);
                }
                catch (Exception e)
                {
                    Logger.LogInfo($"SolreNorDevice:FindAndConnectActiveDevice exception:" + e.Message);
                    bluetoothLeDeviceCandidate = null;
                }

                if (bluetoothLeDeviceCandidate == null)
                {
                    Logger.LogInfo($"SolreNorDevice:Device not found");
                }
                else if (candidate.Name.StartsWith("BC3500"))
                {
                    bluetoothLeDevice = bluetoothLeDeviceCandidate;
                    bSuccess = true;
                    Logger.LogInfo($"SolreNorDevice:BLE device found");
                    break;
                }
                else
                {
                    Logger.LogInfo($"SolreNorDevice:BLE device not found");
                }
            }

            // False when no candidate matched, in which case bluetoothLeDevice is left unchanged.
            return bSuccess;
        }

        // 1. Get services and characteristics
        protected async Task<bool> ConnectDeviceAsync(string BleDeviceId)
        {
            // Opens the device, reads its services uncached, then searches for the service and
            // characteristic. The returned value is the service-search result. The second
            // characteristic search only decides whether the characteristic error message is
            // shown.
            Logger.LogInfo($"SolreNorDevice:Starting ConnectDeviceAsync...");

            var retval = false;
            var bSuccess = false;

            // If FromIdAsync yields null, bSuccess stays false, and the method reports "service
            // not found" and returns false.
            bluetoothLeDevice = await BluetoothLEDevice.FromIdAsync(BleDeviceId);
            if (bluetoothLeDevice != null)
            {
                GattDeviceServicesResult result = await bluetoothLeDevice.GetGattServicesAsync(BluetoothCacheMode.Uncached);

                if (result.Status == GattCommunicationStatus.Success)
                {
                    var SuccessServiceCollection = result.Services;

                    // Both lists are cleared here, because ProcessSelectedService appends
                    // characteristics instead of replacing them.
                    ServiceCollection.Clear();
                    CharacteristicCollection.Clear();

                    foreach (var service in SuccessServiceCollection)
                    {
                        ServiceCollection.Add(service);
                    }
                    bSuccess = true;
                }
                else
                {
                    Logger.LogInfo($"SolreNorDevice:GetGattServicesAsync returned status - Error accessing BLE service collection.");
                    NotifyUser("Error accessing coagulation sensor BLE service collection.", NotifyType.ErrorMessage);
                }
            }

            // FindSolreNorService already runs the characteristic search through
            // ProcessSelectedService, so true here means SelectedService and
            // SelectedCharacteristic are both set.
            if (bSuccess)
                retval = await FindSolreNorService();

            if (retval)
            {
                bSuccess = await FindSolreNorCharacteristics();

                if (!bSuccess)
                {
                    Logger.LogInfo($"SolreNorDevice:No characteristic found");
                    NotifyUser("Sensor characteristic not found.", NotifyType.ErrorMessage);
                }
            }
            else
            {
                Logger.LogInfo($"SolreNorDevice:Target BLE service not found");
                NotifyUser("Sensor service not found.", NotifyType.ErrorMessage);
            }

            Logger.LogInfo($"SolreNorDevice:ConnectDeviceAsync response: {retval}");
            return retval;
        }

        /// <summary>
        /// Takes the first service whose Uuid matches. It stores it as SelectedService only if
        /// reading its characteristics and finding the target characteristic succeeds, and
        /// otherwise returns false without trying later services.
        /// </summary>
        private async Task<bool> FindSolreNorService()
        {
            Logger.LogInfo("SolreNorDevice:Starting FindSolreNorService...");

            bool res = false;

            foreach (GattDeviceService service in ServiceCollection)
            {
                if (service.Uuid == SolreNorDataService)
                {
                     if (!await ProcessSelectedService(service))
                        break;

                    WriteLine($"Stored the selected service.");

                    SelectedService = service;
                    res = true;

                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Requests access to the service and reads its characteristics. Denied access, a failed
        /// status or any exception all become an empty list, so the search that follows returns
        /// false instead of throwing.
        /// </summary>
        private async Task<bool> ProcessSelectedService(GattDeviceService serv)
        {
            Logger.LogInfo($"SolreNorDevice:Starting ProcessSelectedService...");

            IReadOnlyList<GattCharacteristic> characteristicCollection;

            try
            {
                WriteLine("Calling RequestAccessAsync...");

                if (DeviceAccessStatus.Allowed == await serv.RequestAccessAsync())
                {
                    WriteLine("Calling GetCharacteristicsAsync...");

                    var characteristic_result = await serv.GetCharacteristicsAsync();

                    if (characteristic_result.Status == GattCommunicationStatus.Success)
                    {
                        WriteLine("GetCharacteristicsAsync returned a list of characteristics.");
                        characteristicCollection = characteristic_result.Characteristics;
                    }
                    else
                    {
                        Logger.LogInfo($"SolreNorDevice:GetCharacteristicsAsync returned status - Error accessing BLE service.");
                        NotifyUser("Error accessing a required BLE service.", NotifyType.ErrorMessage);
                        characteristicCollection = new List<GattCharacteristic>();
                    }
                }
                else
                {
                    Logger.LogInfo($"SolreNorDevice:GetCharacteristicsAsync returned status - BLE service access not granted.");
                    NotifyUser("BLE service access not granted.", NotifyType.ErrorMessage);
                    characteristicCollection = new List<GattCharacteristic>();
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo($"SolreNorDevice:RequestAccessAsync / GetCharachteristicsAsync threw an exception - Restricted service.");
                NotifyUser("Restricted service. Can't read BLE characteristics: " + ex.Message,
                    NotifyType.ErrorMessage);
                characteristicCollection = new List<GattCharacteristic>();
            }

            // Appends to the shared collection that FindSolreNorCharacteristics scans.
            CharacteristicCollection.AddRange(characteristicCollection);

            return await FindSolreNorCharacteristics();
        }

        /// <summary>
        /// Scans CharacteristicCollection for the first matching Uuid. It stores the match as
        /// SelectedCharacteristic only after its descriptors can be read, and returns false when
        /// there is no match or the read fails.
        /// </summary>
        private async Task<bool> FindSolreNorCharacteristics()
        {
            Logger.LogInfo($"SolreNorDevice:Starting FindSolreNorCharacteristics...");

            bool res = false;

            GattCharacteristic charact = null;
            foreach (GattCharacteristic ch in CharacteristicCollection)
            {
                if (ch.Uuid == SolreNorDataCharacteristic)
                {
                    charact = ch;
                    break;
                }
            }

            if (charact != null)
            {
                if (await ProcessSelectedCharacteristic(charact))
                { 
                    WriteLine($"Stored the selected characteristic.");
                    SelectedCharacteristic = charact;
                    res = true;
                }
            }

            return res;
        }

        // After a charactersitic has been found, this method is called to handle the propeccessing.
        private async Task<bool> ProcessSelectedCharacteristic(GattCharacteristic charact)
        {
            // Treats a successful descriptor read, served from the cache, as the check that the
            // characteristic is usable. The descriptors themselves are not kept.
            Logger.LogInfo($"SolreNorDevice:Starting ProcessSelectedCharacteristic...");

            bool res = false;

            GattDescriptorsResult result_Descr;
            WriteLine("Calling GetDescriptorAsync...");
            result_Descr = await charact.GetDescriptorsAsync(BluetoothCacheMode.Cached);

            if (result_Descr.Status != GattCommunicationStatus.Success)
            {
                Logger.LogInfo($"SolreNorDevice:GetDescriptorAsync returned status - Failure to read charachteristic descriptor.");
                NotifyUser("BLE descriptor read failure: " + result_Descr.Status.ToString(), NotifyType.ErrorMessage);
            }
            else
            {
                WriteLine("GetDescriptorAsync returned a charachteristic descriptor.");
                res = true;
            }

            return res;
        }

        // Subscribe/unsubscribe calls to register a notification handler writes to the device a descriptor with the value 1 or 2, and in response the device sends notify calls.
        private async Task<bool> SubscribeValueChanged()
        {
            // Does nothing and returns false when already subscribed. It prefers Indicate over
            // Notify when both are offered; if neither flag is set, the value written stays None.
            Logger.LogInfo($"SolreNorDevice:Starting SubscribeValueChanged...");

            var retval = false;

            if (SubscribedForNotifications == false)
            {
                var cccdValue = GattClientCharacteristicConfigurationDescriptorValue.None;
                if (SelectedCharacteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Indicate))
                {
                    Logger.LogInfo($"SolreNorDevice:Characteristic has property - INDICATE.");
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Indicate;
                }
                else if (SelectedCharacteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Notify))
                {
                    Logger.LogInfo($"SolreNorDevice:Characteristic has property - NOTIFY.");
                    cccdValue = GattClientCharacteristicConfigurationDescriptorValue.Notify;
                }

                // Only UnauthorizedAccessException is caught here, so other exceptions from the
                // write reach ConnectDevice's caller.
                try
                {
                    Logger.LogInfo($"SolreNorDevice:Calling WriteClientCharacteristicConfigurationDescriptorAsync to subscribe...");
                    var status = await SelectedCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(cccdValue);

                    if (status == GattCommunicationStatus.Success)
                    {
                        Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync returned success.");
                        // The handler is attached only after the device has accepted the
                        // descriptor write, so a failed write leaves SubscribedForNotifications
                        // false.
                        AddValueChangedHandler();
                        retval = true;
                        NotifyUser("Successfully connected to the selected SolreNor sensor.", NotifyType.StatusMessage);
                    }
                    else
                    {
                        Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync returned status - Error registering for value changes.");
                        NotifyUser("Error registering for value changes notifications.", NotifyType.ErrorMessage);
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync threw exception.");
                    NotifyUser(ex.Message, NotifyType.ErrorMessage);
                }
            }

            return retval;
        }

        private async Task<bool> UnsubscribeValueChanged()
        {
            // Returns false without any work when not subscribed. A device that is no longer
            // connected counts as unsubscribed without writing to it.
            Logger.LogInfo($"SolreNorDevice:Starting UnsubscribeValueChanged...");

            var retval = false;

            if (SubscribedForNotifications)
            {
                try
                {
                    if (IsConnected == true)
                    {
                        WriteLine("Calling WriteClientCharacteristicConfigurationDescriptorAsync to unsubscribe...");
                        // Writing None to the configuration descriptor asks the device to stop
                        // sending notifications or indications.
                        var status = await SelectedCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.None);

                        if (status == GattCommunicationStatus.Success)
                        {
                            WriteLine("WriteClientCharacteristicConfigurationDescriptorAsync returned success.");
                            retval = true;
                            NotifyUser("Successfully disconnected from the selected SolreNor sensor.", NotifyType.StatusMessage);
                        }
                        else
                        {
                            Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync returned status - Error unregistering for value changes.");
                            NotifyUser("Error un-registering for value changed notifications.", NotifyType.ErrorMessage);
                        }
                    }
                    else
                    {
                        retval = true;
                    }
                }
                catch (UnauthorizedAccessException e)
                {
                    Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync threw unauthorized access exception.");
                    WriteLine(e.Message);
                }
                catch (ObjectDisposedException e)
                {
                    Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync threw object disposed exception.");
                    WriteLine(e.Message);
                }
                catch (Exception e)
                {
                    Logger.LogInfo($"SolreNorDevice:WriteClientCharacteristicConfigurationDescriptorAsync threw an exception.");
                    WriteLine(e.Message);
                }

                // The local handler is removed whether the write succeeded, failed or threw, so no
                // stale handler is left behind after DisconnectDevice.
                RemoveValueChangedHandler();
            }

            return retval;
        }

        /// <summary>
        /// The SubscribedForNotifications guard keeps the handler from being attached twice.
        /// RegisteredCharacteristic records which characteristic object received the handler.
        /// </summary>
        private void AddValueChangedHandler()
        {
            Logger.LogInfo($"SolreNorDevice:Starting AddValueChangedHandler...");

            if (SubscribedForNotifications == false)
            {
                WriteLine($"Stored RegisteredCharacteristic and set SubscribedForNotifications");
                RegisteredCharacteristic = SelectedCharacteristic;
                RegisteredCharacteristic.ValueChanged += Characteristic_ValueChanged;
                SubscribedForNotifications = true;
            }
        }
    }
}
