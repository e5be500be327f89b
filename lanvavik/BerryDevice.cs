/*
 * Wraps one shared SolreNorDriver instance behind static calls. Open runs Init, which hooks the
 * driver's event once, and then opens the device. StartPreview sets a reference time. Each later
 * driver event sends the current interval and the milliseconds since that time to
 * Draws.SendOnlineRRTime. The other methods pass through to the driver for PPG values, finger and
 * connection state, and stopping.
 */
using System;
using static WinFormBle.SolreNorDriver;

namespace lanvavik

{
    public class BerryDevice
    {
        static public void Init(int period)
        {
            // The flag makes repeated Init calls, such as one from every Open, attach Driver_Event
            // only once, so each event is forwarded once.
            if(needToInit)
            {
                needToInit = false;
                driver.Event += Driver_Event;
            }
         
        }

        private static void Driver_Event()
        {
            // Interval time is reported relative to the last StartPreview call; before any call,
            // startTime is the default DateTime and no interval is sent.
            if (startTime == default(DateTime))
                return;
            // For example, an event stamped 10:00:01.250 after StartPreview at 10:00:00.000 gives
            // a delta of 1250 ms.
            TimeSpan ts = driver.CurrentIntervalAndTime.Item2 - startTime;
            var delta = (int) ts.TotalMilliseconds;
            Draws.SendOnlineRRTime(driver.CurrentIntervalAndTime.Item1, delta);
            
        }

        static WinFormBle.SolreNorDriver driver = new WinFormBle.SolreNorDriver();

        static bool needToInit = true;

        static public int Open(ref int Code, ref int ErrorCode)
        {
            Init(1000);
            if (driver.OpenDevice())
            {
                return 1;
            }

            return 0;
        }

        static public bool ResumeDriver() => true;

   

        static DateTime startTime = new DateTime();
        static public void StartPreview()
        {
           startTime = DateTime.Now;
        }

        static public bool Close()
        {
            driver.StopDevice();
            return true;
        }

        public static void GetPPG(System.Collections.Generic.List<float> data)
        {
            driver.GetPPGValues(data, 1000);
        }
        public static bool IsFingerOff()
        {
            // Any positive FingerOnOff value is reported as finger off.
            return driver.FingerOnOff > 0;
        }

        public static bool IsDisconnected()
        {
            return driver.IsDisconnected;
        }
    }
}
