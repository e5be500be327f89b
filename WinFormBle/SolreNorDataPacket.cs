/*
 * Wraps a raw byte array and decodes fixed byte offsets each time an accessor is called, with
 * nothing parsed or cached up front; reading indices up to 17 needs at least 18 bytes.
 */
using System;

namespace WinFormBle
{
    public class SolreNorDataPacket
    {
        private const int MAX_SAMPLE_VALUE = 325000;
        protected readonly byte[] _data;

        private SolreNorDataPacket()
        {
        }

        public SolreNorDataPacket(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            _data = data;
        }
        
        public int GetBatteryLevel()
        {
            // Little-endian 16-bit value from bytes 15 (low) and 16 (high), multiplied before
            // dividing to keep integer precision; a raw 2048 gives 3300.
            return (_data[16] << 8 | _data[15]) * 6600 / 4096;
        }

        public int GetPulseRate()
        {
            return _data[2];
        }

        public int GetSpO2()
        {
            return _data[3];
        }

        public Byte GetStatusInfo()
        {
            return _data[14];
        }

        public int GetDeviceID()
        {
            return _data[17];
        }

        public Tuple<int, int, int, int, int> GetPulseSamples()
        {
            // Little-endian 32-bit values, subtracted from MAX_SAMPLE_VALUE; a raw 300000 yields
            // 25000.
            int ds = (MAX_SAMPLE_VALUE - (_data[4] | _data[5] << 8 | _data[6] << 16 | _data[7] << 24));
            int e = (MAX_SAMPLE_VALUE - (_data[9] | _data[10] << 8 | _data[11] << 16 | _data[12] << 24));

            // Bit 3 of the status byte, shifted down to 0 or 1.
            int Beep = ((_data[14] & 8)>>3);
            int Percent = _data[8];
            int DisplayPercent = _data[13];
            return new Tuple<int, int,int, int, int>(ds, e, Beep, Percent, DisplayPercent);
        }

        public int IsFingerOff()
        {
            // Low three bits of the status byte, giving 0 to 7.
            return _data[14] & 7;
        }
    }
}
