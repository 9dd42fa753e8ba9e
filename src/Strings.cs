/*
 * Polish user-facing texts kept as compile-time constants. They cover the port-selection prompt,
 * validation errors, confirmation questions, status messages and the text for each device reading
 * error.
 */
namespace DalleVia
{
    public static class Strings
    {
        /// <summary>
        /// Tells the user to connect the device by USB and pick the new port that then appears in
        /// the list.
        /// </summary>
        public const string ChoosePort = "Po podłączeniu urządznia przewodem USB wybiesz nowy port który pojawił się na liście.";
        public const string ResponseErro = "Błędna odpowiedź urządzenia";
        /// <summary>
        /// This one says the device response was wrong and asks the user to try again. The constant
        /// above it gives only the first part.
        /// </summary>
        public const string ResponseError = "Błędna odpowiedź urządzenia. Spróbuj ponownie.";
        public const string NoResponse = "Brak odpowiedzi urządzenia";
        public const string ErrorCom = "Brak";
        /// <summary>
        /// Says sensor reading was switched off after 5 unanswered queries. The number 5 appears
        /// only in this text and not in any constant here.
        /// </summary>
        public const string LackOfAnswer = "Wyłączono odczyt z czujników z powodu braku odpowiedzi na 5 zapytań";
        public const string ID_OutOfRange = "Adres ID w niedozwolonym zakresie";
        public const string ID_Incorrect = "Wpisz prawidłowa wartość adresu ID";

        /// <summary>
        /// Says the port could not be opened and asks for the port the device is connected to.
        /// </summary>
        public const string ChooseCorrectPort = "Nie udało się otworzyć portu, wybesz port podłączony do urządzenia i spróbuj ponownie";

        public const string ParamError = "Błąd parametru";
        /// <summary>
        /// The numbered messages report missing or invalid settings in this order: speed, parity,
        /// stop bits, sensor read method, conversion method, relay on and off temperatures, and
        /// their ranges.
        /// </summary>
        public const string NoParam1 = "Nie wybrano prekości";
        public const string NoParam2 = "Nie wybrano metody kontroli parzystosci";
        public const string NoParam3 = "Nie wybrano ilości bitów stopu";
        public const string NoParam4 = "Nie wybrano metody odczytu z czujników";
        public const string NoParam5 = "Nie wybrano metody konwersji";
        public const string NoParam6 = "Wpisz prawidłową wartość temperatury załączenia przekaźnika";
        public const string NoParam7 = "Wpisz prawidłową wartość temperatury wyłączenia przekaźnika";
        public const string NoParam8 = "Wartość temperatury załączenia przekaźnika poza dozwolonym zakresem";
        public const string NoParam9 = "Wartość temperatury wyłączenia przekaźnika poza dozwolonym zakresem";
        /// <summary>
        /// Asks for a sensor number from 1 to 40, matching SENSORS_AMOUNT, or 0 to switch relay
        /// control off.
        /// </summary>
        public const string NoParam10 = "Podaj muner czujnika z zakresu 1 - 40, bądź 0 by wyłączyć sterowanie przekaźnikiem";
        public const string NoParam11 = "Niepoprawny format numeru czujnika";
        public const string NoParam12 = "Nie wybrano metody obsługi przekaźnika";

        //Dialogs
        public const string SettChangeConf = "Czy na pewno chcesz zmienić ustawienia komunikacji";
        /// <summary>
        /// Confirmations shown after sensor serial numbers, resolution, correction or all data have
        /// been saved.
        /// </summary>
        public const string SerialNbSaved = "Zapisano numery seryjne czujników";
        public const string ResolutionSaved = "Zapisano parametr rozdzielczość czujników";
        public const string CorrectionSaved = "Zapisano parametr korekcji czujników";
        public const string DataSavedConfirmation = "Zapisano wszystkie dane";
        public const string SettSaved = "Zapisano parametry";
        public const string SensorsRead = "Odczytano parametry zapisanych czujników";
        public const string SensorsDescriptionsRead = "Odczytano Opisy czujników";
        /// <summary>
        /// Ends with a colon and a space so the number of sensors found can be appended.
        /// </summary>
        public const string SensorsSearchedRead = "Liczba znalezionych czujników: ";
        public const string SensorsReadInProgress = "Trwa odczyt z czujników...";
        public const string SensorsSearchingInProgress = "Trwa wyszukiwanie czujników...";

        public const string SensorsReadStopped = "Monitoring temperatury wyłączony";

        public const string SettingsRead = "Monitoring temperatury wyłączony";
        /// <summary>
        /// Asks for confirmation and warns that the sensors currently saved will be overwritten.
        /// </summary>
        public const string SaveSensorConf = "Czy na pewno chcesz zapisać czujniki? Aktualnie zapisane czujniki zostaną nadpisane";

        /// <summary>
        /// Each of these ends with "nr: " so the number of the offending sensor can be appended.
        /// </summary>
        public const string WrongSerialNumberFormat = "Zły numer seryjny czujnika nr: ";
        public const string WrongCorrectionValue = "Zła wartość korrekcji temperatury czujnika nr: ";
        public const string WrongResolutionValue = "Niedozwolona wartość rozdzielczości czujnika nr: ";
        public const string WrongHumiCorrValue = "Zła wartość korrekcji wilgoci czujnika nr: ";
        public const string WrongPressCorrValue = "Zła wartość korrekcji ciśnienia czujnika nr: ";
        public const string WrongDescription = "Niepoprawny format opisu czujnika nr: ";
        public const string WrongRelayCheckBoxes = "Coś nie tak z konfiguracjąnumeru przekaźnika nr: ";
        public const string WrongRelayOnValue = "Nie poprawna wartośc temperatury załączenia przekaźnikia z czujnika nr: ";
        public const string WrongRelayOffValue = "Nie poprawna wartośc temperatury wyłączenia przekaźnikia z czujnika nr: ";
        public const string LoadSensors = "Wczytaj czujniki";

        /// <summary>
        /// Asks for confirmation before Wi-Fi parameters are saved, since the current ones will be
        /// overwritten.
        /// </summary>
        public const string SaveWiFiCredentials = "Czy na pewno chcesz zapisać parametry sieci Wi-Fi? Aktualnie zapisane dane zostaną nadpisane";
        public const string WiFiWrongSSID = "Niepoprawny parametry SSID";
        public const string WiFiReadInprogress = "Aktywowano odczyt stanu modułu WIFI";
        public const string WiFiReadDisactivated = "Wyłączono odczyt stanu modułu WIFI";
        /// <summary>
        /// Says Wi-Fi status reading was switched off after 5 unanswered queries.
        /// </summary>
        public const string WiFiLackOfAnswer = "Wyłączono odczyt stanu modułu WIFI z powodu braku odpowiedzi na 5 zapytań";
        public const string defBaud = "135";
        /// <summary>
        /// Default name prefixes for temperature, humidity and pressure sensors. Each ends with a
        /// space so text can follow it.
        /// </summary>
        public const string TempSensorName = "Temp Sensor ";
        public const string HumiSensorName = "Humi1N Sensor ";
        public const string PresSensorName = "Pres1N Sensor ";

        /// <summary>
        /// Reported when no sensor is present at the chosen position, or when the device has no
        /// room for another sensor.
        /// </summary>
        public const string NoSensorOnThesePositin = "Brak czujnika na wybranej pozycji. Wybierz inny czujnik.";
        public const string DeviceMemoryFull = "Brak miejsca na kolejny czujnik";


        /// <summary>
        /// These texts share their names with the negative reading codes in ParameterModel. They
        /// describe a CRC failure, a data read failure, an ADC timeout, a data line shorted to
        /// ground and no sensors found on the data line.
        /// </summary>
        public const string ERROR_CRC_ERROR_VALUE = "Błąd CRC";
        public const string ERROR_DEVICE_UNRECOGNISED = "";
        public const string ERROR_READ_DATA_ERROR = "Błąd odczytu danych";
        public const string ERROR_ADC_TIMEOUT_VALUE = "Bląd przetwornika ADC";
        public const string ERROR_OW_GND_ERROR = "Linia danych zwarta do GND";
        public const string ERROR_OW_DEVICE_PRESENT_ERROR = "Brak czujników na linii danych";
    }
}
