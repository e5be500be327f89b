using System;
using System.Linq;

namespace WinFormBle
{
    public class SensorViewModel
    {

	/// <summary>
	/// The device identifier.
	/// </summary>
	private string _deviceId = "";
	    public string DeviceId
	    {
		    get {
			    return _deviceId;
		    }
		    set {
			    _deviceId = value;
			    // Keeps the last 17 characters as the MAC, or the whole identifier when it is
			    // shorter; assigning null throws here.
			    DeviceMac = _deviceId.Substring (Math.Max (0, _deviceId.Length - 17));
		    }
	    }

	/// <summary>
	/// The name of the device.
	/// </summary>
	private string _deviceName = "";
	    public string DeviceName
	    {
		    get {
			    return _deviceName;
		    }
		    set {
			    _deviceName = value;
		    }
	    }

	/// <summary>
	/// The device mac.
	/// </summary>
	private string _deviceMac = "";
	    public string DeviceMac
	    {
		    get {
			    return _deviceMac;
		    }
		    set {
			    _deviceMac = value;
		    }
	    }
    }

}
