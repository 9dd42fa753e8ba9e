/*
 * Holds the device's state as raw byte tables indexed by sensor slot, with 64 slots. Each slot
 * keeps an 8-byte ROM code and two-byte values for readings, corrections, resolution and relay on
 * and off thresholds. Saved sensors and searched sensors have separate tables.
 */
namespace DalleVia.Model
{
    public class ParameterModel
    {
        public string PortName { get; set; } = "";

        public double FirmwareVersion = 0;

        /// <summary>
        /// The first index is the slot and the second is the byte, so row n is slot n's whole
        /// 8-byte ROM code.
        /// </summary>
        public byte[,] ROMkodyZapisane = new byte[64, 8];
        public byte[,] ROMkodyWyszukane = new byte[64, 8];

        public byte[,] TempRozdzielczosc = new byte[64, 2];

        public byte[,] TempOnRelay = new byte[64, 2];
        public byte[,] TempOffRelay = new byte[64, 2];
        public byte[,] RelayExceedStatus = new byte[4, 2];

        public byte[,] TempKorekta = new byte[64, 2];
        public byte[,] WilgocKorekta = new byte[64, 2];
        public byte[,] CisnienieKorekta = new byte[64, 2];

        public byte[,] Sensors_with_relay = new byte[3, 2];//3 bo 40 czujników to 2.5 Uint


        /// <summary>
        /// Readings are kept as two raw bytes per slot, not as parsed numbers.
        /// </summary>
        public byte[,] SavedSensors_TempValue = new byte[64, 2];
        public byte[,] SearchedSensors_TempValue = new byte[64, 2];

        public byte[,] SavedSensors_HumiValue = new byte[64, 2];
        public byte[,] SearchedSensors_HumiValue = new byte[64, 2];

        public byte[,] SavedSensors_PresValue = new byte[64, 2];
        public byte[,] SearchedSensors_PresValue = new byte[64, 2];

        public byte[] Descriptions = new byte[1024];

        public bool SensorsSavedMonitAllowed = false;
        public bool SensorsSearchedMonitAllowed = false;

        public int SearchedSelectedSensor = 0, SavedSelectedSensor = 0;

        /// <summary>
        /// These negative values are reading codes, and their names match the message constants of
        /// the same names in Strings.
        /// </summary>
        public short ERROR_CRC_ERROR_VALUE = -30001;
        public short ERROR_DEVICE_UNRECOGNISED = -30002;
        public short ERROR_READ_DATA_ERROR = -30003;
        public short ERROR_ADC_TIMEOUT_VALUE = -30004;
        public short ERROR_OW_GND_ERROR = -30005;
        public short ERROR_OW_DEVICE_PRESENT_ERROR = -30006;
    }
}
