/*
 * Builds Modbus RTU request frames for a device at the fixed address 135 and checks the CRC of
 * received frames. The read, write and settings builders each fill a caller-supplied buffer in
 * place. Each one writes the address, function code and big-endian start address and register
 * count through Header, then appends a CRC through AddCRC. The caller must size the buffer: 8
 * bytes for a read and 9 + 2 × count bytes for a write. Only FrameSettingsSave checks the length
 * before writing.
 */
namespace DalleVia.Helpers
{
    /// <summary>
    /// Ramki Modbus RTU wysyłane do urządzenia (funkcje 03, 04 i 16) i sprawdzanie ich CRC
    /// </summary>
    public static class Frame
    {
        const byte DEVICE_ID = 135; //domyślny adres Modbus urządzenia

        const byte FUNCTION_HOLDING_READ = 0x03;
        const byte FUNCTION_INPUT_READ = 0x04;
        const byte FUNCTION_HOLDING_SAVE = 0x10;
        /// <summary>
        /// The settings block is registers 0–14, so FrameSettingsSave sends 30 data bytes in a
        /// 39-byte frame.
        /// </summary>
        const int SETTINGS_REGISTERS = 15;

        public static void FrameHoldingRead(ref byte[] frame, int addr, int count)
        {
            FrameRead(frame, FUNCTION_HOLDING_READ, addr, count);
        }

        public static void FrameInputRead(ref byte[] frame, int addr, int count)
        {
            FrameRead(frame, FUNCTION_INPUT_READ, addr, count);
        }

        /// <summary>
        /// Zapis count rejestrów od addr (funkcja 16), dane w data: starszy bajt rejestru pierwszy
        /// </summary>
        public static void FrameHoldingSave(ref byte[] frame, int addr, int count, ref byte[] data)
        {
            Header(frame, FUNCTION_HOLDING_SAVE, addr, count);
            // Byte 6 holds the byte count, for example 30 for 15 registers. The data follow from
            // byte 7, and the CRC lands at 7 + 2 × count.
            frame[6] = (byte)(count * 2);
            System.Buffer.BlockCopy(data, 0, frame, 7, count * 2);
            AddCRC(frame, 7 + count * 2);
        }

        /// <summary>
        /// Zapis ustawień komunikacji: 15 rejestrów od adresu 0
        /// </summary>
        public static bool FrameSettingsSave(ref byte[] frame, byte id, byte speed, byte parity, byte stopBits, byte readMethod, byte conversion,
            byte autoReplace, byte relayMethod, float relayOn, float relayOff, decimal relaySensor)
        {
            // Only this builder checks the buffer size, and on false it leaves the frame
            // untouched.
            if (frame.Length < 9 + SETTINGS_REGISTERS * 2)
                return false;

            // Each value goes into the low (odd) byte of its register. The high bytes and
            // registers 0, 2, 4, 6 and 9 stay zero.
            byte[] data = new byte[SETTINGS_REGISTERS * 2];
            data[3] = id;
            data[7] = speed;
            data[11] = parity;
            data[15] = stopBits;
            // Register 8 packs two flags: bit 0 is autoReplace and bit 1 is relayMethod. For
            // example, 1 and 1 give 0x03.
            data[17] = (byte)((autoReplace & 0x01) | (relayMethod & 0x01) << 1);
            data[21] = readMethod;
            data[23] = conversion;
            // The thresholds are sent as hundredths, truncated toward zero, so 21.5 becomes 2150,
            // written as 0x08 0x66.
            SetRegister(data, 12, (short)(relayOn * 100));
            SetRegister(data, 13, (short)(relayOff * 100));
            SetRegister(data, 14, (short)relaySensor);
            FrameHoldingSave(ref frame, 0, SETTINGS_REGISTERS, ref data);
            return true;
        }

        /// <summary>
        /// Sprawdza CRC-16/MODBUS zapisane w dwóch ostatnich bajtach (młodszy pierwszy)
        /// </summary>
        public static bool CheckCRC(ref byte[] buffer, int length)
        {
            if (length < 3)
                return false;
            // The CRC covers everything except its own two trailing bytes. A frame shorter than 3
            // bytes cannot hold any data plus a CRC, so it is rejected.
            ushort crc = CRC(buffer, length - 2);
            return buffer[length - 2] == (byte)crc && buffer[length - 1] == (byte)(crc >> 8);
        }

        static void FrameRead(byte[] frame, byte function, int addr, int count)
        {
            Header(frame, function, addr, count);
            AddCRC(frame, 6);
        }

        static void Header(byte[] frame, byte function, int addr, int count)
        {
            frame[0] = DEVICE_ID;
            frame[1] = function;
            // Only the low 16 bits of addr and count are sent, high byte first.
            frame[2] = (byte)(addr >> 8);
            frame[3] = (byte)addr;
            frame[4] = (byte)(count >> 8);
            frame[5] = (byte)count;
        }

        static void SetRegister(byte[] data, int register, short value)
        {
            // Register n occupies bytes 2n and 2n+1, big-endian, as Modbus expects.
            data[register * 2] = (byte)(value >> 8);
            data[register * 2 + 1] = (byte)value;
        }

        static void AddCRC(byte[] frame, int length)
        {
            ushort crc = CRC(frame, length);
            // The CRC is appended low byte first, unlike register values, so the frame grows by 2
            // bytes beyond length.
            frame[length] = (byte)crc;
            frame[length + 1] = (byte)(crc >> 8);
        }

        static ushort CRC(byte[] data, int length)
        {
            // This is CRC-16/MODBUS: start value 0xFFFF and the reflected polynomial 0xA001,
            // processed bit by bit, least significant bit first.
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
