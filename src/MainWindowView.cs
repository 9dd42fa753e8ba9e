/*
 * Main form working as a passive view: each menu, button, grid, tab, background-worker and timer
 * handler forwards straight to Presenter. The presenter writes back through InitializeView,
 * changeStatusStripText, changeWiFiText and updateNetworkSettings. The last three may be called
 * from any thread, since they hand the update to the UI thread with BeginInvoke when needed. The
 * two BackgroundWorker DoWork handlers run off the UI thread, so presenter code reached from them
 * should use those methods rather than touching controls directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalleVia.Presenter;

namespace DalleVia
{
    public partial class MainWindowView : Form
    {
        /// <summary>
        /// Assigned by the caller after construction; every handler below uses it without a null
        /// check, so an event raised before assignment throws NullReferenceException.
        /// </summary>
        public MainWindowPresenter Presenter { get; set; }

        Label[] _wiFiLines;

        public MainWindowView()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the labels are created there and would
            // otherwise be null in the array.
            _wiFiLines = new Label[] { labelWiFi1, labelWiFi2, labelWiFi3, labelWiFi4, labelWiFi5, labelWiFi6 };
        }

        /// <summary>
        /// Wypełnia tabele zapisanych i wyszukanych czujników 40 pustymi wierszami
        /// </summary>
        public void InitializeView()
        {
            // Clearing first stops repeated calls from appending rows, so both grids end with
            // exactly SENSORS_AMOUNT rows numbered from 1; cell values are positional, 13 for the
            // saved grid and 6 for the searched grid.
            TabCzujnikiWPamieci.Rows.Clear();
            TabCzujWysz.Rows.Clear();
            for (int i = 1; i <= Helpers.Constants.SENSORS_AMOUNT; i++)
            {
                TabCzujnikiWPamieci.Rows.Add(i, "FF FF FF FF FF FF FF FF", "Opis dodany", "", "0,5°C", 0, false, "8000", "7500", "", 0, "", 0);
                TabCzujWysz.Rows.Add(i, "", "", "", "", "");
            }
        }

        public void changeStatusStripText(string text)
        {
            // BeginInvoke queues the change and returns at once, so the label may update after the
            // caller has moved on.
            if (InvokeRequired)
                BeginInvoke(new Action(() => toolStripStatusLabel.Text = text));
            else
                toolStripStatusLabel.Text = text;
        }

        /// <summary>
        /// Wpisuje tekst w linię 1-6 stanu modułu Wi-Fi (null czyści linię)
        /// </summary>
        public void changeWiFiText(int line, string text)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => _wiFiLines[line - 1].Text = text ?? ""));
            else
                _wiFiLines[line - 1].Text = text ?? "";
        }

        public void updateNetworkSettings(string ssid, string pass, bool active)
        {
            if (InvokeRequired)
            {
                // Re-enters itself on the UI thread and returns, so the assignments below only
                // ever run there.
                BeginInvoke(new Action(() => updateNetworkSettings(ssid, pass, active)));
                return;
            }
            // Trailing NUL characters are stripped, e.g. "net\0\0" shows as "net".
            textBoxSSID.Text = ssid.TrimEnd('\0');
            textBoxPASS.Text = pass.TrimEnd('\0');
            checkBoxWiFiActive.Checked = active;
        }

        private void menuPort_Click(object sender, EventArgs e)
        {
            Presenter.OnMenuPort(Strings.ChoosePort);
        }

        private void menuWersja_Click(object sender, EventArgs e)
        {
            Presenter.showVersionDialog();
        }

        private void menuEksportCSV_Click(object sender, EventArgs e)
        {
            Presenter.SaveToCSV();
        }

        private void menuImportCSV_Click(object sender, EventArgs e)
        {
            Presenter.LoadFromCSV();
        }

        private void butWczytaj_Click(object sender, EventArgs e)
        {
            Presenter.OnWczytCzuj1Click();
        }

        private void butZapiszCzujniki_Click(object sender, EventArgs e)
        {
            Presenter.OnSaveSensorsClick();
        }

        private void butSzukaj_Click(object sender, EventArgs e)
        {
            Presenter.OnSearchButClick();
        }

        private void butOnline_Click(object sender, EventArgs e)
        {
            Presenter.OnOnlineClick();
        }

        private void butOdczytajUstawienia_Click(object sender, EventArgs e)
        {
            Presenter.OnUstawieniaClick();
        }

        private void butZapiszUstawienia_Click(object sender, EventArgs e)
        {
            Presenter.onZapiszClick();
        }

        private void butDomyslne_Click(object sender, EventArgs e)
        {
            Presenter.OnDomyslneClick();
        }

        private void butWiFiZapisz_Click(object sender, EventArgs e)
        {
            Presenter.butWIFISet();
        }

        private void butWiFiOdczytaj_Click(object sender, EventArgs e)
        {
            Presenter.butWIFIGet();
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            // The Wi-Fi preview runs only while tabPageWiFi is selected: selecting it activates
            // the preview and leaving it deactivates it.
            if (e.TabPage == tabPageWiFi)
                Presenter.WIFI_previewActivate();
        }

        private void tabControl_Deselected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tabPageWiFi)
                Presenter.WIFI_previewDisactivate();
        }

        private void TabCzujnikiWPamieci_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            Presenter.SavedTabMouseDown(sender, e);
        }

        private void TabCzujnikiWPamieci_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Presenter.TabSaved_CellDoubleClicked(sender, e);
        }

        private void TabCzujWysz_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            Presenter.SearchedTabMouseDown(sender, e);
        }

        private void TabCzujWysz_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Presenter.TabSearched_CellDoubleClicked(sender, e);
        }

        private void BW_monit_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread, and the presenter gets the same
            // DoWorkEventArgs, so results or cancellation it sets there reach the worker.
            Presenter.BW_do(sender, e);
        }

        private void BW_WiFI_monit_DoWork(object sender, DoWorkEventArgs e)
        {
            Presenter.BW_WIFI_doWork(sender, e);
        }

        private void timerReadSearchedSensors_Tick(object sender, EventArgs e)
        {
            Presenter.TimeForReadingSensor();
        }

        private void timerTables_Tick(object sender, EventArgs e)
        {
            // Within each tick the tables are painted before they are checked.
            Presenter.TimeForPaintingTables();
            Presenter.TimeToCheckTables();
        }
    }
}
