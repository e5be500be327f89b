namespace lanvavik
{
    /// <summary>
    /// Sensor types passed to Draws.InitDevice. Form1.OpenConfig passes 11 for the Berry BLE
    /// sensor, so that number must stay.
    /// </summary>
    public enum BEIO_DEVICES
    {
        BERRY_BLE_DEVICE = 11,
    }

    /// <summary>
    /// Difficulty levels 0 to 2, as Score.LevelName names them; GRADUATE is the last one.
    /// </summary>
    public enum TPlyerLevel
    {
        GRADUATE = 2,
    }
}
