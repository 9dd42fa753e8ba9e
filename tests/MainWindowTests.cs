/*
 * Exercises the main window's presenter without a device: table sizes at start, port choice,
 * editing the saved-sensors table from the found-sensors table, and the timers that colour rows.
 * Menu clicks and mouse presses are simulated by calling the presenter's handlers with hand-made
 * event arguments, so a test presses a row before clicking an item that acts on it. Test
 * parallelisation is turned off for the assembly, since tests share the static settings and the
 * serial device.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DalleVia.Presenter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalleVia.Tests
{
    public class MainWindowTests
    {
        const int CODES = MainWindowPresenter.COLUMN_NB_SAVED_SENSORS_CODES;
        const int PRESS_CORE = MainWindowPresenter.COLUMN_NB_SAVED_SENSORS_PRESS_CORE;

        internal static string StatusText(MainWindowView view)
        {
            // The status text is the first item of the window's only StatusStrip; Single throws if
            // there is none or more than one.
            return view.Controls.OfType<StatusStrip>().Single().Items[0].Text;
        }

        static void Click(MainWindowPresenter presenter, string item, bool searchedTable)
        {
            // Only the item's Name is filled in; the items are told apart by names such as Add,
            // Up, Down, Del and Add_all.
            var e = new ToolStripItemClickedEventArgs(new ToolStripMenuItem { Name = item });
            if (searchedTable)
                presenter.SearchedTab_contex_Clicked(null, e);
            else
                presenter.SavedTab_contex_Clicked(null, e);
        }

        static void MouseDown(MainWindowPresenter presenter, DataGridView table, int row)
        {
            // A left-button press on column 1 of the given row; the menu clicks that follow act on
            // this row.
            var e = new DataGridViewCellMouseEventArgs(1, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            if (table == presenter.View.TabCzujWysz)
                presenter.SearchedTabMouseDown(table, e);
            else
                presenter.SavedTabMouseDown(table, e);
        }

        static string SavedCode(MainWindowPresenter presenter, int row)
        {
            return presenter.View.TabCzujnikiWPamieci.Rows[row].Cells[CODES].Value.ToString();
        }

        static MainWindowPresenter PresenterWithTwoFoundSensors()
        {
            var presenter = new MainWindowPresenter();
            // All 40 found slots are first filled with FF bytes and then the first two get codes,
            // so rows 2 to 39 stay unoccupied; the Fill calls copy the model into the found
            // table's code and name columns.
            for (int i = 0; i < 40; i++)
                for (int j = 0; j < 8; j++)
                    presenter.ParameterModel.ROMkodyWyszukane[i, j] = 0xFF;
            byte[][] codes = { new byte[] { 0x28, 1, 2, 3, 4, 5, 6, 7 }, new byte[] { 0x30, 9, 8, 7, 6, 5, 4, 3 } };
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 8; j++)
                    presenter.ParameterModel.ROMkodyWyszukane[i, j] = codes[i][j];
            presenter.FillSearchedSensorsCodes();
            presenter.FillSearchedSensorsNames();
            return presenter;
        }

        [Fact]
        public void Start_OpensMainWindowWithBothTablesOf40Rows()
        {
            var presenter = new MainWindowPresenter();

            Assert.Equal(40, presenter.View.TabCzujnikiWPamieci.Rows.Count);
            Assert.Equal(13, presenter.View.TabCzujnikiWPamieci.Columns.Count);
            Assert.Equal(40, presenter.View.TabCzujWysz.Rows.Count);
            Assert.Equal(6, presenter.View.TabCzujWysz.Columns.Count);
            Assert.All(presenter.View.TabCzujnikiWPamieci.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()),
                cell => Assert.NotNull(cell.Value));
        }

        [Fact]
        public void AcceptingAPort_StoresItInSettingsAndModel_AndSaysSoInStatusBar()
        {
            var presenter = new MainWindowPresenter();
            var port = new PortWindowPresenter(presenter.View, Strings.ChoosePort) { ParameterModel = presenter.ParameterModel };

            port.OnAcceptClicked("/dev/ttyUSB7", "19200");

            Assert.Equal("/dev/ttyUSB7", Properties.Settings.Default.Port_COM);
            Assert.Equal("19200", Properties.Settings.Default.Port_BAUD);
            Assert.Equal("/dev/ttyUSB7", presenter.ParameterModel.PortName);
            Assert.Equal("Wybrano port: /dev/ttyUSB7, Baudrate: 19200", StatusText(presenter.View));
        }

        [Fact]
        public void EditingSavedTable_AddsMovesAndDeletesSensors()
        {
            var presenter = PresenterWithTwoFoundSensors();
            var found = presenter.View.TabCzujWysz;
            string first = found.Rows[0].Cells[1].Value.ToString(), second = found.Rows[1].Cells[1].Value.ToString();

            MouseDown(presenter, found, 1);
            Click(presenter, "Add", true);
            MouseDown(presenter, found, 0);
            presenter.TabSearched_CellDoubleClicked(found, new DataGridViewCellEventArgs(1, 0));
            // Adding found row 1 and then double-clicking found row 0 saves them in that order, so
            // the second code comes first.
            Assert.Equal(new[] { second, first }, new[] { SavedCode(presenter, 0), SavedCode(presenter, 1) });
            Assert.Equal("Humi1N Sensor 2", presenter.View.TabCzujnikiWPamieci.Rows[0].Cells[2].Value);

            var saved = presenter.View.TabCzujnikiWPamieci.Rows;
            // The pressure column is set so the moves below show that a row carries all its cells,
            // not just the code.
            saved[1].Cells[PRESS_CORE].Value = "7";
            MouseDown(presenter, presenter.View.TabCzujnikiWPamieci, 1);
            Click(presenter, "Up", false);
            Assert.Equal(new[] { first, second }, new[] { SavedCode(presenter, 0), SavedCode(presenter, 1) });
            Assert.Equal("7", saved[0].Cells[PRESS_CORE].Value);
            Click(presenter, "Down", false);
            Assert.Equal(new[] { second, first }, new[] { SavedCode(presenter, 0), SavedCode(presenter, 1) });
            Assert.Equal("7", saved[1].Cells[PRESS_CORE].Value);

            MouseDown(presenter, presenter.View.TabCzujnikiWPamieci, 0);
            Click(presenter, "Del", false);
            Assert.Equal(first, SavedCode(presenter, 0));
            // Deleting row 0 shifts the rest up and leaves the last row with the all-FF code,
            // written without the trailing space the found table's codes carry.
            Assert.Equal("FF FF FF FF FF FF FF FF", SavedCode(presenter, 39));

            // Add_all replaces the saved order with the whole found table, down to row 39.
            Click(presenter, "Add_all", true);
            Assert.Equal(new[] { first, second }, new[] { SavedCode(presenter, 0), SavedCode(presenter, 1) });
            Assert.Equal(found.Rows[39].Cells[1].Value, presenter.View.TabCzujnikiWPamieci.Rows[39].Cells[CODES].Value);
        }

        [Fact]
        public void AddingFromAnEmptyFoundRow_IsRefused()
        {
            var presenter = PresenterWithTwoFoundSensors();

            // Found row 2 holds no sensor, so the add is refused with a status message and saved
            // row 0 keeps the all-FF code.
            MouseDown(presenter, presenter.View.TabCzujWysz, 2);
            Click(presenter, "Add", true);

            Assert.Equal("FF FF FF FF FF FF FF FF", SavedCode(presenter, 0));
            Assert.Equal("Brak czujnika na wybranej pozycji. Wybierz inny czujnik.", StatusText(presenter.View));
        }

        [Fact]
        public void Timers_HighlightChosenRowAndMarkCodesNotInDeviceRed()
        {
            var presenter = PresenterWithTwoFoundSensors();
            // Both found sensors go to the saved table, but only the first code is put into the
            // model's saved codes, so the second should show as not in the device.
            presenter.SearchedToSaved();
            for (int j = 0; j < 8; j++)
                presenter.ParameterModel.ROMkodyZapisane[0, j] = presenter.ParameterModel.ROMkodyWyszukane[0, j];
            MouseDown(presenter, presenter.View.TabCzujnikiWPamieci, 1);

            // Both timer handlers are called directly: one paints the pressed row, the other
            // compares the table's codes with the model.
            presenter.TimeForPaintingTables();
            presenter.TimeToCheckTables();

            var rows = presenter.View.TabCzujnikiWPamieci.Rows;
            Assert.Equal(SystemColors.MenuHighlight, rows[1].DefaultCellStyle.BackColor);
            Assert.Equal(Color.White, rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Black, rows[0].Cells[CODES].Style.ForeColor);
            Assert.Equal(Color.Red, rows[1].Cells[CODES].Style.ForeColor);
        }
    }
}
