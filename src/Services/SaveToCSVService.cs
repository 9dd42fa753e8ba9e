using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DalleVia.Model;

namespace DalleVia.Services
{
    /// <summary>
    /// Zapis czujników do pliku CSV: nagłówek z nazwami właściwości klasy Sensor, potem wiersz na czujnik, pola rozdzielone ';'
    /// </summary>
    public class SaveToCSVService : ISaveService
    {
        /// <summary>
        /// The reader splits on this same constant, so changing it here changes both sides of the
        /// format.
        /// </summary>
        public const char SEPARATOR = ';';

        string _fileName;
        IEnumerable<Sensor> _sensors;

        public SaveToCSVService(string fileName, IEnumerable<Sensor> sensors)
        {
            _fileName = fileName;
            _sensors = sensors;
        }

        public bool Save()
        {
            var properties = typeof(Sensor).GetProperties();
            // The header takes its order from GetProperties, and the reader compares it against
            // that same order.
            var lines = new List<string> { string.Join(SEPARATOR.ToString(), properties.Select(p => p.Name)) };
            foreach (Sensor sensor in _sensors)
                lines.Add(string.Join(SEPARATOR.ToString(), properties.Select(p => Quote(Convert.ToString(p.GetValue(sensor))))));
            // Only writing the file is guarded. An exception from a property getter or from
            // enumerating _sensors propagates instead of returning false.
            try
            {
                File.WriteAllLines(_fileName, lines, Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Pole zawierające separator, cudzysłów lub koniec linii trafia do pliku w cudzysłowie
        /// </summary>
        static string Quote(string value)
        {
            // "Kocioł; hala" becomes "\"Kocioł; hala\"" and a"b becomes "\"a\"\"b\"". A value
            // containing a line break is written raw inside its quotes.
            if (value.IndexOfAny(new[] { SEPARATOR, '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
