/*
 * Describes one sensor row for display and editing: its identity and name, and its readings,
 * corrections and relay thresholds. All of these are held as strings, and only the relay flag is a
 * bool.
 */
namespace DalleVia.Model
{
    public class Sensor
    {
        public int Id { get; set; }
        public string SerialNumber { get; set; }
        public string Name { get; set; }
        public string Temperature { get; set; }
        public string TemperatureResolution { get; set; }
        public string TemperatureCorrection { get; set; }
        public bool Relay { get; set; }
        public string RelaySetOn { get; set; }
        public string RelaySetOff { get; set; }
        public string Humidity { get; set; }
        public string HumidityCorrection { get; set; }
    }
}
