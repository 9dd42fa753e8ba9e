/*
 * Drives the main window of a desktop tool that configures and monitors a sensor controller over a
 * serial link. It moves values between DataGridView cells, byte arrays held in ParameterModel, and
 * Modbus-style register frames that Frame builds and SerialManager sends. Read paths copy reply
 * bytes from offset 3 into model arrays, then call a Fill method that turns big-endian 16-bit
 * values into cell text. Write paths first run the matching Get...FromTable converters, most of
 * which change the model only when every row parses, and then send the same register blocks back.
 * Most device operations stop the monitoring worker, open the port, exchange frames and close the
 * port again, while the two BackgroundWorker loops keep the port open and poll until cancelled.
 */
using DalleVia.Data;
using DalleVia.Helpers;
using DalleVia.Model;
using DalleVia.Repositories;
using DalleVia.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DalleVia.Presenter
{
   public class MainWindowPresenter
    {
        /// <summary>
        /// _sensorRepository is used only by the CSV menu, to hold Sensor rows built from the
        /// saved-sensors grid or loaded from a file. _fontRepository supplies the normal fonts that
        /// StopBW_Monit restores when monitoring ends.
        /// </summary>
        FontRepository _fontRepository;
        AppDataContext _context;
        IRepository<Sensor> _sensorRepository;

        /// <summary>
        /// OnMenuPort hands this same ParameterModel instance to the port dialog, so any change the
        /// dialog makes to it is seen here without copying.
        /// </summary>
        public MainWindowView View { get; set; }
        public ParameterModel ParameterModel { get; set; }

        /// <summary>
        /// Column indices of the saved-sensors grid (TabCzujnikiWPamieci). UpSensor and DownSensor
        /// swap every column from 1 through COLUMN_NB_SAVED_SENSORS_PRESS_CORE, so a column added
        /// after index 12 would not move with its row unless that bound changes. Column 0 is the
        /// row ID and is never moved.
        /// </summary>
        public const int COLUMN_NB_SAVED_SENSORS_ID = 0;
        public const int COLUMN_NB_SAVED_SENSORS_CODES = 1;
        public const int COLUMN_NB_SAVED_SENSORS_NAMES = 2;
        public const int COLUMN_NB_SAVED_SENSORS_TEMPERATURE = 3;
        public const int COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU = 4;
        public const int COLUMN_NB_SAVED_SENSORS_TEMPER_CORE = 5;
        public const int COLUMN_NB_SAVED_SENSORS_RELAY = 6;
        public const int COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP = 7;
        public const int COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP = 8;
        public const int COLUMN_NB_SAVED_SENSORS_HUMIDITY = 9;
        public const int COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE = 10;
        public const int COLUMN_NB_SAVED_SENSORS_PRESSURE = 11;
        public const int COLUMN_NB_SAVED_SENSORS_PRESS_CORE = 12;

        /// <summary>
        /// Wi-Fi error enum from 
        /// https://www.espressif.com/sites/default/files/documentation/2c-esp8266__sdk__programming_guide__en__v2.1.0.pdf
        /// </summary>
        enum WIFI_err_enum
        {
            /// <summary>
            /// BW_WIFI_doWork casts the raw 16-bit error register straight to this enum, and
            /// getErrorString turns each member into display text. A register value with no member
            /// still casts without error and falls to getErrorString's default.
            /// </summary>
            WIFI_REASON_UNSPECIFIED = 1,
            WIFI_REASON_AUTH_EXPIRE = 2,
            WIFI_REASON_AUTH_LEAVE = 3,
            WIFI_REASON_ASSOC_EXPIRE = 4,
            WIFI_REASON_ASSOC_TOOMANY = 5,
            WIFI_REASON_NOT_AUTHED = 6,
            WIFI_REASON_NOT_ASSOCED = 7,
            WIFI_REASON_ASSOC_LEAVE = 8,
            WIFI_REASON_ASSOC_NOT_AUTHED = 9,
            WIFI_REASON_DISASSOC_PWRCAP_BAD = 10,
            WIFI_REASON_DISASSOC_SUPCHAN_BAD = 11,
            WIFI_REASON_BSS_TRANSITION_DISASSOC = 12,
            WIFI_REASON_IE_INVALID = 13,
            WIFI_REASON_MIC_FAILURE = 14,
            WIFI_REASON_4WAY_HANDSHAKE_TIMEOUT = 15,
            WIFI_REASON_GROUP_KEY_UPDATE_TIMEOUT = 16,
            WIFI_REASON_IE_IN_4WAY_DIFFERS = 17,
            WIFI_REASON_GROUP_CIPHER_INVALID = 18,
            WIFI_REASON_PAIRWISE_CIPHER_INVALID = 19,
            WIFI_REASON_AKMP_INVALID = 20,
            WIFI_REASON_UNSUPP_RSN_IE_VERSION = 21,
            WIFI_REASON_INVALID_RSN_IE_CAP = 22,
            WIFI_REASON_802_1X_AUTH_FAILED = 23,
            WIFI_REASON_CIPHER_SUITE_REJECTED = 24,

            // idf error code reserved 200~299
            WIFI_REASON_INVALID_PMKID = 53,
            WIFI_REASON_BEACON_TIMEOUT = 200,
            WIFI_REASON_NO_AP_FOUND = 201,
            WIFI_REASON_AUTH_FAIL = 202,
            WIFI_REASON_ASSOC_FAIL = 203,
            WIFI_REASON_HANDSHAKE_TIMEOUT = 204,
            WIFI_REASON_CONNECTION_FAIL = 205,
            WIFI_REASON_AP_TSF_RESET = 206,
            WIFI_REASON_ROAMING = 207

        }

        /// <summary>
        /// The order of steps matters: the view must exist before it can receive Presenter and run
        /// InitializeView. ParameterModel is assigned only after InitializeView returns, so
        /// anything InitializeView reaches through Presenter sees ParameterModel as null.
        /// </summary>
        public MainWindowPresenter()
        {         
            _context = new AppDataContext();
            _sensorRepository = new SensorRepository(_context);
            _fontRepository = new FontRepository();
            View = new MainWindowView();
            View.Presenter = this;
            View.InitializeView();
            ParameterModel = new ParameterModel();
        }

        /// <summary>
        /// Writes each searched sensor's eight ROM bytes as two-digit upper-case hex, each followed
        /// by a space. For example, bytes 0x28 and 0x0A give "28 0A " with a trailing space. Code
        /// that reads these cells back strips all spaces before parsing, so the separators do no
        /// harm.
        /// </summary>
        public void FillSearchedSensorsCodes()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                // The cell is reset first because the inner loop appends with +=. On an
                // object-typed Value, += concatenates strings, so any leftover text would stay in
                // front of the new code.
                View.TabCzujWysz.Rows[i].Cells[1].Value = string.Empty;
                for (int j = 0; j < 8; j++)
                    {                  
                    View.TabCzujWysz.Rows[i].Cells[1].Value += ParameterModel.ROMkodyWyszukane[i, j].ToString("X2");
                    View.TabCzujWysz.Rows[i].Cells[1].Value += " ";
                    }
                }
            }

        /// <summary>
        /// Names each searched row from its family byte, which is the first ROM byte. Both DS18
        /// codes become "Temp Sensor n", the humidity and pressure codes get their own prefixes,
        /// and n is the 1-based row number. A row with any other family byte, including an empty
        /// slot, keeps the empty string set at the start of the loop.
        /// </summary>
        public void FillSearchedSensorsNames()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                View.TabCzujWysz.Rows[i].Cells[2].Value = string.Empty;
                if (ParameterModel.ROMkodyWyszukane[i, 0] == Constants.ROM_CODE_DS18S20)
                    {
                    View.TabCzujWysz.Rows[i].Cells[2].Value = "Temp Sensor " + Convert.ToString(i + 1);
                    }
                else if (ParameterModel.ROMkodyWyszukane[i, 0] == Constants.ROM_CODE_DS18B20)
                    {
                    View.TabCzujWysz.Rows[i].Cells[2].Value = "Temp Sensor " + Convert.ToString(i + 1);
                    }
                else if (ParameterModel.ROMkodyWyszukane[i, 0] == Constants.ROM_CODE_HUMI1N)
                    {
                    View.TabCzujWysz.Rows[i].Cells[2].Value = "Humi1N Sensor " + Convert.ToString(i + 1);
                    }
                else if (ParameterModel.ROMkodyWyszukane[i, 0] == Constants.ROM_CODE_PRES1N)
                    {
                    View.TabCzujWysz.Rows[i].Cells[2].Value = "Pres1N Sensor " + Convert.ToString(i + 1);
                    }
                }
            }

        /// <summary>
        /// Same hex layout as FillSearchedSensorsCodes, but it reads ROMkodyZapisane and writes the
        /// saved grid. TimeToCheckTables later parses these cells and compares them with this same
        /// array, so text written here matches the model until the user edits it.
        /// </summary>
        public void FillSavedSensorsCodes()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value = string.Empty;
                for (int j = 0; j < 8; j++)
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value += ParameterModel.ROMkodyZapisane[i, j].ToString("X2");
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value += " ";
                    }
                }
            }

        /// <summary>
        /// Turns the low byte of each resolution register into text: 0 to 3 give 0,5, 0,25, 0,125
        /// and 0,0625 °C, and any other value is shown as 0,5°C. GetResolutionFromTable maps these
        /// exact strings back, so the comma-decimal spellings must stay identical in both methods.
        /// </summary>
        public void FillTempResolution()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (ParameterModel.TempRozdzielczosc[i, 1] == 0)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,5°C";
                else if (ParameterModel.TempRozdzielczosc[i, 1] == 1)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,25°C";
                else if (ParameterModel.TempRozdzielczosc[i, 1] == 2)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,125°C";
                else if (ParameterModel.TempRozdzielczosc[i, 1] == 3)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,0625°C";
                else
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,5°C";
                }
            }

        /// <summary>
        /// Rebuilds each signed 16-bit temperature correction from its big-endian byte pair and
        /// shows it as a plain integer. For bytes 0xFF and 0x9C, the shift gives 0xFF00, the OR
        /// adds 0x9C, and the cast to Int16 yields -100.
        /// </summary>
        public void FillTempCorrection()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Korekta;
                // The cast is needed because shifting a byte produces an int. The high byte lands
                // in bits 8 to 15, and the compound OR that follows places the low byte beneath
                // it.
                Korekta = (Int16)(ParameterModel.TempKorekta[i, 0] << 8);
                Korekta |= ParameterModel.TempKorekta[i, 1];
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value = Convert.ToString(Korekta);
                }
            }

        /// <summary>
        /// Same big-endian decoding as FillTempCorrection, applied to each row's humidity
        /// correction pair in WilgocKorekta.
        /// </summary>
        public void FillHumiCorrection()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Korekta;
                Korekta = (Int16)(ParameterModel.WilgocKorekta[i, 0] << 8);
                Korekta |= ParameterModel.WilgocKorekta[i, 1];
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value = Convert.ToString(Korekta);
                }
            }

        /// <summary>
        /// Same big-endian decoding as FillTempCorrection, applied to each row's pressure
        /// correction pair in CisnienieKorekta.
        /// </summary>
        public void FillPresCorrection()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Korekta;
                Korekta = (Int16)(ParameterModel.CisnienieKorekta[i, 0] << 8);
                Korekta |= ParameterModel.CisnienieKorekta[i, 1];
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value = Convert.ToString(Korekta);
                }
            }

        /// <summary>
        /// Shows the raw signed 16-bit switch-on value of each row without any scaling. The cell
        /// therefore holds the same integer that GetTempOnRelayFromTable parses back before a save.
        /// </summary>
        public void FillTempRelayOn()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 rel = (Int16)(ParameterModel.TempOnRelay[i, 0] << 8);
                rel |= ParameterModel.TempOnRelay[i, 1];
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value = Convert.ToString(rel);
                }
            }

        /// <summary>
        /// Switch-off counterpart of FillTempRelayOn. It decodes TempOffRelay big-endian into an
        /// unscaled integer per row.
        /// </summary>
        public void FillTempRelayOff()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp1 = (Int16)(ParameterModel.TempOffRelay[i, 0] << 8);
                Temp1 |= ParameterModel.TempOffRelay[i, 1];
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value = Convert.ToString(Temp1);
                }
            }

        /// <summary>
        /// Each description occupies a fixed 16-byte slice of ParameterModel.Descriptions, with row
        /// i starting at byte i*16. The slice is decoded as Windows-1250, one character per byte.
        /// </summary>
        public void FillDescriptions()
        {
            string Description = null;
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                // Decoding always takes 16 bytes, so zero padding after a shorter name becomes NUL
                // characters in the string instead of being trimmed.
                Description = Encoding.GetEncoding("windows-1250").GetString(ParameterModel.Descriptions, i * 16, 16);
                View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value = Description;
                }
            }

        /// <summary>
        /// Ticks the relay column of each saved row from the relay-assignment bit field read from
        /// the device. Each row of the byte array is one register, so 6 bytes give 48 bits.
        /// </summary>
        public void FillSensorsWithRelay()
        {
            byte[,] cz = ParameterModel.Sensors_with_relay;
            //Zamiana kolejności bajtów aby zgadzało sie numerowanie czujników w pamięci z widokiem na plc
            for (int i = 0; i < 3; i++)
                {
                byte temp;
                temp = cz[i, 0];
                cz[i, 0] = cz[i, 1];
                cz[i, 1] = temp;
                }
            // konwersja pola bajtów na tablicę bitów
            Dictionary<int, bool> listOfRelays = new Dictionary<int, bool>();
            int nb = 0;
            // foreach over a two-dimensional array walks it row by row, and each byte is split
            // least significant bit first, giving keys 0 to 47. Example: a register read as 0x00
            // 0x05 is swapped to 0x05 0x00, which sets keys 0 and 2 and so ticks the first and
            // third rows.
            foreach ( byte one in cz)
                {
                for (int i = 0; i < 8; i++)
                    {
                    var bit = Convert.ToBoolean(one & (1 << i));
                    listOfRelays[nb] = bit;
                    nb++;
                    }
                }
            // Grid row i reads key i. SENSORS_AMOUNT must not exceed the number of bits produced,
            // or the dictionary lookup throws KeyNotFoundException.
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (listOfRelays[i])
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value = true;
                    }
                else
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value = false;
                    }

                }
            }

        /// <summary>
        /// Decodes each row's temperature register and picks the cell text in order. A row whose
        /// family byte is none of the four known sensor types gets a single space. The device error
        /// codes from ParameterModel become messages. Any other value is divided by 100, so 2534
        /// becomes 25.34 with the current culture's decimal separator, followed by " °C".
        /// </summary>
        public void FillTemperatureSavedSensors()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp;
                Temp = (Int16)(ParameterModel.SavedSensors_TempValue[i, 0] << 8);
                Temp |= ParameterModel.SavedSensors_TempValue[i, 1];

                // The family test comes before the error codes, so a slot with an unknown type
                // shows blank even when its register holds one of the error values.
                if (ParameterModel.ROMkodyZapisane[i, 0] != Constants.ROM_CODE_DS18S20
                 && ParameterModel.ROMkodyZapisane[i, 0] != Constants.ROM_CODE_DS18B20
                 && ParameterModel.ROMkodyZapisane[i, 0] != Constants.ROM_CODE_HUMI1N
                 && ParameterModel.ROMkodyZapisane[i, 0] != Constants.ROM_CODE_PRES1N)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = " ";
                else if (Temp == ParameterModel.ERROR_DEVICE_UNRECOGNISED)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "";
                else if (Temp == ParameterModel.ERROR_CRC_ERROR_VALUE)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "Błąd CRC";
                else if (Temp == ParameterModel.ERROR_READ_DATA_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "Błąd odczytu danych";
                else if (Temp == ParameterModel.ERROR_ADC_TIMEOUT_VALUE)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "Bląd przetwornika ADC";
                else if (Temp == ParameterModel.ERROR_OW_GND_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "Linia danych zwarta do GND";
                else if (Temp == ParameterModel.ERROR_OW_DEVICE_PRESENT_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "Brak czujników na linii danych";
                else
                    {
                    // Dividing by 100f keeps the fraction, whereas integer division would turn
                    // 2534 into 25. The sign survives because Temp is a signed Int16: 0xFF38 is
                    // -200 and is shown as -2.
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = Convert.ToString((Temp / 100f));
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value += " °C";
                    }
                }
            }

        /// <summary>
        /// Same decision chain as FillTemperatureSavedSensors, but only rows whose family byte is
        /// the humidity type can show a value. Every other row, including temperature-only sensors,
        /// shows a single space. For example, 4550 is shown as 45.5 %.
        /// </summary>
        public void FillHumiditySavedSensors()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp;
                Temp = (Int16)(ParameterModel.SavedSensors_HumiValue[i, 0] << 8);
                Temp |= ParameterModel.SavedSensors_HumiValue[i, 1];

                if (ParameterModel.ROMkodyZapisane[i, 0] != Constants.ROM_CODE_HUMI1N)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = " ";
                else if (Temp == ParameterModel.ERROR_DEVICE_UNRECOGNISED)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "";
                else if (Temp == ParameterModel.ERROR_CRC_ERROR_VALUE)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "Błąd CRC";
                else if (Temp == ParameterModel.ERROR_READ_DATA_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "Błąd odczytu danych";
                else if (Temp == ParameterModel.ERROR_ADC_TIMEOUT_VALUE)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "Bląd przetwornika ADC";
                else if (Temp == ParameterModel.ERROR_OW_GND_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "Linia danych zwarta do GND";
                else if (Temp == ParameterModel.ERROR_OW_DEVICE_PRESENT_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "Brak czujników na linii danych";
                else
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = Convert.ToString((Temp / 100f));
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value += " %";
                    }
                }
            }

        /// <summary>
        /// Pressure version of the chain. Only the pressure family byte leads to a value, and 10130
        /// is shown as 101.3 kPa.
        /// </summary>
        public void FillPressureSavedSensors()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp;
                Temp = (Int16)(ParameterModel.SavedSensors_PresValue[i, 0] << 8);
                Temp |= ParameterModel.SavedSensors_PresValue[i, 1];

                if (ParameterModel.ROMkodyZapisane[i, 0] != Constants.ROM_CODE_PRES1N)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = " ";
                else if (Temp == ParameterModel.ERROR_DEVICE_UNRECOGNISED)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "";
                else if (Temp == ParameterModel.ERROR_CRC_ERROR_VALUE)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "Błąd CRC";
                else if (Temp == ParameterModel.ERROR_READ_DATA_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "Błąd odczytu danych";
                else if (Temp == ParameterModel.ERROR_ADC_TIMEOUT_VALUE)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "Bląd przetwornika ADC";
                else if (Temp == ParameterModel.ERROR_OW_GND_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "Linia danych zwarta do GND";
                else if (Temp == ParameterModel.ERROR_OW_DEVICE_PRESENT_ERROR)
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "Brak czujników na linii danych";
                else
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = Convert.ToString((Temp / 100f));
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value += " kPa";
                    }
                }
            }

        /// <summary>
        /// Searched-table version of the temperature chain: it reads SearchedSensors_TempValue and
        /// ROMkodyWyszukane and writes grid column 3. The blank case uses the saved-table constant,
        /// which is also 3, so every branch lands in the same column.
        /// </summary>
        public void FillTemperatureSearchedSensors()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp;
                Temp = (Int16)(ParameterModel.SearchedSensors_TempValue[i, 0] << 8);
                Temp |= ParameterModel.SearchedSensors_TempValue[i, 1];

                if (ParameterModel.ROMkodyWyszukane[i, 0] != Constants.ROM_CODE_DS18S20
                 && ParameterModel.ROMkodyWyszukane[i, 0] != Constants.ROM_CODE_DS18B20
                 && ParameterModel.ROMkodyWyszukane[i, 0] != Constants.ROM_CODE_HUMI1N
                 && ParameterModel.ROMkodyWyszukane[i, 0] != Constants.ROM_CODE_PRES1N)
                    View.TabCzujWysz.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = " ";
                else if (Temp == ParameterModel.ERROR_DEVICE_UNRECOGNISED)
                    View.TabCzujWysz.Rows[i].Cells[3].Value = "";
                else if (Temp == ParameterModel.ERROR_CRC_ERROR_VALUE)
                    View.TabCzujWysz.Rows[i].Cells[3].Value = "Błąd CRC";
                else if (Temp == ParameterModel.ERROR_READ_DATA_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[3].Value = "Błąd odczytu danych";
                else if (Temp == ParameterModel.ERROR_ADC_TIMEOUT_VALUE)
                    View.TabCzujWysz.Rows[i].Cells[3].Value = "Bląd przetwornika ADC";
                else if (Temp == ParameterModel.ERROR_OW_GND_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[3].Value = "Linia danych zwarta do GND";
                else if (Temp == ParameterModel.ERROR_OW_DEVICE_PRESENT_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[3].Value = "Brak czujników na linii danych";
                else
                    {
                    View.TabCzujWysz.Rows[i].Cells[3].Value = Convert.ToString((Temp / 100f));
                    View.TabCzujWysz.Rows[i].Cells[3].Value += " °C";
                    }
                }
            }

        /// <summary>
        /// Searched-table humidity: only the humidity family shows a value, written to column 4
        /// with " %" after the value divided by 100.
        /// </summary>
        public void FillHumiditySearchedSensors()
            {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp;
                Temp = (Int16)(ParameterModel.SearchedSensors_HumiValue[i, 0] << 8);
                Temp |= ParameterModel.SearchedSensors_HumiValue[i, 1];

                if (ParameterModel.ROMkodyWyszukane[i, 0] != Constants.ROM_CODE_HUMI1N)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = " ";
                else if (Temp == ParameterModel.ERROR_DEVICE_UNRECOGNISED)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = "";
                else if (Temp == ParameterModel.ERROR_CRC_ERROR_VALUE)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = "Błąd CRC";
                else if (Temp == ParameterModel.ERROR_READ_DATA_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = "Błąd odczytu danych";
                else if (Temp == ParameterModel.ERROR_ADC_TIMEOUT_VALUE)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = "Bląd przetwornika ADC";
                else if (Temp == ParameterModel.ERROR_OW_GND_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = "Linia danych zwarta do GND";
                else if (Temp == ParameterModel.ERROR_OW_DEVICE_PRESENT_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[4].Value = "Brak czujników na linii danych";
                else
                    {
                    View.TabCzujWysz.Rows[i].Cells[4].Value = Convert.ToString((Temp / 100f));
                    View.TabCzujWysz.Rows[i].Cells[4].Value += " %";
                    }
                }
            }

        /// <summary>
        /// Searched-table pressure: only the pressure family shows a value, written to column 5
        /// with " kPa" after the value divided by 100.
        /// </summary>
        public void FillPressureSearchedSensors()
        {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Int16 Temp;
                Temp = (Int16)(ParameterModel.SearchedSensors_PresValue[i, 0] << 8);
                Temp |= ParameterModel.SearchedSensors_PresValue[i, 1];

                if (ParameterModel.ROMkodyWyszukane[i, 0] != Constants.ROM_CODE_PRES1N)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = " ";
                else if (Temp == ParameterModel.ERROR_DEVICE_UNRECOGNISED)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = "";
                else if (Temp == ParameterModel.ERROR_CRC_ERROR_VALUE)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = "Błąd CRC";
                else if (Temp == ParameterModel.ERROR_READ_DATA_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = "Błąd odczytu danych";
                else if (Temp == ParameterModel.ERROR_ADC_TIMEOUT_VALUE)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = "Bląd przetwornika ADC";
                else if (Temp == ParameterModel.ERROR_OW_GND_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = "Linia danych zwarta do GND";
                else if (Temp == ParameterModel.ERROR_OW_DEVICE_PRESENT_ERROR)
                    View.TabCzujWysz.Rows[i].Cells[5].Value = "Brak czujników na linii danych";
                else
                    {
                    View.TabCzujWysz.Rows[i].Cells[5].Value = Convert.ToString((Temp / 100f));
                    View.TabCzujWysz.Rows[i].Cells[5].Value += " kPa";
                    }
                }
            }

        /// <summary>
        /// Parses the hex code text of every saved row into a scratch array. The result is copied
        /// into ROMkodyZapisane only after all rows succeed, so one bad row leaves the model
        /// untouched. On failure, IncorrectSensorNb receives the 0-based row, and callers add 1 for
        /// the message.
        /// </summary>
        public bool GetROMCodesFromTable(ref int IncorrectSensorNb)
        {
            byte[,] ROMKody = new byte[Constants.SENSORS_AMOUNT, 8];
            
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++) {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value != null)
                    {

                    try
                        {
                        string tmp = View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value.ToString();
                        // Removing spaces makes "28 FF ..." and "28FF..." parse alike, leaving 16
                        // hex digits for a valid eight-byte code.
                        tmp = tmp.Replace(" ", "");

                        // Text longer than 16 digits is rejected here. Shorter text fails inside
                        // the loop, because Substring throws once j*2+2 passes the end. A non-hex
                        // character makes byte.Parse throw. In both cases the catch reports that
                        // row.
                        if (tmp.Length > 16)
                            {
                            IncorrectSensorNb = i;
                            return false;
                            }

                        for (int j = 0; j < 8; j++)
                            {
                            ROMKody[i, j] = byte.Parse(tmp.Substring(j * 2, 2), System.Globalization.NumberStyles.HexNumber);
                            }
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }

                    }
                else
                    {
                    // A null cell is treated as an error rather than as an empty code, so every
                    // row must carry code text before a save.
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 8; j++)
                    ParameterModel.ROMkodyZapisane[i, j] = ROMKody[i, j]; 
                }

            return true;
        }

        /// <summary>
        /// Converts each temperature-correction cell with Convert.ToInt16 and splits the result
        /// big-endian. For example, -100 is 0xFF9C, giving [i,0]=0xFF and [i,1]=0x9C, which is the
        /// inverse of FillTempCorrection. Text that is not a number, or lies outside -32768 to
        /// 32767, throws and is reported as that row. The model changes only when every row
        /// converts.
        /// </summary>
        public bool GetTempCorrectionFromTable(ref int IncorrectSensorNb)
        {
            byte[,] Kody = new byte[Constants.SENSORS_AMOUNT, 2];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value != null)
                    {
                    try
                        {
                        // The cell may hold an int, since addSensor and delSensor store 0, or a
                        // string the user typed. Convert.ToInt16 accepts both and parses strings
                        // with the current culture.
                        Int16 Korekta = Convert.ToInt16(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value);
                        Kody[i, 1] = (byte)(Korekta);
                        Kody[i, 0] = (byte)(Korekta >> 8);
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 2; j++)
                    ParameterModel.TempKorekta[i, j] = Kody[i, j];
                }

            return true;
        }

        /// <summary>
        /// Humidity version of GetTempCorrectionFromTable. It fills WilgocKorekta with the same
        /// all-or-nothing rule and big-endian split.
        /// </summary>
        public bool GetHumiCorrectionFromTable(ref int IncorrectSensorNb)
        {
            byte[,] Kody = new byte[Constants.SENSORS_AMOUNT, 2];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value != null)
                    {
                    try
                        {
                        Int16 Korekta = Convert.ToInt16(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value);
                        Kody[i, 1] = (byte)(Korekta);
                        Kody[i, 0] = (byte)(Korekta >> 8);
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 2; j++)
                    ParameterModel.WilgocKorekta[i, j] = Kody[i, j];
                }

            return true;
        }

        /// <summary>
        /// Pressure version of GetTempCorrectionFromTable. It fills CisnienieKorekta with the same
        /// all-or-nothing rule and big-endian split.
        /// </summary>
        public bool GetPressCorrectionFromTable(ref int IncorrectSensorNb)
        {
            byte[,] Kody = new byte[Constants.SENSORS_AMOUNT, 2];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value != null)
                    {
                    try
                        {
                        Int16 Korekta = Convert.ToInt16(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value);
                        Kody[i, 1] = (byte)(Korekta);
                        Kody[i, 0] = (byte)(Korekta >> 8);
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 2; j++)
                    ParameterModel.CisnienieKorekta[i, j] = Kody[i, j];
                }

            return true;
        }

        /// <summary>
        /// Switch-on threshold version of the same conversion, filling TempOnRelay. The placeholder
        /// text "8000" written by delSensor becomes 0x1F40, stored as 0x1F and 0x40.
        /// </summary>
        public bool GetTempOnRelayFromTable(ref int IncorrectSensorNb)
        {
            byte[,] Kody = new byte[Constants.SENSORS_AMOUNT, 2];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value != null)
                    {
                    try
                        {
                        Int16 Korekta = Convert.ToInt16(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value);
                        Kody[i, 1] = (byte)(Korekta);
                        Kody[i, 0] = (byte)(Korekta >> 8);
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 2; j++)
                    ParameterModel.TempOnRelay[i, j] = Kody[i, j];
                }

            return true;
        }

        /// <summary>
        /// Switch-off threshold version, filling TempOffRelay. The placeholder "7500" becomes
        /// 0x1D4C, stored as 0x1D and 0x4C.
        /// </summary>
        public bool GetTempOffRelayFromTable(ref int IncorrectSensorNb)
        {
            byte[,] Kody = new byte[Constants.SENSORS_AMOUNT, 2];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value != null)
                    {
                    try
                        {
                        Int16 Korekta = Convert.ToInt16(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value);
                        Kody[i, 1] = (byte)(Korekta);
                        Kody[i, 0] = (byte)(Korekta >> 8);
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 2; j++)
                    ParameterModel.TempOffRelay[i, j] = Kody[i, j];
                }

            return true;
        }

        // Funkcja pobiera informację z tablicy do której przydzielane są czujniki z przekaźnikiem
        public bool getRelaysFromTable(ref int IncorrectSensorNb)
        {
            // poniżej wzięto wartości początkowo wymuszone
            int relcz = 0x0000;
            // relcz collects one bit per ticked row, with row i setting bit i. Convert.ToBoolean
            // turns an unticked or null cell into false, so this method never hits an error path:
            // it always returns true and leaves IncorrectSensorNb unchanged.
            Int32 temprel = 0;

            // The first 32 rows fill the whole int. 1 << 31 sets the sign bit, which does no harm
            // because only byte slices of relcz are stored.
            for (int i = 0; i < 32; i++)
            {
                temprel = 0;
                if (Convert.ToBoolean(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value))
                    temprel = 1 << i;

                relcz = relcz | temprel;
            }

            // Bytes are stored high byte first within each register, the reverse of the swap in
            // FillSensorsWithRelay: rows 0 to 15 go to register 0 and rows 16 to 31 to register 1.
            // Example: ticks on rows 0 and 9 give relcz 0x0201, so [0,0]=0x02 and [0,1]=0x01.
            ParameterModel.Sensors_with_relay[0, 0] = (byte)(relcz >> 8);
            ParameterModel.Sensors_with_relay[0, 1] = (byte)(relcz);
            ParameterModel.Sensors_with_relay[1, 0] = (byte)(relcz >> 24);
            ParameterModel.Sensors_with_relay[1, 1] = (byte)(relcz >> 16);

            relcz = 0x0000;

            // Rows 32 onward set bits 0 to 7 of a fresh value, which becomes the low byte of
            // register 2. [2,0] is not written here and keeps whatever the model held.
            for (int i = 0; i < 8; i++)
            {
                temprel = 0;
                if (Convert.ToBoolean(View.TabCzujnikiWPamieci.Rows[i + 32].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value))
                    temprel = 1 << i;

                relcz = relcz | temprel;
            }

            ParameterModel.Sensors_with_relay[2, 1] = (byte)relcz;

            return true;
        }

        /// <summary>
        /// Maps the resolution text back to codes 0 to 3 with a high byte of 0. Text that matches
        /// none of the four strings becomes 0 instead of an error, so only a null cell makes this
        /// method fail.
        /// </summary>
        public bool GetResolutionFromTable(ref int IncorrectSensorNb)
            {
            byte[,] Kody = new byte[Constants.SENSORS_AMOUNT, 2];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value != null)
                    {
                    try
                        {
                        Kody[i, 0] = 0;
                        switch (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value.ToString())
                            {
                            case "0,5°C":
                                Kody[i, 1] = 0;
                                break;
                            case "0,25°C":
                                Kody[i, 1] = 1;
                                break;
                            case "0,125°C":
                                Kody[i, 1] = 2;
                                break;
                            case "0,0625°C":
                                Kody[i, 1] = 3;
                                break;
                            default:
                                Kody[i, 1] = 0;
                                break;
                            }
                        }
                    catch 
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    IncorrectSensorNb = i;
                    return false;
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                for (int j = 0; j < 2; j++)
                    ParameterModel.TempRozdzielczosc[i, j] = Kody[i, j];    
                }

            return true;
            }  

        /// <summary>
        /// Packs every saved row's name into a 16-byte slot of a zeroed 1024-byte buffer, using
        /// Windows-1250 with one byte per character. Names longer than 16 bytes are cut to their
        /// first 16 bytes, and shorter ones are padded with zeros. A null cell leaves its slot all
        /// zero instead of failing.
        /// </summary>
        public bool GetDescriptionsFromTable(ref int IncorrectSensorNb)
        {
            byte[] Temp = new byte[1024];

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++) {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value != null)
                    {

                    try
                        {
                        string tmp = View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value.ToString();
                        byte[] b = Encoding.GetEncoding("Windows-1250").GetBytes(tmp);
                        // A single-byte encoding means cutting at 16 bytes never splits a
                        // character, and the slot at i*16 never overlaps the next row's slot.
                        if (b.Length <= 16)
                            Buffer.BlockCopy(b, 0, Temp, i * 16, b.Length);
                        else
                            Buffer.BlockCopy(b, 0, Temp, i * 16, 16);
                        }
                    catch
                        {
                        IncorrectSensorNb = i;
                        return false;
                        }
                    }
                else
                    {
                    byte[] b = new byte[16];
                    Buffer.BlockCopy(b, 0, Temp, i * 16, 16);
                    }
                }


            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++) 
                {
                // The assembled block goes into ParameterModel.Descriptions from offset 0,
                // SENSORS_AMOUNT*16 bytes long. BlockCopy throws ArgumentException if that length
                // exceeds either the 1024-byte buffer or the Descriptions array.
                Buffer.BlockCopy(Temp, 0, ParameterModel.Descriptions, 0, Constants.SENSORS_AMOUNT*16);
                }

            return true;
        }




        /// <summary>
        /// Reakcja na przycisk zmiany portu COM. Otwiera się okno w którym wybiera się 
        /// wartosci i zmieniany jest port do którego automatycznei sie łączy program po starcie
        /// </summary>
        public void OnMenuPort(string Komunikat)
        {
            // Opens the port-selection dialog with a message explaining why. ShowDialog blocks
            // until the user closes it, and callers that return right after this call leave the
            // retry to the user.
            PortWindowPresenter _Pres = new PortWindowPresenter(View, Komunikat);
            
            // The dialog gets the presenter's own ParameterModel instance, not a copy.
            _Pres.ParameterModel = ParameterModel;
            _Pres.View.ShowDialog();
        }

        /// <summary>
        /// Funkcja jest wywoływana po wybraniu w menu przycisku do wczytania nstawień komunikacji z urządzenia
        /// wysyłam zapytanie do mikrokontrolera i odczytuję z wiadomości zwrotnej wartości, które wypełniaja widok
        /// </summary>
        public void OnUstawieniaClick()
        {
            // The monitoring worker keeps the port open, so it is cancelled and given half a
            // second before this method opens the port itself.
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(500);
                }
            string error = null;

            // otworz_port reports through error in both cases. On success that text goes to the
            // status strip; on failure the port dialog opens and nothing is sent.
            if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))  //otwarcie portu COM
                View.changeStatusStripText(error); //wyświetlenie komunikatu o operacji na porcie wyświetlanego na przycisku
            else
                {
                OnMenuPort("Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie");
                return;
                }

            // The request reads 20 holding registers from address 0 and fits in 8 bytes: address,
            // function, start, count and CRC.
            byte[] Send = new byte[8];
            byte[] Buffer = new byte[255];
            int addr = 0;
            int length = 20;

            Frame.FrameHoldingRead(ref Send, addr, length);

            // Clearing the buffers first makes the reply read below belong to this request. The
            // 100 ms pause gives the device time to answer before WaitForResponse is called with a
            // timeout of 200.
            serialMgr.ClearBuffers();
            serialMgr.SendData(Send, 8); //wysłanie ramki
            Thread.Sleep(100);

            int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
            if (c > 0)
                {
                    // The CRC is checked over exactly 45 bytes: 3 header bytes, 20 registers of 2
                    // bytes each, and 2 CRC bytes.
                    if (Frame.CheckCRC(ref Buffer, 45) == false)
                        {
                        View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                        }
                    else
                        {
                        View.changeStatusStripText("Monitoring temperatury wyłączony");
                        // Register n occupies Buffer[3+2n] (high byte) and Buffer[4+2n] (low
                        // byte). Buffer[6] is therefore the low byte of register 1, the device ID.
                        View.textBoxAdresID.Text = Convert.ToString(Buffer[6]);

                        // The low byte of register 3 is the baud code, matching onZapiszClick: 4
                        // is 19200, 3 is 9600, 2 is 4800, 1 is 2400, and any other value selects
                        // 115200, which onZapiszClick writes as 5.
                        if (Buffer[10] == 4)
                            View.radioButton19200.Checked = true;
                        else if (Buffer[10] == 3)
                            View.radioButton9600.Checked = true;
                        else if (Buffer[10] == 2)
                            View.radioButton4800.Checked = true;
                        else if (Buffer[10] == 1)
                            View.radioButton2400.Checked = true;
                        else 
                            View.radioButton115200.Checked = true;

                        // The low byte of register 5 is the parity code: 2 selects even, 3 odd,
                        // and anything else none, which onZapiszClick writes as 1.
                        if (Buffer[14] == 2)
                             View.radioButPariEven.Checked = true;
                        else if (Buffer[14] == 3)
                            View.radioButPariOdd.Checked = true;
                        else 
                            View.radioButParNone.Checked = true;

                        // The low byte of register 7 is the stop-bit code: 2 and 3 select the
                        // second and third button, and anything else selects the first, which is
                        // written as 1.
                        if (Buffer[18] == 2)
                            View.radioButStopB_1.Checked = true;
                        else if (Buffer[18] == 3)
                            View.radioButStopB_2.Checked = true;
                        else
                            View.radioButStopB_0.Checked = true;


                        // The low byte of register 8 holds flags. Bit 0 drives
                        // checkBoxAutopodmiana and bit 1 the hysteresis relay method; a clear bit
                        // 1 selects the area method, which is method_relay 0 in onZapiszClick.
                        int chbox = Buffer[20] & 0x01;
                        if (chbox == 1)
                            View.checkBoxAutopodmiana.Checked = true;
                        else
                            View.checkBoxAutopodmiana.Checked = false;

                        chbox = Buffer[20] & 0x02;
                        if (chbox == 2)
                            View.radioButtonRelayMethodeHysteresis.Checked = true;
                        else
                            View.radioButtonRelayMethodeArea.Checked = true;

                        // Register 10 is read big-endian from bytes 23 and 24. A value of 1
                        // selects radioButRead2 and anything else radioButRead1, matching
                        // read_method 1 and 0 in onZapiszClick.
                        var temp = Buffer[24] | Buffer[23] << 8;
                        if (temp == 1f)
                            View.radioButRead2.Checked = true;
                        else
                            View.radioButRead1.Checked = true;

                        // Register 11 from bytes 25 and 26: 1 selects radioButConv1 and anything
                        // else radioButConv2, matching convert_method 1 and 0 in onZapiszClick.
                        var conv = Buffer[26] | Buffer[25] << 8;
                        if (conv == 1f)
                            View.radioButConv1.Checked = true;
                        else
                            View.radioButConv2.Checked = true;
                        }
                    }
            else
                 MessageBox.Show("Błędna odpowiedź urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // The port is closed whatever the outcome, and the message from closing replaces the
            // status text.
            serialMgr.zamknij_port(ref error);
            View.changeStatusStripText(error);
            }

        /// <summary>
        /// Funkcja jest wywoływana po wybraniu w menu przycisku do zapisu nstawień komunikacji w urządzeniu
        /// wysyłam do mikrokontrolera wartości z widoku a odpowiedź umieszczam w komunikacie na ekranie
        /// </summary>
        public void onZapiszClick()
        {
            // Send is sized for the 39-byte settings frame that FrameSettingsSave fills, and the
            // reply buffer holds 8 bytes.
            byte[] Send = new byte[39];     //tablica do wysyłania danych konfiguracyjnych 
            byte[] Buffer = new byte[8];    //tablica na odpowiedź
            byte ID_bus = 0;
            byte com_par = 0;
            byte num_par = 0;
            byte num_stop_bit = 0;
            byte read_method = 0;
            byte convert_method = 0;
            byte autopodmiana = 0;
            byte method_relay = 0;
            // The relay thresholds and the final argument to FrameSettingsSave are always sent as
            // zero from this method.
            float temp_rel_set_on = 0f;
            float temp_rel_set_off = 0f;
            decimal addrr;

            try
                {
                // Convert.ToDecimal throws on empty or non-numeric text, which the catch below
                // handles. Only 1 to 247 is accepted, the usable Modbus slave address range. A
                // fractional entry such as 12.6 passes the test and is rounded by Convert.ToByte
                // to 13.
                addrr = Convert.ToDecimal(View.textBoxAdresID.Text);
                if (addrr > 0 && addrr <= 247)
                    ID_bus = Convert.ToByte(addrr);
                else
                    {
                    MessageBox.Show("Adres ID w niedozwolonym zakresie", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                }
            catch
                {
                MessageBox.Show("Wpisz prawidłowa wartość adresu ID", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }


            // Each radio group becomes the code the device stores. A group with no button checked
            // stops the save with a message before the port is touched.
            if (View.radioButton115200.Checked == true)
                com_par = 5;
            else if (View.radioButton19200.Checked == true)
                com_par = 4;
            else if (View.radioButton9600.Checked == true)
                com_par = 3;
            else if (View.radioButton4800.Checked == true)
                com_par = 2;

            else if (View.radioButton2400.Checked == true)
                com_par = 1;

            else
                {
                MessageBox.Show("Nie wybrano prekości", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }


            if (View.radioButParNone.Checked == true)
                num_par = 1;
            else if (View.radioButPariEven.Checked == true)
                num_par = 2;
            else if (View.radioButPariOdd.Checked == true)
                num_par = 3;

            else
                {
                MessageBox.Show("Nie wybrano metody kontroli parzystosci", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }


            if (View.radioButStopB_0.Checked ==true)
                num_stop_bit = 1;
            else if (View.radioButStopB_1.Checked == true)
                num_stop_bit = 2;
            else if (View.radioButStopB_2.Checked == true)
                num_stop_bit = 3;
            else
                {
                MessageBox.Show("Nie wybrano ilości bitów stopu", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }

            if (View.radioButRead1.Checked == true)
                read_method = 0;
            else if (View.radioButRead2.Checked == true)
                read_method = 1;
            else
                {
                MessageBox.Show("Nie wybrano metody odczytu z czujników", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }

            // Conv1 is sent as 1 and Conv2 as 0, the opposite pattern from the Read buttons, which
            // send Read1 as 0.
            if (View.radioButConv1.Checked == true)
                convert_method = 1;
            else if (View.radioButConv2.Checked == true)
                convert_method = 0;
            else
                {
                MessageBox.Show("Nie wybrano metody konwersji", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }

            if (View.checkBoxAutopodmiana.Checked == true)
                autopodmiana = 1;
            else
                autopodmiana = 0;

            if (View.radioButtonRelayMethodeArea.Checked == true)
                method_relay = 0;
            else if (View.radioButtonRelayMethodeHysteresis.Checked == true)
                method_relay = 1;
            else
                {
                MessageBox.Show("Nie wybrano metody obsługi przekaźnika", "Błąd parametru", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
                }

            string error = null;
            // The confirmation comes before the monitor is stopped, so answering No leaves
            // monitoring running and only clears the status text.
            DialogResult WindowRes = MessageBox.Show("Czy na pewno chcesz zmienić ustawienia komunikacji", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (WindowRes == DialogResult.Yes)
                {
                if (View.BW_monit.IsBusy == true)
                    {
                    StopBW_Monit();
                    Thread.Sleep(500);
                    }
                if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                {

                    // If FrameSettingsSave returns false nothing is sent, but the port is still
                    // closed further down.
                    if (Frame.FrameSettingsSave(ref Send, ID_bus, com_par, num_par, num_stop_bit, read_method, convert_method, autopodmiana, method_relay, temp_rel_set_on, temp_rel_set_off, 0m))
                        {
                        serialMgr.ClearBuffers();
                        serialMgr.SendData(Send, 39); //wysłanie ramki
                        Thread.Sleep(100);

                        // Only the reply length is tested: any byte received is reported as a
                        // successful save.
                        int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);

                        if (c > 0)
                            MessageBox.Show("Zapisano parametry", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show("Brak odpowiedzi urządzenia", "Błędna odpowiedź urządzenia", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        View.changeStatusStripText(""); ////wyświetlenie komunikatu o operacji na porcie wyświetlanego na przycisku
                        }
                }
                else
                {
                     View.changeStatusStripText(error); ////wyświetlenie komunikatu o operacji na porcie wyświetlanego na przycisku
                     string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                     OnMenuPort(Mess);
                     return;
                }


                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error); ////wyświetlenie komunikatu o operacji na porcie wyświetlanego na przycisku
                }
            else
                View.changeStatusStripText(""); ////wyświetlenie komunikatu o operacji na porcie wyświetlanego na przycisku
            }

        /// <summary>
        /// Resets the form to default choices: ID 135, 115200 baud, no parity, the first stop-bit
        /// option, checkBoxAutopodmiana ticked, Read1, Conv1 and the area relay method. Nothing
        /// reaches the device until onZapiszClick runs.
        /// </summary>
        public void OnDomyslneClick()
            {
            View.textBoxAdresID.Text = "135";
            View.radioButton115200.Checked = true;
            View.radioButParNone.Checked = true;
            View.radioButStopB_0.Checked = true;
            View.checkBoxAutopodmiana.Checked = true;
            View.radioButRead1.Checked = true;
            View.radioButConv1.Checked = true;
            View.radioButtonRelayMethodeArea.Checked = true;
            }

        /// <summary>
        /// One SerialManager serves every operation and both workers, so only one of them can use
        /// the port at a time. That is why most entry points stop the monitor worker before opening
        /// the port.
        /// </summary>
        SerialManager serialMgr = new SerialManager(); //stworzenie instancji obslugi portu szeregowego
        /// <summary>
        /// Starting at -1, which is never a row index, makes the first TimeForPaintingTables call
        /// see a change and paint the table.
        /// </summary>
        int SelectedSensorSavedOld = -1; //wartość poprzedniego wybranego czuninka aby nie miał ciągłego odświeżania koloru
        int SelectedSensorSearchedOld = -1;


        #region MENU_POMOC

        /// <summary>
        /// Reads one input register at INPUT_ADR_FIRMWERE_VER and shows it divided by 100 with two
        /// decimals, so 123 appears as "v.1.23" with the current culture's separator. The monitor
        /// is stopped first and the port is closed at the end.
        /// </summary>
        public void showVersionDialog()
            {
            #region odbieranie wersji firmware z urządzenia
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(500);
                }
            string error = null; //zmienna zwrotna do otwierania i zamykania portu

            if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                View.changeStatusStripText(error);
            else
            {
                string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                OnMenuPort(Mess);
                return;
            }

            byte[] Send = new byte[8];
            byte[] Buffer = new byte[255];
            int addr = Constants.INPUT_ADR_FIRMWERE_VER;
            int length = 1;

            Frame.FrameInputRead(ref Send, addr, length);

            serialMgr.ClearBuffers();
            serialMgr.SendData(Send, 8); //wysłanie ramki
            Thread.Sleep(10);

            int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);

            // More than 2 bytes must arrive before the CRC is checked, and the check covers
            // exactly c bytes, the number actually received.
            if (c > 2)
                {
                if (Frame.CheckCRC(ref Buffer, c) == false)
                    {
                    View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                    }
                else
                    {
                    // Buffer[3] and Buffer[4] are the big-endian value of the single register,
                    // following the address, function and byte-count bytes. The result is kept in
                    // ParameterModel.FirmwareVersion.
                    ParameterModel.FirmwareVersion = Buffer[4] | Buffer[3] << 8;

                    // Dividing by 100.0 in double keeps the fraction, and "{0:N2}" always shows
                    // two decimals, so 120 becomes 1.20.
                    var result = string.Format("{0:N2}", ParameterModel.FirmwareVersion / 100.0);
                    MessageBox.Show("  v." + result, "Wersja firmware", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            else
                {
                MessageBox.Show("Brak odpowiedzi urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            if (serialMgr.zamknij_port(ref error) == false)
                View.changeStatusStripText(error); 
            #endregion

            }
        #endregion

        #region MENU_CZUJNIKI
        /// <summary>
        /// Czytanie parametrów czujnikóœ zapisanych w pamięci we wszystkich rejestrach 
        /// </summary>
        public bool wczytajCzujniki()
            {
            // Fourteen read requests are made, one per pass. The first if chain picks the address
            // and register count, and the second chain, after the reply, decides where the data
            // goes. Both chains and the write loop in OnSaveSensorsClick must use the same index
            // for the same block.
            for (int i = 0; i < 14; i++)
                {
                byte[] Send = new byte[8];
                byte[] Buffer = new byte[255];
                int addr = 0;
                int length = 0;


                if (i == 0)
                    {
                    // ROM codes need 320 bytes (8 per row across 40 rows), read as 64, 64 and 32
                    // registers. 164 and 228 are the starts of the second and third chunks, with
                    // 228 being 164 + 64.
                    addr = Constants.HOLDING_ADR_ROM_CODE;
                    length = 64;
                    }
                else if (i == 1)
                    {
                    addr = 164;
                    length = 64;
                    }
                else if (i == 2)
                    {
                    addr = 228;
                    length = 32;
                    }
                else if (i == 3)
                    {
                    addr = Constants.HOLDING_ADR_TEMP_RESOLUTION;
                    length = Constants.SENSORS_AMOUNT;
                    }
                else if (i == 4)
                    {
                    addr = Constants.HOLDING_ADR_TEMP_CORRECTION;
                    length = Constants.SENSORS_AMOUNT;
                    }
                else if (i == 5)
                    {
                    // Descriptions take 640 bytes, 16 per row, read as five chunks of 64
                    // registers. The literal starts 664, 728, 792 and 856 each lie 64 registers
                    // after the previous one.
                    addr = Constants.HOLDING_ADR_TEMP_DESCRIPTION;
                    length = 64;
                    }
                else if (i == 6)
                    {
                    addr = 664;
                    length = 64;
                    }
                else if (i == 7)
                    {
                    addr = 728;
                    length = 64;
                    }
                else if(i == 8)
                    {
                    addr = 792;
                    length = 64;
                    }
                else if (i == 9)
                    {
                    addr = 856;
                    length = 64;
                    }
                else if (i == 10)
                    {
                    addr = Constants.HOLDING_ADR_HUMI_CORRECTION;
                    length = Constants.SENSORS_AMOUNT;
                    }
                else if (i == 11)
                    {
                    addr = Constants.HOLDING_ADR_TEMP_ON_RELAY;
                    length = Constants.SENSORS_AMOUNT;
                    }
                else if (i == 12)
                    {
                    addr = Constants.HOLDING_ADR_TEMP_OFF_RELAY;
                    length = Constants.SENSORS_AMOUNT;
                    }
                else if(i == 13)
                    {
                    // Three registers, 6 bytes in all, hold the relay-assignment bit field that
                    // FillSensorsWithRelay decodes.
                    addr = Constants.HOLDING_ADR_SENSORS_RELAY_1_16;
                    length = 3;
                    }



                Frame.FrameHoldingRead(ref Send, addr, length);

                serialMgr.ClearBuffers();
                serialMgr.SendData(Send, 8); //wysłanie ramki
                Thread.Sleep(10);

                // Slow baud rates get 600 instead of 200. A 64-register reply is 133 bytes (3
                // header, 128 data, 2 CRC); at 2400 baud and 10 bits per byte that takes about 550
                // ms.
                long timeout = 200;
                if (Properties.Settings.Default.Port_BAUD == "2400" || Properties.Settings.Default.Port_BAUD == "4800")
                    {
                    timeout = 600;
                    }

                int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, timeout);
                // A reply of 2 bytes or fewer ends the whole read with false, leaving earlier
                // blocks already stored. A CRC failure only updates the status and moves on to the
                // next block, so that block keeps its old model data.
                if (c > 2)
                    {
                    if (Frame.CheckCRC(ref Buffer, c) == false)
                        {
                        View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                        }
                    else
                        {
                        if (i == 0)
                            {
                            // Data starts at offset 3, after the slave address, function code and
                            // byte count. Each chunk is placed at its own byte offset in the
                            // target array: 0, 128 and 256.
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.ROMkodyZapisane, 0, 128);
                            }
                        else if (i == 1)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.ROMkodyZapisane, 128, 128);
                            }
                        else if (i == 2)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.ROMkodyZapisane, 256, 64);
                            // ROM codes are shown only once the third chunk has arrived.
                            // SensorsSavedMonitAllowed is set here, which stops BW_do from calling
                            // this method again on every pass.
                            InvokeSafe(FillSavedSensorsCodes);
                            ParameterModel.SensorsSavedMonitAllowed = true;
                            }
                        else if (i == 3)
                            {
                            // InvokeSafe is used because BW_do also runs this method on its worker
                            // thread. 80 bytes are 40 two-byte registers, copied over the
                            // two-column model array row by row.
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.TempRozdzielczosc, 0, 80);
                            InvokeSafe(FillTempResolution);
                            }
                        else if (i == 4)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.TempKorekta, 0, 80);
                            InvokeSafe(FillTempCorrection);
                            View.changeStatusStripText("Odczytano parametry zapisanych czujników");
                            }
                        else if (i == 5)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.Descriptions, 0, 128);
                            }
                        else if (i == 6)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.Descriptions, 128, 128);
                            }
                        else if (i == 7)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.Descriptions, 256, 128);
                            }
                        else if (i == 8)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.Descriptions, 384, 128);
                            }
                        else if (i == 9)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.Descriptions, 512, 128);
                            // The description column is filled only after the fifth chunk
                            // completes the 640-byte array, so a failure midway never shows a mix
                            // of old and new names.
                            InvokeSafe(FillDescriptions);
                            View.changeStatusStripText("Odczytano Opisy czujników");
                            }
                        else if (i == 10)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.WilgocKorekta, 0, 80);
                            InvokeSafe(FillHumiCorrection);
                            View.changeStatusStripText("Odczytano parametry zapisanych czujników");
                            }
                        else if (i == 11)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.TempOnRelay, 0, 80);
                            InvokeSafe(FillTempRelayOn);
                            View.changeStatusStripText("Odczytano parametry zapisanych czujników");
                            }
                        else if (i == 12)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.TempOffRelay, 0, 80);
                            InvokeSafe(FillTempRelayOff);
                            View.changeStatusStripText("Odczytano parametry zapisanych czujników");
                            }
                        else if (i == 13)
                            {
                            // FillSensorsWithRelay swaps the bytes of Sensors_with_relay in place
                            // when it runs. getRelaysFromTable rewrites the whole field high byte
                            // first before any save, so the swapped state is never sent.
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.Sensors_with_relay, 0, 6);
                            InvokeSafe(FillSensorsWithRelay);
                            View.changeStatusStripText("Odczytano parametry zapisanych czujników");
                            }


                        }

                    }
                else
                    {
                    return false;
                    }

                }
            return true;
            }

        /// <summary>
        /// Menu wrapper around wczytajCzujniki: it stops the monitor, opens the port, reads all
        /// blocks and closes the port. A missing reply is reported once, even if earlier blocks
        /// were already stored and displayed.
        /// </summary>
        public void OnWczytCzuj1Click()
            {
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(500);
                }
            string error = null;
            if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                View.changeStatusStripText(error); 
            else
            {
                string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                OnMenuPort(Mess);
                return;
            }

            if (wczytajCzujniki() ==false)
                MessageBox.Show("Brak odpowiedzi urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

            if (serialMgr.zamknij_port(ref error) == false)
                View.changeStatusStripText(error); 
            }

        /// <summary>
        /// Writes the whole saved-sensors grid to the device. All nine table converters run first,
        /// and any failure closes the port and names the 1-based row. Then the same 14 register
        /// blocks that wczytajCzujniki reads are written back from the model.
        /// </summary>
        public void OnSaveSensorsClick()
            {
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(100);
                }
            string error = null;
            DialogResult WindowRes;
            if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                View.changeStatusStripText(error); 
            else
            {
                string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                OnMenuPort(Mess);
                return;
            }

            // Answering No skips all conversion and writing and goes straight to the close at the
            // end, so the port is opened and closed without any traffic.
            WindowRes = MessageBox.Show("Czy na pewno chcesz zapisać czujniki? Aktualnie zapisane czujniki zostaną nadpisane", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (WindowRes == DialogResult.Yes)
                {
                int nb = 0;
                // All converters share nb, and a converter writes it only when it fails. The
                // message therefore names the row reported by the converter that just failed.
                if (GetROMCodesFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Zły numer seryjny czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }

                if (GetTempCorrectionFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Zła wartość korrekcji temperatury czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }
                if (GetResolutionFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Niedozwolona wartość rozdzielczości czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }
                if (GetDescriptionsFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Niepoprawny format opisu czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }
                if (GetHumiCorrectionFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Zła wartość korrekcji wilgoci czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);                  
                    serialMgr.zamknij_port(ref error);
                    return;
                    }
                if (GetTempOnRelayFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Nie poprawna wartośc temperatury załączenia przekaźnikia z czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }
                if (GetTempOffRelayFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Nie poprawna wartośc temperatury wyłączenia przekaźnikia z czujnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }
                
                if (getRelaysFromTable(ref nb) == false)
                    {
                    MessageBox.Show("Coś nie tak z konfiguracjąnumeru przekaźnika nr: " + Convert.ToString(nb + 1), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    serialMgr.zamknij_port(ref error);
                    return;
                    }

                // Same block order, addresses and byte counts as the read loop in wczytajCzujniki.
                // Each block's bytes are copied out of the model into Data before framing.
                for (int i = 0; i < 14; i++)
                    {
                    byte[] Send = new byte[255];
                    byte[] Buffer = new byte[8];
                    byte[] Data = new byte[255];

                    int addr = 0;
                    int length = 0;

                    if (i == 0)
                        {
                        addr = Constants.HOLDING_ADR_ROM_CODE;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.ROMkodyZapisane, 0, Data, 0, 128);
                        }
                    else if (i == 1)
                        {
                        addr = 164;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.ROMkodyZapisane, 128, Data, 0, 128);
                        }
                    else if (i == 2)
                        {
                        addr = 228;
                        length = 32;
                        System.Buffer.BlockCopy(ParameterModel.ROMkodyZapisane, 256, Data, 0, 64);
                        }
                    else if (i == 3)
                        {
                        addr = Constants.HOLDING_ADR_TEMP_RESOLUTION;
                        length = Constants.SENSORS_AMOUNT;
                        System.Buffer.BlockCopy(ParameterModel.TempRozdzielczosc, 0, Data, 0, 80);
                        }
                    else if (i == 4)
                        {
                        addr = Constants.HOLDING_ADR_TEMP_CORRECTION;
                        length = Constants.SENSORS_AMOUNT;
                        System.Buffer.BlockCopy(ParameterModel.TempKorekta, 0, Data, 0, 80);
                        }
                    else if (i == 5)
                        {
                        addr = Constants.HOLDING_ADR_TEMP_DESCRIPTION;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.Descriptions, 0, Data, 0, 128);
                        }
                    else if (i == 6)
                        {
                        addr = 664;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.Descriptions, 128, Data, 0, 128);
                        }
                    else if (i == 7)
                        {
                        addr = 728;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.Descriptions, 256, Data, 0, 128);
                        }
                    else if (i == 8)
                        {
                        addr = 792;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.Descriptions, 384, Data, 0, 128);
                        }
                    else if (i == 9)
                        {
                        addr = 856;
                        length = 64;
                        System.Buffer.BlockCopy(ParameterModel.Descriptions, 512, Data, 0, 128);
                        }
                    else if (i == 10)
                        {
                        addr = Constants.HOLDING_ADR_HUMI_CORRECTION;
                        length = Constants.SENSORS_AMOUNT;
                        System.Buffer.BlockCopy(ParameterModel.WilgocKorekta, 0, Data, 0, 80);
                        }
                    else if (i == 11)
                        {
                        addr = Constants.HOLDING_ADR_TEMP_ON_RELAY;
                        length = Constants.SENSORS_AMOUNT;
                        System.Buffer.BlockCopy(ParameterModel.TempOnRelay, 0, Data, 0, 80);
                        }
                    else if (i == 12)
                        {
                        addr = Constants.HOLDING_ADR_TEMP_OFF_RELAY;
                        length = Constants.SENSORS_AMOUNT;
                        System.Buffer.BlockCopy(ParameterModel.TempOffRelay, 0, Data, 0, 80);
                        }
                    else if (i == 13)
                        {
                        addr = Constants.HOLDING_ADR_SENSORS_RELAY_1_16;
                        length = 3;
                        System.Buffer.BlockCopy(ParameterModel.Sensors_with_relay, 0, Data, 0, 6);
                        }

                    Frame.FrameHoldingSave(ref Send, addr, length, ref Data);
                     
                    serialMgr.ClearBuffers();
                    // A write-multiple frame is 9 bytes plus 2 per register. 64 registers give 137
                    // bytes and the 3-register relay block gives 15, both within the 255-byte Send
                    // buffer.
                    serialMgr.SendData(Send, length * 2 + 9); //wysłanie ramki
                    Thread.Sleep(100);

                    int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
                    // A missing or corrupt reply does not stop the loop, so later blocks are still
                    // written.
                    if (c > 0)
                        {
                        if (Frame.CheckCRC(ref Buffer, c) == false)
                            {
                            View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                            }
                        else
                            {
                            // After the third ROM block, the codes are redrawn from the model and
                            // saved-sensor monitoring is allowed, as in wczytajCzujniki.
                            if (i == 2)
                                {
                                View.changeStatusStripText("Zapisano numery seryjne czujników");
                                ParameterModel.SensorsSavedMonitAllowed = true;
                                FillSavedSensorsCodes();
                                }

                            else if (i == 3)
                                {
                                View.changeStatusStripText("Zapisano parametr rozdzielczość czujników");
                                }

                            else if (i == 4)
                                {
                                View.changeStatusStripText("Zapisano parametr korekcji czujników");
                                }
                            else if (i == 10)
                                {
                                // Redrawing from the model replaces each name cell with its stored
                                // 16-byte form, so a name longer than 16 bytes now appears cut.
                                FillDescriptions();
                                }
                            else if (i == 12)
                                {
                                FillDescriptions();
                                View.changeStatusStripText("Zapisano wszystkie dane");
                                }
                            }
                        }
                    }
                }
            if (serialMgr.zamknij_port(ref error) == false)
                View.changeStatusStripText(error); 
            }

        /// <summary>
        /// Zaynaj czujniki w pamięci tej polecenie także ustawia monitoring parametrów na true co powoduje natychmiast odczyt tych parametrów (je się nie da wyłączyć i ustawić w qick edit)
        /// </summary>
        public void OnSearchButClick()
            {
            // Asks the device to search its bus by writing one holding register. The results are
            // fetched later by TimeForReadingSensor when timerReadSearchedSensors fires.
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(100);
                }
            string error = null;
            if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                View.changeStatusStripText(error); 
            else
            {
                string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                OnMenuPort(Mess);
                return;
            }

            byte[] Send = new byte[11];
            byte[] Buffer = new byte[255];
            int addr = Constants.SEARCH_SENSORS_REGISTER;
            int length = 1;
            // data[0] and data[1] form the register value 0x0001, high byte first. The frame is 11
            // bytes: 9 plus 2 for one register.
            byte[] data = new byte[10];
            data[0] = 0;
            data[1] = 1;  //trzeba wysyłac pod tym adresem dowolne dane, aby urządzenie wykonywało polecenie szukania czujników

            Frame.FrameHoldingSave(ref Send, addr, length, ref data);

            serialMgr.ClearBuffers();
            serialMgr.SendData(Send, 11); //wysłanie ramki
            Thread.Sleep(100);

            int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
            if (c > 0)
                {
                if (Frame.CheckCRC(ref Buffer, c) == false)
                    {
                    View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                    }
                else
                    {
                    View.changeStatusStripText("Trwa wyszukiwanie czujników...");
                    // The timer is enabled only after a valid reply, so no results are fetched
                    // when the device did not acknowledge the search.
                    View.timerReadSearchedSensors.Enabled = true;
                    }
                }

            // The port is closed only if it is still open, covering the no-reply path as well.
            if (serialMgr.CzyOtwarty())
                {
                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error); 
                }

            }

        /// <summary>
        /// Zdarzenie uruchomienia licznika - zdarzenie wykonuje odczyt czujników z urządzenia i wyświetla, natowmiast timerem można ustawić cykliczność
        /// </summary>
        public void TimeForReadingSensor()
            {
            // The timer is switched off first, so each search produces one read-out rather than a
            // repeating one.
            View.timerReadSearchedSensors.Enabled = false;
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(100);
                }
            string error = null;
            if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                View.changeStatusStripText(error); 
            else
                {
                string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                OnMenuPort(Mess);
                return;
                }


            // Input registers 100, 164 and 228 (64, 64 and 32 registers) carry the found ROM codes
            // in the same layout as the saved codes. Register 0 carries the count of sensors
            // found.
            for (int i = 0; i < 4; i++)
                {
                byte[] Send = new byte[12];
                byte[] Buffer = new byte[255];
                int addr = 0;
                int length = 0;


                if (i == 0)
                    {
                    addr = 100;
                    length = 64;
                    }
                else if (i == 1)
                    {
                    addr = 164;
                    length = 64;
                    }
                else if (i == 2)
                    {
                    addr = 228;
                    length = 32;
                    }
                else if (i == 3)
                    {
                    addr = 0;
                    length = 1;
                    }

                Frame.FrameInputRead(ref Send, addr, length);

                serialMgr.ClearBuffers();
                serialMgr.SendData(Send, 8);
                Thread.Sleep(100);

                int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
                if (c > 0)
                    {
                    if (Frame.CheckCRC(ref Buffer, c) == false)
                        {
                        View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                        }
                    else
                        {
                        if (i == 0)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.ROMkodyWyszukane, 0, 128);
                            }
                        else if (i == 1)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.ROMkodyWyszukane, 128, 128);
                            }
                        else if (i == 2)
                            {
                            System.Buffer.BlockCopy(Buffer, 3, ParameterModel.ROMkodyWyszukane, 256, 64);
                            FillSearchedSensorsCodes();
                            FillSearchedSensorsNames();
                            // Setting SensorsSearchedMonitAllowed makes BW_do poll the searched
                            // readings on its next pass.
                            ParameterModel.SensorsSearchedMonitAllowed = true;
                            for (int d = 0; d < Constants.SENSORS_AMOUNT; d++)
                                {
                                // Cell background shows which value columns apply: white for
                                // readings the family provides, light grey for the rest. Unknown
                                // or empty slots get all three columns white.
                                switch (ParameterModel.ROMkodyWyszukane[d, 0])
                                    {
                                    case Constants.ROM_CODE_DS18S20:
                                        View.TabCzujWysz.Rows[d].Cells[3].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[4].Style.BackColor = Color.LightGray;
                                        View.TabCzujWysz.Rows[d].Cells[5].Style.BackColor = Color.LightGray;
                                        break;
                                    case Constants.ROM_CODE_DS18B20:
                                        View.TabCzujWysz.Rows[d].Cells[3].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[4].Style.BackColor = Color.LightGray;
                                        View.TabCzujWysz.Rows[d].Cells[5].Style.BackColor = Color.LightGray;
                                        break;
                                    case Constants.ROM_CODE_HUMI1N:
                                        View.TabCzujWysz.Rows[d].Cells[3].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[4].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[5].Style.BackColor = Color.LightGray;
                                        break;
                                    case Constants.ROM_CODE_PRES1N:
                                        View.TabCzujWysz.Rows[d].Cells[3].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[4].Style.BackColor = Color.LightGray;
                                        View.TabCzujWysz.Rows[d].Cells[5].Style.BackColor = Color.White;
                                        break;
                                    default:
                                        View.TabCzujWysz.Rows[d].Cells[3].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[4].Style.BackColor = Color.White;
                                        View.TabCzujWysz.Rows[d].Cells[5].Style.BackColor = Color.White;
                                        break;
                                    }

                                }
                            }
                        else if (i == 3)
                            {
                            // Buffer[4] is the low byte of register 0, so only the low 8 bits of
                            // the count are shown.
                            View.changeStatusStripText("Liczba znalezionych czujników: " + Convert.ToString(Buffer[4]));
                            }
                        }
                    }
                else
                    {
                    MessageBox.Show("Brak odpowiedzi urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The first missing reply shows an error and stops the remaining requests. The
                    // port is still closed below.
                    break;
                    }
                }

            if (serialMgr.CzyOtwarty())
                {
                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error); 
                }
            }
        #endregion

        #region ODCZYTYWANIE_PARAMETRÓW
        /// <summary>
        ///  funkcja wywołana po naciśnięciu przycisku online w celu zatrzymania lub wystartowania wątku odczytu
        /// </summary>
        public void OnOnlineClick()
            {
            // Toggles monitoring. A running worker is stopped; otherwise the port is opened and
            // BW_monit started. The port stays open for the worker and is closed in StopBW_Monit.
            try
                {
                serialMgr.ClearBuffers();
                if (View.BW_monit.IsBusy == true)
                    {
                    StopBW_Monit();
                    }
                else
                    {
                    string error = null;
                    if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)) == false)
                        {
                        View.changeStatusStripText(error); 
                        string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                        OnMenuPort(Mess);
                        return;
                        }

                        // RunWorkerAsync throws InvalidOperationException if the worker is still
                        // busy, for example when cancellation has not finished yet. The catch
                        // shows that message.
                        View.BW_monit.RunWorkerAsync();
                        // Bold fonts mark an active session, and StopBW_Monit restores the regular
                        // fonts from _fontRepository.
                        View.butOnline.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
                        for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                            {
                            View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
                            View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
                            }
                        View.changeStatusStripText("Trwa odczyt z czujników...");
                    }
                }
            catch (Exception e)
                {
                MessageBox.Show(e.Message, "Brak", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

        /// <summary>
        /// Runs on the worker thread until cancellation. If the saved configuration is not yet
        /// loaded, it loads it first. Each pass then polls the saved sensors' temperatures,
        /// relay-exceed bits and humidity, and the searched sensors' temperature, humidity and
        /// pressure.
        /// </summary>
        public void BW_do(object sender, DoWorkEventArgs e)
            {
            BackgroundWorker worker = sender as BackgroundWorker;
            // SendCounter counts consecutive requests with no reply, across both sections. Any
            // reply resets it, and the fifth miss in a row stops monitoring.
            int SendCounter = 0;
            while (!worker.CancellationPending)
                {
                if (ParameterModel.SensorsSavedMonitAllowed == false)
                {
                    // wczytajCzujniki is retried on every pass until it completes the ROM codes. A
                    // missing reply during that load stops monitoring at once.
                    if (wczytajCzujniki() == false)
                        {
                        Thread.Sleep(100);
                        StopBW_Monit();
                        Thread.Sleep(100);
                        View.changeStatusStripText("Brak odpowiedzi urządzenia");
                        return;
                        }
                }

             

                byte[] Send = new byte[8];
                byte[] Buffer = new byte[255];

                #region czytanie parametrów czujników
                if (ParameterModel.SensorsSavedMonitAllowed)
                    {
                    // Pass 0 reads temperatures, pass 1 the 3-register relay-exceed field, and
                    // pass 2 humidity. The values set before the switch equal case 0.
                    for (int i = 0; i < 3; i++)
                        {
                        int addr = Constants.INPUT_ADR_TEMPERATURE; int length = Constants.SENSORS_AMOUNT;
                        switch (i)
                            {
                            case 0:
                                addr = Constants.INPUT_ADR_TEMPERATURE;
                                length = Constants.SENSORS_AMOUNT;
                                break;

                            case 1:
                                addr = Constants.INPUT_ADR_REL_EXCEEDING_TEMP_1_16;
                                length = 3;
                                break;

                            case 2:
                                addr = Constants.INPUT_ADR_HUMIDITY;
                                length = Constants.SENSORS_AMOUNT;
                                break;
                            }


                        Frame.FrameInputRead(ref Send, addr, length);

                        serialMgr.ClearBuffers();
                        serialMgr.SendData(Send, 8); //wysłanie ramki
                        // The two sleeps give a 160 ms pause before waiting for the reply.
                        Thread.Sleep(150);
                        Thread.Sleep(10);

                        long timeout = 200;
                        if (Properties.Settings.Default.Port_BAUD == "2400" || Properties.Settings.Default.Port_BAUD == "4800")
                            {
                            timeout = 600;
                            }

                        int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, timeout);
                        if (c > 0)
                            {
                            SendCounter = 0;
                            // A bad CRC breaks out of the saved-sensor loop, skipping the
                            // remaining saved reads until the next pass.
                            if (Frame.CheckCRC(ref Buffer, c) == false)
                                {
                                View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                                break;
                                }
                            else
                                {

                                switch (i)
                                    {
                                    case 0:
                                        System.Buffer.BlockCopy(Buffer, 3, ParameterModel.SavedSensors_TempValue, 0, 80);
                                        InvokeSafe(FillTemperatureSavedSensors);
                                        break;

                                    case 1:
                                        System.Buffer.BlockCopy(Buffer, 3, ParameterModel.RelayExceedStatus, 0, 6);
                                        // ColorRelayExceeding(1) paints exceeded rows OrangeRed
                                        // while monitoring runs. recolorTabZapisane turns them
                                        // LightCoral when monitoring stops.
                                        InvokeSafe(() => ColorRelayExceeding(1));
                                        break;

                                    case 2:
                                        System.Buffer.BlockCopy(Buffer, 3, ParameterModel.SavedSensors_HumiValue, 0, 80);
                                        InvokeSafe(FillHumiditySavedSensors);
                                        break;
                                    }
                                Thread.Sleep(100);
                                }
                            }
                        else
                            {
                            SendCounter++;
                            // Five consecutive misses stop monitoring from this thread.
                            // StopBW_Monit requests cancellation and closes the port, and the
                            // return then ends the worker.
                            if (SendCounter == 5)
                                {
                                Thread.Sleep(100);
                                StopBW_Monit();
                                Thread.Sleep(100);
                                View.changeStatusStripText("Wyłączono odczyt z czujników z powodu braku odpowiedzi na 5 zapytań");
                                return;
                                }
                            }
                        }
                    }
                Thread.Sleep(100);
                #endregion

                #region czytanie wartości wyszukanych czujników
                if (ParameterModel.SensorsSearchedMonitAllowed)
                    {
                    for (int i = 0; i < 3; i++)
                        {
                        // All three searched blocks are SENSORS_AMOUNT registers long; only the
                        // start address changes between passes.
                        int addr = Constants.INPUT_ADR_TEMPERATURE_SEARCHED;
                        int length = Constants.SENSORS_AMOUNT;
                        switch (i)
                            {
                            case 0:
                                addr = Constants.INPUT_ADR_TEMPERATURE_SEARCHED;
                                break;

                            case 1:
                                addr = Constants.INPUT_ADR_HUMIDITY_SEARCHED;
                                break;

                            case 2:
                                addr = Constants.INPUT_ADR_PRESSURE_SEARCHED;
                                break;
                            }

                        Frame.FrameInputRead(ref Send, addr, length);

                        serialMgr.ClearBuffers();
                        serialMgr.SendData(Send, 8); //wysłanie ramki
                        Thread.Sleep(150);

                        // This wait uses 200 at every baud rate, and a CRC failure here only
                        // updates the status without leaving the loop.
                        int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
                        if (c > 0)
                            {
                            SendCounter = 0;
                            if (Frame.CheckCRC(ref Buffer, c) == false)
                                {
                                View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                                }
                            else
                                {

                                switch (i)
                                    {
                                    case 0:
                                        System.Buffer.BlockCopy(Buffer, 3, ParameterModel.SearchedSensors_TempValue, 0, 80);
                                        InvokeSafe(FillTemperatureSearchedSensors);
                                        break;

                                    case 1:
                                        System.Buffer.BlockCopy(Buffer, 3, ParameterModel.SearchedSensors_HumiValue, 0, 80);
                                        InvokeSafe(FillHumiditySearchedSensors);
                                        break;

                                    case 2:
                                        System.Buffer.BlockCopy(Buffer, 3, ParameterModel.SearchedSensors_PresValue, 0, 80);
                                        InvokeSafe(FillPressureSearchedSensors);
                                        break;
                                    }
                                }
                            Thread.Sleep(100);
                            }
                        else
                            {
                            SendCounter++;
                            if (SendCounter == 5)
                                {
                                Thread.Sleep(100);
                                StopBW_Monit();
                                Thread.Sleep(100);
                                View.changeStatusStripText("Wyłączono odczyt z czujników z powodu braku odpowiedzi na 5 zapytań");
                                return;
                                }
                            }
                        }
                    }
                #endregion

                // With neither table loaded, the worker asks the user to read sensors and stops
                // itself after one second.
                if (ParameterModel.SensorsSearchedMonitAllowed == false && ParameterModel.SensorsSavedMonitAllowed == false)
                    {
                    View.changeStatusStripText("Wczytaj czujniki");
                    Thread.Sleep(1000);
                    StopBW_Monit();
                    }


                }
            }

        /// <summary>
        /// procedura kończca wątek odczytu czujników wywołana gdy użytkownik naciśnie przycisk Online
        /// </summary>
        private void StopBW_Monit()
        {
            // Called from both the UI thread and the worker thread, so control changes go through
            // InvokeSafe or SetFontSafe. Relay highlights are softened first; then cancellation is
            // requested and the port is closed.
            InvokeSafe(this.recolorTabZapisane);
            // CancelAsync only sets CancellationPending, and the worker leaves its while loop at
            // its next check. The 100 ms pause comes before the port is closed.
            View.BW_monit.CancelAsync();
            Thread.Sleep(100);
            string error = null;
            if (serialMgr.CzyOtwarty())
            {
                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error);
            }
            SetFontSafe(View.butOnline, _fontRepository.GetButtonOnlineFont());

            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
            {
                SetFontSafe(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE], _fontRepository.GetCellFont());
                SetFontSafe(View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY], _fontRepository.GetCellFont());
            }
            View.changeStatusStripText("Monitoring temperatury wyłączony");
        }
        /// <summary>
        /// The test uses View.InvokeRequired. BeginInvoke queues the change and returns at once, so
        /// the font is applied later on the UI thread.
        /// </summary>
        private void SetFontSafe(Control control, Font font)
            {
            if (View.InvokeRequired)
                {
                View.BeginInvoke(new Action(() => control.Font = font));
                }
            else
                control.Font = font;
            }
        /// <summary>
        /// A grid cell is not a Control, so the same test on View decides whether the cell style's
        /// font is set directly or through BeginInvoke.
        /// </summary>
        private void SetFontSafe(DataGridViewCell cell, Font font)
            {
            if (View.InvokeRequired)
                {
                View.BeginInvoke(new Action(() => cell.Style.Font = font));
                }
            else
                cell.Style.Font = font;
            }
        /// <summary>
        /// Runs the action directly on the UI thread; otherwise it posts it with BeginInvoke and
        /// does not wait. A posted Fill method reads the model when it runs, not when it was
        /// posted.
        /// </summary>
        private void InvokeSafe(Action action)
            {
            if (View.InvokeRequired)
                View.BeginInvoke(action);
            else
                action();
            }
        #endregion

        #region KOLOROWANIE_TABEL
        /// <summary>
        /// czasowo wywoływana procedura służąca do kolorowania tabel zapisanych i wyszukanych czujników
        /// </summary>
        public void TimeForPaintingTables()
            {
            // Called by a timer. Each table is repainted only when its selected row changed since
            // the last call, so row colours are not reset on every tick.
            if (SelectedSensorSearchedOld != ParameterModel.SearchedSelectedSensor)
                {
                SelectedSensorSearchedOld = ParameterModel.SearchedSelectedSensor;

                for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                    {
                    // A first ROM byte of 0xFF marks an empty slot, painted light grey; other rows
                    // are painted white before the selected row is highlighted.
                    if (ParameterModel.ROMkodyWyszukane[i, 0] == 0xFF)
                        View.TabCzujWysz.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    else
                        View.TabCzujWysz.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                // SearchedSelectedSensor must be a row index inside the grid, or the Rows indexer
                // throws ArgumentOutOfRangeException.
                View.TabCzujWysz.Rows[ParameterModel.SearchedSelectedSensor].DefaultCellStyle.BackColor = SystemColors.MenuHighlight;

                }

            if (SelectedSensorSavedOld != ParameterModel.SavedSelectedSensor)
                {
                SelectedSensorSavedOld = ParameterModel.SavedSelectedSensor;

                for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                    {
                    if (ParameterModel.ROMkodyZapisane[i, 0] == 0xFF)
                        View.TabCzujnikiWPamieci.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    else
                        View.TabCzujnikiWPamieci.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }

                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].DefaultCellStyle.BackColor = SystemColors.MenuHighlight;
                }
            }

        /// <summary>
        /// For every saved row, parses the code cell back into eight bytes and compares them with
        /// ROMkodyZapisane. Any difference, over-long text or parse failure paints the row's text
        /// red, marking codes that differ from the model's last read or saved state.
        /// </summary>
        public void TimeToCheckTables()
        {
            for (int j = 0; j < Constants.SENSORS_AMOUNT; j++)
            {
                bool flag = false;
                byte[] toCheck = new byte[8];
                try
                {
                    // A null cell makes ToString throw, and the catch turns that into a red row
                    // like any other parse failure.
                    string tmp = View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value.ToString();
                    tmp = tmp.Replace(" ", "");
                    if (tmp.Length > 16)
                    {
                        flag = true;
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        toCheck[i] = byte.Parse(tmp.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                        if (toCheck[i] != ParameterModel.ROMkodyZapisane[j, i])
                        {
                            flag = true;
                        }
                    }

                }
                catch
                {
                    flag = true;
                }

                if (flag == true)
                {
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Style.ForeColor = Color.Red;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.ForeColor = Color.Red;

                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Style.BackColor = Color.White;
                }
                else
                {
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Style.ForeColor = Color.Black;
                    View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.ForeColor = Color.Black;

                    // Matching rows get black text and a background chosen by family byte: grey
                    // for reading columns the sensor type lacks, white for those it has. An
                    // unknown family greys all three columns.
                    switch (ParameterModel.ROMkodyZapisane[j, 0])
                    {
                        case Constants.ROM_CODE_DS18S20:
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.BackColor = Color.White;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.BackColor = Color.LightGray;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Style.BackColor = Color.LightGray;
                            break;

                        case Constants.ROM_CODE_DS18B20:
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.BackColor = Color.White;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.BackColor = Color.LightGray;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Style.BackColor = Color.LightGray;
                            break;

                        case Constants.ROM_CODE_HUMI1N:
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.BackColor = Color.White;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.BackColor = Color.White;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Style.BackColor = Color.White;
                            break;

                        case Constants.ROM_CODE_PRES1N:
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.BackColor = Color.White;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.BackColor = Color.LightGray;
                            break;

                        default:
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Style.BackColor = Color.LightGray;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Style.BackColor = Color.LightGray;
                            View.TabCzujnikiWPamieci.Rows[j].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Style.BackColor = Color.LightGray;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the relay-exceed field the same way as FillSensorsWithRelay: an in-place byte
        /// swap per register, then bits least significant first. It then colours the ID, relay and
        /// both threshold cells of each set row; col 1 picks OrangeRed and any other value
        /// LightCoral. Each call swaps RelayExceedStatus again, so it relies on BW_do copying fresh
        /// bytes before every call.
        /// </summary>
        public void ColorRelayExceeding(int col)
        {
            byte[,] toRazem = ParameterModel.RelayExceedStatus;
            // Zmiana kolejności tablic przekaznikniów żeby beło zgodne z numeracją w pamięci i w programie plc
            for (int i = 0; i < 3; i++)
            {
                byte temp;
                temp = toRazem[i, 0];
                toRazem[i, 0] = toRazem[i, 1];
                toRazem[i, 1] = temp;
            }

            Dictionary<int, bool> listOfRelays = new Dictionary<int, bool>();
            int nb = 0;
            foreach (byte one in toRazem)
                {
                for (int i = 0; i < 8; i++)
                    {
                    var bit = Convert.ToBoolean(one & (1 << i));
                    listOfRelays[nb] = bit;
                    nb++;
                    }
                }
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                Color tocolor = Color.LightCoral;
                if(col == 1)
                    {
                    tocolor = Color.OrangeRed;
                    }
                else
                    {
                    tocolor = Color.LightCoral;
                    }
                if (listOfRelays[i])
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_ID].Style.BackColor = tocolor;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Style.BackColor = tocolor;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Style.BackColor = tocolor;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Style.BackColor = tocolor;
                    }
                else
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_ID].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Style.BackColor = Color.White;
                    }
                }
            }

        /// <summary>
        /// Keyed on the ID cell colour: an OrangeRed row becomes LightCoral and every other row is
        /// cleared to white. StopBW_Monit calls this so rows that were exceeded when monitoring
        /// stopped stay tinted in the softer colour.
        /// </summary>
        public void recolorTabZapisane()
            {
            for (int i = 0; i < Constants.SENSORS_AMOUNT; i++)
                {
                if (View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_ID].Style.BackColor == Color.OrangeRed)
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_ID].Style.BackColor = Color.LightCoral;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Style.BackColor = Color.LightCoral;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Style.BackColor = Color.LightCoral;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Style.BackColor = Color.LightCoral;
                    }
                else
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_ID].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Style.BackColor = Color.White;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Style.BackColor = Color.White;
                    }
                }
            }
        #endregion

        #region przgotowanie tabelki zapisanych czujników

        /// <summary>
        /// procedura obsługująca kliknięcie mysza na tabeli zapisanych czujników
        /// </summary>
        public void SavedTabMouseDown(object sender, DataGridViewCellMouseEventArgs e)
            {
            // Any click on a row selects it, and a right-click also opens a menu at the pointer.
            // e.X and e.Y are relative to the cell, so they are added to the cell's display
            // location.
            if (e.RowIndex >= 0 && e.RowIndex <= Constants.SENSORS_AMOUNT)
                {
                SetChosedSavedSensor(e.RowIndex);
                if (e.Button == MouseButtons.Right)
                    {
                    ContextMenuStrip m = new ContextMenuStrip();
                    m.Items.Add("Przenieś wyżej").Name = "Up";
                    m.Items.Add("Przenieś niżej").Name = "Down";
                    m.Items.Add("Usuń").Name = "Del";
                    var w = ((DataGridView)sender).GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location;
                    w.X += e.X;
                    w.Y += e.Y;
                    m.Show((DataGridView)sender, w);
                    // A new menu is created per click. The Closed handler posts Dispose with
                    // BeginInvoke, so disposal runs after the handler has returned.
                    m.ItemClicked += new ToolStripItemClickedEventHandler(SavedTab_contex_Clicked);
                    // Without the dispose, every right-click would leave a ContextMenuStrip alive.
                    m.Closed += (s, a) => View.BeginInvoke(new Action(m.Dispose));
                    }
                }
            }

        // procedura obłsugująca kliknięcie na menu popup w tabelce zapisanych czujników
        public void SavedTab_contex_Clicked(object sender, ToolStripItemClickedEventArgs e)
            {
            // Dispatch uses the Name given to each item, not its visible caption.
            switch (e.ClickedItem.Name)
                {
                case "Del":
                    delSensor(ParameterModel.SavedSelectedSensor);
                    break;
                case "Up":
                    // Up and Down return whether a move happened; either way the status text is
                    // cleared.
                    if (UpSensor())
                        {
                        }
                    View.changeStatusStripText("");
                    break;
                case "Down":
                    if (DownSensor())
                        {

                        }
                    View.changeStatusStripText("");
                    break;
                default:
                    break;
                }
            }

        /// <summary>
        /// Records the clicked searched row in the model. A right-click offers adding that row, or
        /// copying every searched row over the saved grid.
        /// </summary>
        public void SearchedTabMouseDown(object sender, DataGridViewCellMouseEventArgs e)
            {
            if (e.RowIndex >= 0 && e.RowIndex <= Constants.SENSORS_AMOUNT)
                {
                ParameterModel.SearchedSelectedSensor = e.RowIndex;
                if (e.Button == MouseButtons.Right)
                    {
                    ContextMenuStrip m = new ContextMenuStrip();
                    m.Items.Add("Dodaj").Name = "Add";
                    m.Items.Add("Dodaj wszystkie").Name = "Add_all";
                    var w = ((DataGridView)sender).GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location;
                    w.X += e.X;
                    w.Y += e.Y;
                    m.Show((DataGridView)sender, w);
                    m.ItemClicked += new ToolStripItemClickedEventHandler(SearchedTab_contex_Clicked);
                    m.Closed += (s, a) => View.BeginInvoke(new Action(m.Dispose));
                    }
                }
            }

        public void SearchedTab_contex_Clicked(object sender, ToolStripItemClickedEventArgs e)
            {
            switch (e.ClickedItem.Name)
                {
                case "Add":
                    addSensor(ParameterModel.SearchedSelectedSensor);
                    break;
                case "Add_all":
                    SearchedToSaved();
                    break;
                }
            }

        /// <summary>
        /// Adds the row stored by SearchedTabMouseDown rather than e.RowIndex; the mouse-down of
        /// the same click sets it.
        /// </summary>
        public void TabSearched_CellDoubleClicked(object sender, DataGridViewCellEventArgs e)
            {
            if (e.RowIndex >= 0 && e.RowIndex <= Constants.SENSORS_AMOUNT)
                {
                addSensor(ParameterModel.SearchedSelectedSensor);
                }
            }

        /// <summary>
        /// Removes a row from the grid by copying every following row one place up, then fills row
        /// 39 with a placeholder: code FF in all eight bytes, which addSensor and
        /// TimeForPaintingTables treat as empty, a default name, 0,5°C resolution, zero
        /// corrections, relay off, and 8000/7500 thresholds. Only grid cells change; the model and
        /// device change when the grid is saved.
        /// </summary>
        public void delSensor(int SensorNb)
            {
            if (SensorNb >= 0 && SensorNb <= Constants.SENSORS_AMOUNT)
                {
                // Column 0, the ID, is not copied, so row numbers stay in place while the contents
                // move up.
                for (int i = SensorNb; i < 39; i++)
                    {
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value;
                    View.TabCzujnikiWPamieci.Rows[i].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value = View.TabCzujnikiWPamieci.Rows[i + 1].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value;

                    }
                // An eight-byte FF code parses cleanly in GetROMCodesFromTable, so the placeholder
                // row can be saved like any other.
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value = "FF FF FF FF FF FF FF FF";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value = "Opis dodany";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,5°C";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value = 0;
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value = false;
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value = "8000";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value = "7500";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value = 0;
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "";
                View.TabCzujnikiWPamieci.Rows[39].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value = 0;


                // The message uses SavedSelectedSensor, which equals SensorNb when the call comes
                // from the context menu.
                View.changeStatusStripText("Usunięto czujnik z pozycji " + Convert.ToString(ParameterModel.SavedSelectedSensor + 1));
                }
            }

        /// <summary>
        /// Copies the selected searched sensor into the first free saved row. A searched slot whose
        /// family byte is 0xFF or 0x00 is refused with a status message.
        /// </summary>
        public void addSensor(int SensorNb)
            {
            if (ParameterModel.ROMkodyWyszukane[SensorNb, 0] == 255 || ParameterModel.ROMkodyWyszukane[SensorNb, 0] == 0)
                {
                View.changeStatusStripText("Brak czujnika na wybranej pozycji. Wybierz inny czujnik.");
                }
            else
                {
                byte B1 = 0; int i1 = 0;
                // A saved row counts as free when its code cell is null or its first byte is FF or
                // 00. Rows whose text cannot be parsed are skipped, not taken.
                for (i1 = 0; i1 < Constants.SENSORS_AMOUNT; i1++)
                    {
                    if (View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value == null)
                        break;
                    try
                        {
                        string tmp = View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value.ToString();
                        tmp = tmp.Replace(" ", "");
                        B1 = byte.Parse(tmp.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        if (B1 == 255 || B1 == 0)
                            break;
                        }
                    catch
                        {
                        }
                    }

                // When the loop runs out, every row is occupied and nothing is copied.
                if (i1 >= Constants.SENSORS_AMOUNT)
                    {
                    MessageBox.Show("Brak miejsca na kolejny czujnik", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                else
                    ParameterModel.SavedSelectedSensor = i1;

                // Code and name come from the searched row at SearchedSelectedSensor. Readings are
                // cleared and corrections reset, while the relay tick and thresholds already in
                // that row are kept.
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value = View.TabCzujWysz.Rows[ParameterModel.SearchedSelectedSensor].Cells[1].Value;
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value = View.TabCzujWysz.Rows[ParameterModel.SearchedSelectedSensor].Cells[2].Value;
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "";
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "";
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "";
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,5°C";
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value = 0;
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value = 0;
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value = 0;
                View.changeStatusStripText("Wyszukany czujnik nr " + Convert.ToString(ParameterModel.SearchedSelectedSensor + 1) + " wpisano na pozycję " + Convert.ToString((ParameterModel.SavedSelectedSensor + 1)));
                }
            }

        /// <summary>
        /// Przesunięcie tabeli zapisanych czujników o jedną pozycje w górę
        /// </summary>
        public bool UpSensor()
            {
            // Swaps columns 1 to COLUMN_NB_SAVED_SENSORS_PRESS_CORE with the row above and moves
            // the selection with them; row 0 cannot move up. Example: with row 5 selected, rows 5
            // and 4 exchange contents and row 4 becomes selected.
            if (ParameterModel.SavedSelectedSensor <= 0 || ParameterModel.SavedSelectedSensor > Constants.SENSORS_AMOUNT)
                return false;

            for (int i = 1; i <= COLUMN_NB_SAVED_SENSORS_PRESS_CORE; i++)
                {
                object temp = View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[i].Value;
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[i].Value = View.TabCzujnikiWPamieci.Rows[(ParameterModel.SavedSelectedSensor - 1)].Cells[i].Value;
                View.TabCzujnikiWPamieci.Rows[(ParameterModel.SavedSelectedSensor - 1)].Cells[i].Value = temp;
                }
            SetChosedSavedSensor(ParameterModel.SavedSelectedSensor - 1);
            View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Selected = true;
            return true;
            }

        /// <summary>
        /// Przesunięcie tabeli zapisanych czujników o jedną pozycje w dół
        /// </summary>
        public bool DownSensor()
            {
            // Mirror of UpSensor: it swaps with the row below, and row 39 cannot move down.
            if (ParameterModel.SavedSelectedSensor < 0 || ParameterModel.SavedSelectedSensor >= 39)
                return false;

            for (int i = 1; i <= COLUMN_NB_SAVED_SENSORS_PRESS_CORE; i++)
                {
                object temp = View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[i].Value;
                View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Cells[i].Value = View.TabCzujnikiWPamieci.Rows[(ParameterModel.SavedSelectedSensor + 1)].Cells[i].Value;
                View.TabCzujnikiWPamieci.Rows[(ParameterModel.SavedSelectedSensor + 1)].Cells[i].Value = temp;
                }
            SetChosedSavedSensor(ParameterModel.SavedSelectedSensor + 1);
            View.TabCzujnikiWPamieci.Rows[ParameterModel.SavedSelectedSensor].Selected = true;
            return true;
            }

        public void TabSaved_CellDoubleClicked(object sender, DataGridViewCellEventArgs e)
            {
            if (e.RowIndex >= 0 && e.RowIndex <= Constants.SENSORS_AMOUNT)
                {
                int Index = e.RowIndex;
                while (Index < 39)
                    {
                    Index++;
                    }
                }
            }

        /// <summary>
        /// Overwrites every saved row with whatever the searched row of the same index holds. It
        /// resets corrections, the relay tick and the 8000/7500 thresholds to the same defaults
        /// delSensor uses.
        /// </summary>
        public void SearchedToSaved()
            {
            for (int i1 = 0; i1 < Constants.SENSORS_AMOUNT;  i1++)
                    {
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value = View.TabCzujWysz.Rows[i1].Cells[1].Value;
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value = View.TabCzujWysz.Rows[i1].Cells[2].Value;
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value = "";
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value = "0,5°C";
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value = 0;
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value = false;
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value = "8000";
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value = "7500";
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value = "";
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value = 0;
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_PRESSURE].Value = "";
                    View.TabCzujnikiWPamieci.Rows[i1].Cells[COLUMN_NB_SAVED_SENSORS_PRESS_CORE].Value = 0;

                    }
            View.changeStatusStripText("Przepisano 40 czyjników");
            }

        /// <summary>
        /// Wybór czujnika w tabeli zapisanych czujników
        /// </summary>
        public bool SetChosedSavedSensor(int SensorNb)
            {
            // Stores the selection in the model and refuses negative indices.
            // TimeForPaintingTables highlights the new row on its next tick because the stored
            // value changed.
            if (SensorNb < 0 || SensorNb > Constants.SENSORS_AMOUNT)
                return false;

            ParameterModel.SavedSelectedSensor = SensorNb;
            return true;
            }
        #endregion

        #region MENU_EXCEL

        /// <summary>
        /// Funkcja pobiera z repozytorium czujników listę i przekazuje ją do zsapisania w pliku CSV
        /// wyboerany jest plik do zapisu
        /// </summary>
        public void SaveToCSV()
            {
            // The grid is copied into the repository first, so the file reflects what is on
            // screen, including unsaved edits. The file is written only if the user confirms a
            // file name.
            UpdateSensorRepository();
            IEnumerable<Sensor> _sensors = _sensorRepository.GetAll();

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "(*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {

                SaveToCSVService _csv = new SaveToCSVService(saveFileDialog.FileName, _sensors);
                _csv.Save();
                }
            }

        /// <summary>
        /// Pozwala na odczytanie danych o czujnikach
        /// </summary>
        public void LoadFromCSV()
            {
            // A null result from ReadFromCSV means the file lacked the expected structure.
            // Otherwise the repository is replaced and the grid rebuilt from it; nothing is sent
            // to the device.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "(*.csv)|*.csv";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                {

                ReadFromCSV _csv = new ReadFromCSV(openFileDialog.FileName);
                IEnumerable<Sensor> sensors = _csv.Read();
                if (sensors == null)
                    {
                    MessageBox.Show("Nieprawidłowa struktura pliku CSV.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                else
                    {
                    _sensorRepository.Update(sensors);
                    UpdateTable();
                    }

                }
            }

        /// <summary>
        /// Kopiuje dane z tabeli zapisanych czujników do repozytorium czujników
        /// </summary>
        private void UpdateSensorRepository()
            {
            // Builds one Sensor per grid row and replaces the repository contents with that list.
            List<Sensor> temp = new List<Sensor>();
            // The pending edit is committed first, so a cell still being edited is included.
            View.TabCzujnikiWPamieci.CommitEdit(DataGridViewDataErrorContexts.Commit);
            View.TabCzujnikiWPamieci.EndEdit();
            foreach (object tabSens in View.TabCzujnikiWPamieci.Rows)
                {
                Sensor sensor = new Sensor();
                DataGridViewRow rows = tabSens as DataGridViewRow;
                sensor.Id = Convert.ToInt32(rows.Cells[COLUMN_NB_SAVED_SENSORS_ID].Value);
                // Each of these cells must hold a value, because ToString on a null Value throws
                // NullReferenceException. The relay column uses Convert.ToBoolean, which treats
                // null as false.
                sensor.SerialNumber = rows.Cells[COLUMN_NB_SAVED_SENSORS_CODES].Value.ToString();
                sensor.Name = rows.Cells[COLUMN_NB_SAVED_SENSORS_NAMES].Value.ToString();
                sensor.Temperature = rows.Cells[COLUMN_NB_SAVED_SENSORS_TEMPERATURE].Value.ToString();
                sensor.TemperatureResolution = rows.Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_RESOLU].Value.ToString();
                sensor.TemperatureCorrection = rows.Cells[COLUMN_NB_SAVED_SENSORS_TEMPER_CORE].Value.ToString();
                sensor.Relay = Convert.ToBoolean(rows.Cells[COLUMN_NB_SAVED_SENSORS_RELAY].Value);
                sensor.RelaySetOn = rows.Cells[COLUMN_NB_SAVED_SENSORS_RELAY_ON_TEMP].Value.ToString();
                sensor.RelaySetOff = rows.Cells[COLUMN_NB_SAVED_SENSORS_RELAY_OFF_TEMP].Value.ToString();
                sensor.Humidity = rows.Cells[COLUMN_NB_SAVED_SENSORS_HUMIDITY].Value.ToString();
                sensor.HumidityCorrection = rows.Cells[COLUMN_NB_SAVED_SENSORS_HUMIDI_CORE].Value.ToString();
                temp.Add(sensor);
                }
            _sensorRepository.Update(temp);
            }
        /// <summary>
        /// Zastępuje tablicę zapisaych czujników danymi z repozytorium
        /// </summary>
        private void UpdateTable()
            {
            // Rebuilds the grid row by row from the repository, assigning Sensor properties to
            // cells in the order GetProperties returns them. That order must match the column
            // order, starting with the ID column.
            IEnumerable<Sensor> sensors = _sensorRepository.GetAll();
            View.TabCzujnikiWPamieci.Rows.Clear();
            int cnt = 0;
            foreach (Sensor sens in sensors)
                {
                View.TabCzujnikiWPamieci.Rows.Add();
                int inner = 0;
                foreach (PropertyInfo pr in sens.GetType().GetProperties())
                    {
                    View.TabCzujnikiWPamieci.Rows[cnt].Cells[inner].Value = pr.GetValue(sens);
                    inner++;
                    }
                cnt++;
                }
            }
        #endregion

        #region MENU_WIFI

        /// <summary>
        /// Zbiera dane tabeli i zapisuje je w tabeli modbus holding register w mikrokontrolerze
        /// </summary>
        public void butWIFISet()
        {
            // While the Wi-Fi worker runs it owns the port, so the save is requested through a
            // flag and carried out on the worker's next pass. Otherwise the port is opened, the
            // save runs here and the port closes.
            if (View.BW_monit.IsBusy == true)
            {
                StopBW_Monit();
                Thread.Sleep(100);
            }



            if (View.BW_WiFI_monit.IsBusy == true)
            {
                SaveCredentialsInBWFlag = true;
            }
            else
            {
                string error = null;
                if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                    View.changeStatusStripText(error);
                else
                {
                  
                    string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                    OnMenuPort(Mess);
                    return;
                }
                if (SaveWiFiCredentials() == false)
                    MessageBox.Show("Brak odpowiedzi urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);


                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error);


            }
        }
        /// <summary>
        /// Returns true when the user declines, so callers show no error in that case.
        /// </summary>
        public bool SaveWiFiCredentials()
        {
            DialogResult WindowRes;
            WindowRes = MessageBox.Show("Czy na pewno chcesz zapisać parametry sieci Wi-Fi? Aktualnie zapisane dane zostaną nadpisane", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (WindowRes == DialogResult.Yes)
            {
                // SSID has room for 96 bytes, but only the first 32 are placed in the frame.
                byte[] SSID = new byte[32 * 3];
                byte[] PASS = new byte[64];

                // At least one of SSID or password must be non-empty. The text is encoded as
                // Windows-1250 and cut to 32 SSID bytes and 64 password bytes, padded with zeros.
                if (View.textBoxSSID.Text != "" || View.textBoxPASS.Text != "")
                {
                    try
                    {
                        byte[] b = Encoding.GetEncoding("Windows-1250").GetBytes(View.textBoxSSID.Text);
                        if (b.Length <= 32)
                            Buffer.BlockCopy(b, 0, SSID, 0, b.Length);
                        else
                            Buffer.BlockCopy(b, 0, SSID, 0, 32);

                        byte[] t = Encoding.GetEncoding("Windows-1250").GetBytes(View.textBoxPASS.Text);
                        if (t.Length <= 64)
                            Buffer.BlockCopy(t, 0, PASS, 0, t.Length);
                        else
                            Buffer.BlockCopy(t, 0, PASS, 0, 64);
                    }
                    catch
                    {
                        MessageBox.Show("Błąd parametru", "Niepoprawny parametry SSID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("Błąd parametru", "Niepoprawny parametry SSID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The loop body runs once.
                for (int i = 0; i < 1; i++)
                {
                    byte[] Send = new byte[255];
                    byte[] Buffer = new byte[8];
                    byte[] Data = new byte[255];

                    // 58 registers are 116 bytes. Byte 1 is the active flag (low byte of register
                    // 0), the SSID starts at byte 20 (register 10), and the password starts at
                    // byte 52, ending exactly at 116.
                    const int addr = Constants.HOLDING_ADR_WI_FI_PARAMS;
                    const int length = 58;

                    if (View.checkBoxWiFiActive.Checked == true)
                        Data[1] = 1;

                    System.Buffer.BlockCopy(SSID, 0, Data, 20, 32);
                    System.Buffer.BlockCopy(PASS, 0, Data, 52, 64);

                    Frame.FrameHoldingSave(ref Send, addr, length, ref Data);

                    serialMgr.ClearBuffers();
                    // 125 bytes is 9 plus 58 registers of 2 bytes each.
                    serialMgr.SendData(Send, 125); //wysłanie ramki + bajty CRC
                    Thread.Sleep(100); //pomówienie przesyłu

                    int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
                    if (c > 0)
                    {
                        if (Frame.CheckCRC(ref Buffer, c) == false)
                        {
                            View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                            return false;
                        }
                        else
                        {
                            View.changeStatusStripText("Zapisano wszystkie dane");
                        }
                    }
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// odczyt ustawień komunikacji i wypełnianie tabeli
        /// </summary>
        public void butWIFIGet()
            {
            // Same flag hand-off as butWIFISet: a running Wi-Fi worker performs the read itself;
            // otherwise the port is opened, read and closed here.
            if (View.BW_monit.IsBusy == true)
                {
                StopBW_Monit();
                Thread.Sleep(500);
                }

            if (View.BW_WiFI_monit.IsBusy == true)
                {
                ReadCredentialsInBWFlag = true;
                }
            else
                {
                string error = null;
                if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)))
                    View.changeStatusStripText(error);
                else
                    {
                    string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                    OnMenuPort(Mess);
                    return;
                    }
                if (ReadWiFiCredentials() == false)
                    MessageBox.Show("Brak odpowiedzi urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);


                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error);


                }
            }

        /// <summary>
        /// Reads the same 58-register block that SaveWiFiCredentials writes. Offsets shift by 3 for
        /// the reply header, so the active flag is Buffer[4], the SSID starts at 23 and the
        /// password at 55. Only a missing reply returns false; a CRC error updates the status and
        /// still returns true.
        /// </summary>
        public bool ReadWiFiCredentials()
            {
            for (int i = 0; i < 1; i++)
                {
                byte[] Send = new byte[8];
                byte[] Buffer = new byte[255];
                int addr = 0;
                int length = 0;


                if (i == 0)
                    {
                    addr = Constants.HOLDING_ADR_WI_FI_PARAMS;
                    length = 58;
                    }
                Frame.FrameHoldingRead(ref Send, addr, length);

                serialMgr.ClearBuffers();
                serialMgr.SendData(Send, 8); //wysłanie ramki
                Thread.Sleep(10);

                int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
                if (c > 2)
                    {
                    if (Frame.CheckCRC(ref Buffer, c) == false)
                        {
                        View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                        }
                    else
                        {
                        bool Active;

                        if (Buffer[4] != 0)
                            Active = true;
                        else
                            Active = false;

                        // Fixed-length decoding keeps the zero padding as NUL characters in the
                        // strings passed to the view.
                        string ID = Encoding.GetEncoding("windows-1250").GetString(Buffer, 23, 32);
                        string PASS = Encoding.GetEncoding("windows-1250").GetString(Buffer, 55, 64);

                        View.updateNetworkSettings(ID, PASS, Active);

                        View.changeStatusStripText("Odczytano parametry zapisanych czujników");
                        }
                    }
                else
                    {
                    return false;
                    }
                }
            return true;
            }

        /// <summary>
        /// Włącza odczyt statusu WiFI po przejściu na zakładkę
        /// </summary>
        public void WIFI_previewActivate()
            {
            // Called when the Wi-Fi tab opens. It stops sensor monitoring, opens the port and
            // starts BW_WiFI_monit, which holds the port until WIFI_previewDisactivate. If that
            // worker is already busy, RunWorkerAsync throws InvalidOperationException and the
            // catch shows the message.
            try
                {

                serialMgr.ClearBuffers();
                if (View.BW_monit.IsBusy == true)
                    {
                    StopBW_Monit();
                    Thread.Sleep(500);
                    }
                    {
                    string error = null;
                    if (serialMgr.otworz_port(ref error, Properties.Settings.Default.Port_COM, Convert.ToInt32(Properties.Settings.Default.Port_BAUD)) == false)
                        {
                        View.changeStatusStripText(error);
                        string Mess = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";
                        OnMenuPort(Mess);
                        return;
                        }



                        View.BW_WiFI_monit.RunWorkerAsync();
                        View.changeStatusStripText("Aktywowano odczyt stanu modułu WIFI");
                    }
                }
            catch (Exception e)
                {
                MessageBox.Show(e.Message, "Brak", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

        /// <summary>
        /// Set on the UI thread by butWIFISet and butWIFIGet, and cleared by the worker after it
        /// acts. volatile makes each read in the worker loop see the latest value.
        /// </summary>
        volatile bool SaveCredentialsInBWFlag = false;
        volatile bool ReadCredentialsInBWFlag = false;
        /// <summary>
        /// Worker loop for the Wi-Fi tab. Each pass first serves a pending read or save request,
        /// then polls 64 input registers at INPUT_ADR_WIFI_STATUS and shows the status, network
        /// details or last error. Five missed replies in a row switch the polling off.
        /// </summary>
        public void BW_WIFI_doWork(object sender, DoWorkEventArgs e)
            {
            BackgroundWorker worker = sender as BackgroundWorker;
            int SendCounter = 0;
            while (!worker.CancellationPending)
                {
                byte[] Send = new byte[8];
                byte[] Buffer = new byte[255];

                Thread.Sleep(100);

                #region czytanie parametrów czujników
                for (int i = 0; i < 1; i++)
                    {
                    if (ReadCredentialsInBWFlag == true)
                        {
                        ReadWiFiCredentials();
                        ReadCredentialsInBWFlag = false;
                        }
                    if (SaveCredentialsInBWFlag == true)
                        {
                        // The save runs through View.Invoke because it shows dialogs and reads
                        // text boxes. Invoke blocks the worker until it finishes, so the port is
                        // not used by both at once.
                        View.Invoke(new Action(() =>
                            {
                            if (SaveWiFiCredentials() == false)
                                MessageBox.Show("Brak odpowiedzi urządzenia", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                        SaveCredentialsInBWFlag = false;
                        }
                    int addr = Constants.INPUT_ADR_WIFI_STATUS; int length = 64;

                    Frame.FrameInputRead(ref Send, addr, length);

                    serialMgr.ClearBuffers();
                    serialMgr.SendData(Send, 8); //wysłanie ramki
                    Thread.Sleep(150);

                    int c = serialMgr.WaitForResponse(ref Buffer, Buffer.Length, 200);
                    if (c > 0)
                        {
                        SendCounter = 0;
                        if (Frame.CheckCRC(ref Buffer, c) == false)
                            {
                            View.changeStatusStripText("Błędna odpowiedź urządzenia. Spróbuj ponownie.");
                            }
                        else
                            {
                            // The first four registers are status, error code, active flag and
                            // signal strength, each big-endian. The text fields follow at fixed
                            // byte offsets: IP at 13, gateway at 29 and mask at 45, 16 bytes each,
                            // then the SSID at 61 for 32 bytes.
                            Int16 Status = (Int16)(Buffer[3] << 8);
                            Status |= Buffer[4];

                            Int16 Error = (Int16)(Buffer[5] << 8);
                            Error |= Buffer[6];

                            Int16 Active = (Int16)(Buffer[7] << 8);
                            Active |= Buffer[8];

                            Int16 RSSI = (Int16)(Buffer[9] << 8);
                            RSSI |= Buffer[10];

                            string IP = Encoding.GetEncoding("windows-1250").GetString(Buffer, 13, 16);
                            string GATE = Encoding.GetEncoding("windows-1250").GetString(Buffer, 29, 16);
                            string MASK = Encoding.GetEncoding("windows-1250").GetString(Buffer, 45, 16);

                            string SSID = Encoding.GetEncoding("windows-1250").GetString(Buffer, 61, 32);


                            // Active 0 shows only the disabled line and clears text slots 2 to 6.
                            if (Active == 0)
                            {
                                View.changeWiFiText(1, "STATUS:     WiFi disabled");
                                View.changeWiFiText(2, null);
                                View.changeWiFiText(3, null);
                                View.changeWiFiText(4, null);
                                View.changeWiFiText(5, null);
                                View.changeWiFiText(6, null);
                            }
                            else
                            {
                                switch (Status)
                                    {
                                        case 0:
                                            View.changeWiFiText(1, "STATUS:        WiFi disconected");
                                            break;

                                        case 1:
                                            View.changeWiFiText(1, "STATUS:        WiFi connecting");
                                            break;

                                        case 2:
                                            View.changeWiFiText(1, "STATUS:        WiFi waiting for IP");
                                            break;

                                        case 3:
                                            View.changeWiFiText(1, "STATUS:        WiFi connected with IP");
                                            break;


                                        default:
                                            View.changeWiFiText(1, "STATUS:        Unkown");
                                            break;
                                    }
                                // Details are shown while the module waits for or holds an IP
                                // address (status 2 or 3). Otherwise a nonzero error code is shown
                                // with its name, and with error 0 slots 2 to 6 keep what they
                                // showed before.
                                if (Status == 3 || Status == 2)
                                    {

                                    View.changeWiFiText(2, string.Format("NETWORK:   {0}", SSID));
                                    View.changeWiFiText(3, string.Format("IP:                   {0}", IP));
                                    View.changeWiFiText(4, string.Format("GATE:            {0}", GATE));
                                    View.changeWiFiText(5, string.Format("MASK:            {0}", MASK));
                                    View.changeWiFiText(6, string.Format("RRSI:             {0}", RSSI));

                                    }
                                else
                                    {
                                    if (Error != 0)
                                    {
                                        View.changeWiFiText(2, string.Format("SSID:              {0}", SSID));
                                        View.changeWiFiText(3, null);
                                        View.changeWiFiText(4, null);
                                        View.changeWiFiText(5, string.Format("ERR:               {0}", Error));
                                        // The raw Int16 is cast straight to the enum; a value with
                                        // no member yields an empty string from getErrorString.
                                        View.changeWiFiText(6, getErrorString((WIFI_err_enum)Error));
                                    }

                                }
                            }
                        }
                        Thread.Sleep(100);

                        }
                    else
                        {
                        SendCounter++;
                        if (SendCounter == 5)
                            {
                            Thread.Sleep(100);
                            // WIFI_previewDisactivate requests cancellation and closes the port
                            // from this thread. The while condition then ends the loop at its next
                            // check.
                            WIFI_previewDisactivate();
                            Thread.Sleep(100);
                            View.changeStatusStripText("Wyłączono odczyt stanu modułu WIFI z powodu braku odpowiedzi na 5 zapytań");
                            View.changeWiFiText(1, "Network status unknown");
                            View.changeWiFiText(2, null);
                            View.changeWiFiText(3, "Try to reopen Wi-Fi tab again");
                            View.changeWiFiText(4, null);
                            View.changeWiFiText(5, null);
                            View.changeWiFiText(6, null);


                            }
                        }
                    }
                #endregion

                }
            }

        /// <summary>
        /// Konwersja kodu błędu na tesktową formę na piulu wyświetlacza. Kody z dokumentacji:
        /// https://www.espressif.com/sites/default/files/documentation/2c-esp8266__sdk__programming_guide__en__v2.1.0.pdf
        /// </summary>
        /// <param name="errNo"></param>
        /// <returns></returns>
        string getErrorString(WIFI_err_enum errNo)
            {
            // Returns each member's text: values 1 to 24 keep underscores, while 53 and 200 to 207
            // use spaces. Any other value returns an empty string.
            switch (errNo)
                {
                case WIFI_err_enum.WIFI_REASON_UNSPECIFIED:
                    return "WIFI_REASON_UNSPECIFIED";

                case WIFI_err_enum.WIFI_REASON_AUTH_EXPIRE:
                    return "WIFI_REASON_AUTH_EXPIRE";

                case WIFI_err_enum.WIFI_REASON_AUTH_LEAVE:
                    return "WIFI_REASON_AUTH_LEAVE";

                case WIFI_err_enum.WIFI_REASON_ASSOC_EXPIRE:
                    return "WIFI_REASON_ASSOC_EXPIRE";

                case WIFI_err_enum.WIFI_REASON_ASSOC_TOOMANY:
                    return "WIFI_REASON_ASSOC_TOOMANY";

                case WIFI_err_enum.WIFI_REASON_NOT_AUTHED:
                    return "WIFI_REASON_NOT_AUTHED";


                case WIFI_err_enum.WIFI_REASON_NOT_ASSOCED:
                    return "WIFI_REASON_NOT_ASSOCED";

                case WIFI_err_enum.WIFI_REASON_ASSOC_LEAVE:
                    return "WIFI_REASON_ASSOC_LEAVE";

                case WIFI_err_enum.WIFI_REASON_ASSOC_NOT_AUTHED:
                    return "WIFI_REASON_ASSOC_NOT_AUTHED";

                case WIFI_err_enum.WIFI_REASON_DISASSOC_PWRCAP_BAD:
                    return "WIFI_REASON_DISASSOC_PWRCAP_BAD";

                case WIFI_err_enum.WIFI_REASON_DISASSOC_SUPCHAN_BAD:
                    return "WIFI_REASON_DISASSOC_SUPCHAN_BAD";

                case WIFI_err_enum.WIFI_REASON_BSS_TRANSITION_DISASSOC:
                    return "WIFI_REASON_BSS_TRANSITION_DISASSOC";

                case WIFI_err_enum.WIFI_REASON_IE_INVALID:
                    return "WIFI_REASON_IE_INVALID";

                case WIFI_err_enum.WIFI_REASON_MIC_FAILURE:
                    return "WIFI_REASON_MIC_FAILURE";

                case WIFI_err_enum.WIFI_REASON_4WAY_HANDSHAKE_TIMEOUT:
                    return "WIFI_REASON_4WAY_HANDSHAKE_TIMEOUT";

                case WIFI_err_enum.WIFI_REASON_GROUP_KEY_UPDATE_TIMEOUT:
                    return "WIFI_REASON_GROUP_KEY_UPDATE_TIMEOUT";

                case WIFI_err_enum.WIFI_REASON_IE_IN_4WAY_DIFFERS:
                    return "WIFI_REASON_IE_IN_4WAY_DIFFERS";

                case WIFI_err_enum.WIFI_REASON_GROUP_CIPHER_INVALID:
                    return "WIFI_REASON_GROUP_CIPHER_INVALID";

                case WIFI_err_enum.WIFI_REASON_PAIRWISE_CIPHER_INVALID:
                    return "WIFI_REASON_PAIRWISE_CIPHER_INVALID";

                case WIFI_err_enum.WIFI_REASON_AKMP_INVALID:
                    return "WIFI_REASON_AKMP_INVALID";

                case WIFI_err_enum.WIFI_REASON_UNSUPP_RSN_IE_VERSION:
                    return "WIFI_REASON_UNSUPP_RSN_IE_VERSION";

                case WIFI_err_enum.WIFI_REASON_INVALID_RSN_IE_CAP:
                    return "WIFI_REASON_INVALID_RSN_IE_CAP";

                case WIFI_err_enum.WIFI_REASON_802_1X_AUTH_FAILED:
                    return "WIFI_REASON_802_1X_AUTH_FAILED";

                case WIFI_err_enum.WIFI_REASON_CIPHER_SUITE_REJECTED:
                    return "WIFI_REASON_CIPHER_SUITE_REJECTED";

                // idf error code reserved 200~299

                case WIFI_err_enum.WIFI_REASON_INVALID_PMKID:
                    return "WIFI REASON INVALID PMKID";

                case WIFI_err_enum.WIFI_REASON_BEACON_TIMEOUT:
                    return "WIFI REASON BEACON TIMEOUT";

                case WIFI_err_enum.WIFI_REASON_NO_AP_FOUND:
                    return "WIFI REASON NO AP FOUND";

                case WIFI_err_enum.WIFI_REASON_AUTH_FAIL:
                    return "WIFI REASON AUTH FAIL";

                case WIFI_err_enum.WIFI_REASON_ASSOC_FAIL:
                    return "WIFI REASON ASSOC FAIL";

                case WIFI_err_enum.WIFI_REASON_HANDSHAKE_TIMEOUT:
                    return "WIFI REASON HANDSHAKE TIMEOUT";

                case WIFI_err_enum.WIFI_REASON_CONNECTION_FAIL:
                    return "WIFI REASON_CONNECTION FAIL";

                case WIFI_err_enum.WIFI_REASON_AP_TSF_RESET:
                    return "WIFI REASON AP TSF RESET";

                case WIFI_err_enum.WIFI_REASON_ROAMING:
                    return "WIFI REASON ROAMING";

                default:
                    return "";

                }
            }
        /// <summary>
        /// Wyłączenie odczytu WIFI
        /// </summary>
        public void WIFI_previewDisactivate()
            {
            // Does nothing when the Wi-Fi worker is not running, so leaving the tab twice is
            // harmless.
            if (View.BW_WiFI_monit.IsBusy == true)
                {
                StopBW_WIFI_Monit();
                }
            }

        /// <summary>
        /// procedura zaynająca odczyt WIFI
        /// </summary>
        private void StopBW_WIFI_Monit()
            {
            // Same shutdown order as StopBW_Monit, without the font and colour resets: cancel, a
            // short pause, close the port if still open, then report.
            View.BW_WiFI_monit.CancelAsync();
            Thread.Sleep(100);
            string error = null;
            if (serialMgr.CzyOtwarty())
                {
                if (serialMgr.zamknij_port(ref error) == false)
                    View.changeStatusStripText(error);
                }

            View.changeStatusStripText("Wyłączono odczyt stanu modułu WIFI");
            }
        #endregion

    }
}
