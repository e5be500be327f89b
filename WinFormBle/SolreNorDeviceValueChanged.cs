using HeartTracker;
using static System.Console;

namespace WinFormBle
{
    public partial class SolreNorDevice
    {
        /// <summary>
        /// Undoes AddValueChangedHandler: the handler is taken off the same characteristic it was
        /// added to, and the flag is cleared so a later subscribe attaches it again.
        /// </summary>
        private void RemoveValueChangedHandler()
        {
            Logger.LogInfo($"SolreNorDevice:Starting RemoveValueChangedHandler...");

            if (SubscribedForNotifications)
            {
                WriteLine($"Removed the handler from RegisteredCharacteristic and cleared SubscribedForNotifications");
                RegisteredCharacteristic.ValueChanged -= Characteristic_ValueChanged;
                RegisteredCharacteristic = null;
                SubscribedForNotifications = false;
            }
        }
    }
}
