/*
 * Loads sensors from a CSV file by reflection over Sensor's public properties: the header must
 * list their names joined by SaveToCSVService.SEPARATOR, and each later row gives one value per
 * property in that order. A wrong header, a wrong field count or an unparsable value yields null
 * rather than a partial list; other exceptions, such as a missing file, reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DalleVia.Model;

namespace DalleVia.Services
{
    /// <summary>
    /// Odczyt czujników z pliku CSV zapisanego przez SaveToCSVService; null dla pliku o innej strukturze
    /// </summary>
    public class ReadFromCSV : IReadService<IEnumerable<Sensor>>
    {
        string _fileName;

        public ReadFromCSV(string fileName)
        {
            _fileName = fileName;
        }

        public IEnumerable<Sensor> Read()
        {
            var properties = typeof(Sensor).GetProperties();
            try
            {
                // wiersze kończy koniec linii poza cudzysłowem (pole w cudzysłowie może zawierać koniec linii)
                string[] lines = Regex.Split(File.ReadAllText(_fileName, Encoding.UTF8), @"(?:\r\n|\n|\r)(?=(?:[^""]*""[^""]*"")*[^""]*$)");
                if (lines.Length == 0 || lines[0] != string.Join(SaveToCSVService.SEPARATOR.ToString(), properties.Select(p => p.Name)))
                    return null;

                var sensors = new List<Sensor>();
                // Blank rows, such as the one produced by a trailing newline, are skipped.
                foreach (string line in lines.Skip(1).Where(l => l != ""))
                {
                    string[] fields = Split(line);
                    if (fields.Length != properties.Length)
                        return null;
                    Sensor sensor = new Sensor();
                    for (int i = 0; i < properties.Length; i++)
                        properties[i].SetValue(sensor, Convert.ChangeType(fields[i], properties[i].PropertyType));
                    sensors.Add(sensor);
                }
                return sensors;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Inside quotes, a doubled quote adds one quote character, so "a""b" becomes a"b; a
        /// trailing separator adds an empty final field.
        /// </summary>
        static string[] Split(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (quoted && line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    field.Append(line[++i]);
                else if (line[i] == '"')
                    quoted = !quoted;
                else if (line[i] == SaveToCSVService.SEPARATOR && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(line[i]);
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
