/*
 * Register addresses and codes for talking to the device, split into input registers that are read
 * and holding registers that are written. Each sensor quantity has its own address block.
 */
namespace DalleVia.Helpers
{
    public static class Constants
    {
        /// <summary>
        /// The relay-related registers below are split into three ranges of 16, 16 and 8 sensors,
        /// which adds up to this count of 40.
        /// </summary>
        public const int SENSORS_AMOUNT = 40;
        //-------------------------------------------------------
        //INPUT ADRESSES
        //-------------------------------------------------------
        public const int INPUT_ADR_REL_STATUS = 1;
        public const int INPUT_ADR_REL_EXCEEDING_TEMP_1_16 = 2;
        public const int INPUT_ADR_REL_EXCEEDING_TEMP_17_32 = 3;
        public const int INPUT_ADR_REL_EXCEEDING_TEMP_33_40 = 4;
        public const int INPUT_ADR_FIRMWERE_VER = 5;

        /// <summary>
        /// Values of saved sensors and values of searched sensors are read from separate blocks, at
        /// 10 and 400 for temperature.
        /// </summary>
        public const int INPUT_ADR_TEMPERATURE = 10;
        public const int INPUT_ADR_TEMPERATURE_SEARCHED = 400;

        public const int INPUT_ADR_HUMIDITY = 500;
        public const int INPUT_ADR_HUMIDITY_SEARCHED = 600;

        public const int INPUT_ADR_PRESSURE = 700;
        public const int INPUT_ADR_PRESSURE_SEARCHED = 800;

        public const int INPUT_ADR_WIFI_STATUS = 1000;
        //-------------------------------------------------------
        //HOLDING ADRESSES
        //-------------------------------------------------------
        public const int HOLDING_ADR_SENSORS_RELAY_1_16 = 15;
        public const int HOLDING_ADR_SENSORS_RELAY_17_32 = 16;
        public const int HOLDING_ADR_SENSORS_RELAY_33_40 = 17;
        public const int HOLDING_ADR_ROM_CODE = 100;
        public const int HOLDING_ADR_TEMP_CORRECTION = 400;
        public const int HOLDING_ADR_TEMP_RESOLUTION = 500;

        public const int HOLDING_ADR_TEMP_DESCRIPTION = 600;

        public const int HOLDING_ADR_WI_FI_PARAMS = 1000;
        /// <summary>
        /// The SSID spans 16 registers from here, and its last-2-chars register is 1010 + 16 − 1 =
        /// 1025, the final one of that span.
        /// </summary>
        public const int HOLDING_ADR_WI_FI_SSID_BEGIN = 1010;
        public const int HOLDING_SSID_LENGTH = 16;
        public const int HOLDING_ADR_WI_FI_SSID_LAST_2CHARS = 1025;
        public const int HOLDING_ADR_WI_FI_PASS_BEGIN = 1026;
        public const int HOLDING_PASS_LENGTH = 32;
        public const int HOLDING_ADR_WI_FI_PASS_LAST_2CHARS = 1058;

        public const int HOLDING_ADR_TEMP_ON_RELAY = 1100;
        public const int HOLDING_ADR_TEMP_OFF_RELAY = 1200;


        public const int HOLDING_ADR_HUMI_CORRECTION = 1300;
        public const int HOLDING_ADR_PRES_CORRECTION = 1400;

        /// <summary>
        /// These are device family values. The two DS18 entries are the standard 1-Wire family
        /// codes for those thermometers.
        /// </summary>
        public const int ROM_CODE_DS18S20 = 0x10;
        public const int ROM_CODE_DS18B20 = 0x28;
        public const int ROM_CODE_HUMI1N = 0x30;
        public const int ROM_CODE_PRES1N = 0x31;


        public const int SEARCH_SENSORS_REGISTER = 0x09;




    }
}
