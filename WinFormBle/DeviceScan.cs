namespace WinFormBle
{
    public partial class DeviceScan
    {
        /// <summary>
        /// Undoes StartBleDeviceWatcher: the handlers are detached before the watcher is stopped,
        /// and the watcher is let go, so the next StartBleDeviceWatcher makes a new one.
        /// </summary>
        public void StopBleDeviceWatcher()
        {
            if (deviceWatcher != null)
            {
                HeartTracker.Logger.LogInfo($"DeviceWatcher:Stopped");

                // Unregister the event handlers.
                deviceWatcher.Added -= DeviceWatcher_Added;
                deviceWatcher.Updated -= DeviceWatcher_Updated;
                deviceWatcher.Removed -= DeviceWatcher_Removed;

                // Stop the watcher.
                deviceWatcher.Stop();
                deviceWatcher = null;
            }
        }
    }
}
