// STAND-IN, not the Windows Runtime. Managed replacement of the Windows.Devices.Enumeration members
// that WinFormBle calls. The only device in range is the simulated BC3500 pulse sensor
// (SimulatedBC3500.cs); a watcher finds it after one advertising interval.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using BleStandIn;

namespace Windows.Devices.Enumeration
{
    public enum DeviceInformationKind
    {
        Unknown = 0,
        DeviceInterface = 1,
        DeviceContainer = 2,
        Device = 3,
        DeviceInterfaceClass = 4,
        AssociationEndpoint = 5,
        AssociationEndpointContainer = 6,
        AssociationEndpointService = 7
    }

    public enum DeviceAccessStatus
    {
        Unspecified = 0,
        Allowed = 1,
        DeniedByUser = 2,
        DeniedBySystem = 3
    }

    internal enum DeviceWatcherStatus
    {
        Created = 0,
        Started = 1,
        EnumerationCompleted = 2,
        Stopping = 3,
        Stopped = 4,
        Aborted = 5
    }

    public class DeviceInformationUpdate
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        private DeviceInformationUpdate()
        {
        }

        public string Id { get; private set; }

        public IReadOnlyDictionary<string, object> Properties { get { return properties; } }
    }

    public class DeviceInformation
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal DeviceInformation(string id, string name, IEnumerable<string> requestedProperties)
        {
            Id = id;
            Name = name;
            if (requestedProperties != null)
            {
                foreach (var key in requestedProperties)
                {
                    properties[key] = SimulatedBC3500.GetProperty(key);
                }
            }
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public IReadOnlyDictionary<string, object> Properties { get { return properties; } }

        public void Update(DeviceInformationUpdate updateInfo)
        {
            foreach (var p in updateInfo.Properties)
            {
                properties[p.Key] = p.Value;
            }
        }

        /// <summary>
        /// Every device the query can reach: here only the simulated sensor.
        /// </summary>
        public static Task<IReadOnlyList<DeviceInformation>> FindAllAsync(string aqsFilter)
        {
            // The filter is ignored and the simulated sensor is always listed, unlike Windows,
            // which lists only the devices that match the AQS query.
            IReadOnlyList<DeviceInformation> list = new List<DeviceInformation>
            {
                new DeviceInformation(SimulatedBC3500.Id, SimulatedBC3500.Name, null)
            };
            return Task.FromResult(list);
        }

        /// <summary>
        /// The filter and the kind are ignored here as well.
        /// </summary>
        public static DeviceWatcher CreateWatcher(string aqsFilter, IEnumerable<string> additionalProperties, DeviceInformationKind kind)
        {
            return new DeviceWatcher(additionalProperties);
        }
    }

    /// <summary>
    /// Raises Added on a worker thread for each device heard advertising after Start, until Stop.
    /// </summary>
    public class DeviceWatcher
    {
        private readonly IEnumerable<string> requestedProperties;
        private readonly object sync = new object();

        internal DeviceWatcher(IEnumerable<string> requestedProperties)
        {
            this.requestedProperties = requestedProperties;
            Status = DeviceWatcherStatus.Created;
        }

        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;
        /// <summary>
        /// This stub never raises Updated or Removed.
        /// </summary>
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Updated;
        public event TypedEventHandler<DeviceWatcher, DeviceInformationUpdate> Removed;

        private DeviceWatcherStatus Status { get; set; }

        public void Start()
        {
            lock (sync)
            {
                if (Status == DeviceWatcherStatus.Started)
                {
                    throw new InvalidOperationException("The watcher is already started.");
                }
                Status = DeviceWatcherStatus.Started;
            }

            Task.Run(async () =>
            {
                // The sensor is heard at its next advertisement.
                await Task.Delay(SimulatedBC3500.AdvertisingIntervalMs);
                lock (sync)
                {
                    if (Status != DeviceWatcherStatus.Started)
                    {
                        return;
                    }
                }
                Added?.Invoke(this, new DeviceInformation(SimulatedBC3500.Id, SimulatedBC3500.Name, requestedProperties));
            });
        }

        public void Stop()
        {
            lock (sync)
            {
                if (Status != DeviceWatcherStatus.Started)
                {
                    throw new InvalidOperationException("The watcher is not started.");
                }
                // Goes straight to Stopped, unlike Windows, which passes through Stopping first.
                Status = DeviceWatcherStatus.Stopped;
            }
        }
    }
}
