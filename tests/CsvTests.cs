/*
 * Checks that sensors exported to CSV come back unchanged when read in again, and that a file
 * whose header or values do not fit the sensor layout is rejected. The round-trip test fills table
 * cells and copies them into the presenter's repository through a private method reached by
 * reflection. It then saves with SaveToCSVService, overwrites a cell, reads the file with
 * ReadFromCSV, pushes the result into the repository and refreshes the table.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DalleVia.Model;
using DalleVia.Presenter;
using DalleVia.Repositories;
using DalleVia.Services;
using Xunit;

namespace DalleVia.Tests
{
    public class CsvTests
    {
        /// <summary>
        /// Calls a private instance method of the presenter by name with no arguments; a misspelt
        /// name makes GetMethod return null and the call throw.
        /// </summary>
        static void Call(MainWindowPresenter presenter, string method)
        {
            typeof(MainWindowPresenter).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(presenter, null);
        }

        static IRepository<Sensor> Repository(MainWindowPresenter presenter)
        {
            return (IRepository<Sensor>)typeof(MainWindowPresenter).GetField("_sensorRepository", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter);
        }

        [Fact]
        public void ExportedTable_IsRestoredByImport()
        {
            var presenter = new MainWindowPresenter();
            var rows = presenter.View.TabCzujnikiWPamieci.Rows;
            rows[0].Cells[1].Value = "28 FF 4C 1A 62 16 04 9E ";
            // The name holds the separator and row 1 holds a line break, so Quote wraps both
            // fields in quotes; the decimal comma has no separator and is written as it is.
            rows[0].Cells[2].Value = "Kocioł; hala";
            rows[0].Cells[4].Value = "0,125°C";
            rows[0].Cells[6].Value = true;
            rows[1].Cells[2].Value = "piętro 1\r\npiętro 2";
            string file = Path.GetTempFileName();

            Call(presenter, "UpdateSensorRepository");
            Assert.True(new SaveToCSVService(file, Repository(presenter).GetAll()).Save());
            // Overwritten after the save, so the assert on this cell passes only if the value came
            // back from the file.
            rows[0].Cells[2].Value = "zmieniony";
            IEnumerable<Sensor> read = new ReadFromCSV(file).Read();
            Repository(presenter).Update(read);
            Call(presenter, "UpdateTable");

            Assert.Equal(40, rows.Count);
            Assert.Equal(1, rows[0].Cells[0].Value);
            Assert.Equal("28 FF 4C 1A 62 16 04 9E ", rows[0].Cells[1].Value);
            Assert.Equal("Kocioł; hala", rows[0].Cells[2].Value);
            Assert.Equal("piętro 1\r\npiętro 2", rows[1].Cells[2].Value);
            Assert.Equal("0,125°C", rows[0].Cells[4].Value);
            Assert.Equal(true, rows[0].Cells[6].Value);
            // Row 39 is never set here, so this checks that the table's initial value also
            // survives the round trip.
            Assert.Equal("8000", rows[39].Cells[7].Value);
        }

        [Fact]
        public void Read_GivesNullForFileOfAnotherStructure()
        {
            string file = Path.GetTempFileName();

            // A header with other column names must give null, not an empty list.
            File.WriteAllText(file, "a;b;c\n1;2;3\n");
            Assert.Null(new ReadFromCSV(file).Read());

            // The right header with a non-numeric Id must also give null.
            File.WriteAllText(file, string.Join(";", "Id", "SerialNumber", "Name", "Temperature", "TemperatureResolution", "TemperatureCorrection",
                "Relay", "RelaySetOn", "RelaySetOff", "Humidity", "HumidityCorrection") + "\nx;;;;;;True;;;;\n");
            Assert.Null(new ReadFromCSV(file).Read());
        }
    }
}
