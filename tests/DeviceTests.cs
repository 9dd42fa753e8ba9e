/*
 * Drives the presenter against a device on a real serial port, writing to the device directly with
 * Frame and SerialManager and checking what the window's controls show after the presenter's own
 * reads. xUnit builds a new instance for each test, so the constructor points the settings at the
 * port from DALLEVIA_PORT and forces the window handle every time. Exchange opens and closes its
 * own SerialManager for each frame, separate from the presenter's. Message boxes are answered by
 * the Dialogs timer. Background work is waited out with WaitFor, which pumps the message loop so
 * that updates posted to the window thread can run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DalleVia.Helpers;
using DalleVia.Presenter;
using Xunit;

namespace DalleVia.Tests
{
    /// <summary>
    /// Actions that talk to the device stand-in (stubs/device.py) over the real serial path; DALLEVIA_PORT names its port.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// A code the device finds on the bus; the second is one no sensor answers to, which later
        /// shows as a read error.
        /// </summary>
        const string ON_BUS = "28 FF 4C 1A 62 16 04 9E ";
        const string NOT_ON_BUS = "28 00 00 00 00 00 00 01 ";

        readonly string _port = Environment.GetEnvironmentVariable("DALLEVIA_PORT");
        readonly MainWindowPresenter _presenter;

        public DeviceTests()
        {
            Assert.False(string.IsNullOrEmpty(_port), "DALLEVIA_PORT: run the tests through stubs/with-device.sh");
            Properties.Settings.Default.Port_COM = _port;
            Properties.Settings.Default.Port_BAUD = "115200";
            _presenter = new MainWindowPresenter();
            Assert.NotEqual(IntPtr.Zero, _presenter.View.Handle); // the window exists, as in the running program
        }

        /// <summary>Sends a frame to the device and gives its answer (checked for CRC).</summary>
        byte[] Exchange(byte[] frame, int length)
        {
            // The port is opened, cleared of leftover bytes, written and read into a 255-byte
            // buffer, with 1000 given to WaitForResponse as its time limit.
            var serial = new SerialManager();
            string error = null;
            Assert.True(serial.otworz_port(ref error, _port, 115200), error);
            byte[] answer = new byte[255];
            serial.ClearBuffers();
            serial.SendData(frame, length);
            int count = serial.WaitForResponse(ref answer, answer.Length, 1000);
            // Closed before the CRC assert, so a failed check does not leave the port open for the
            // next exchange.
            serial.zamknij_port(ref error);
            Assert.True(Frame.CheckCRC(ref answer, count));
            // Trims the buffer to the bytes actually received, so callers can check the answer's
            // length.
            Array.Resize(ref answer, count);
            return answer;
        }

        void WriteHolding(int addr, int count, byte[] data)
        {
            // The request is sent as 9 + 2 × count bytes, so 64 registers give 137 bytes; the
            // device's reply must be exactly 8 bytes.
            byte[] frame = new byte[255];
            Frame.FrameHoldingSave(ref frame, addr, count, ref data);
            Assert.Equal(8, Exchange(frame, 9 + count * 2).Length);
        }

        static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Polls for up to 10 s with 50 ms sleeps, calling DoEvents so that work posted to the
            // window thread can run; the condition is asserted once more at the end, so a timeout
            // fails the test.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        /// <summary>Saves two sensors the way OnSaveSensorsClick does below its dialog: codes, descriptions, relays, thresholds.</summary>
        void SaveTwoSensors()
        {
            var saved = _presenter.View.TabCzujnikiWPamieci.Rows;
            // Row 0 gets the code on the bus, a relay and 2000 in column 7; row 1 gets the code
            // with no sensor behind it.
            saved[0].Cells[1].Value = ON_BUS;
            saved[0].Cells[2].Value = "Kocioł";
            saved[0].Cells[6].Value = true;
            saved[0].Cells[7].Value = "2000";
            saved[1].Cells[1].Value = NOT_ON_BUS;
            // Each Get call turns the table into the model's byte arrays, all sharing nb by
            // reference; all four must report success before anything is sent.
            int nb = 0;
            Assert.True(_presenter.GetROMCodesFromTable(ref nb));
            Assert.True(_presenter.GetDescriptionsFromTable(ref nb));
            Assert.True(_presenter.GetTempOnRelayFromTable(ref nb));
            Assert.True(_presenter.getRelaysFromTable(ref nb));
            var model = _presenter.ParameterModel;
            byte[] data = new byte[255];
            // Each array goes through a scratch buffer as one register block, two bytes per
            // register: 128 bytes as 64 registers at 100 and at 600, 80 bytes as 40 at 1100, and 6
            // bytes as 3 at 15.
            Buffer.BlockCopy(model.ROMkodyZapisane, 0, data, 0, 128);
            WriteHolding(100, 64, data);
            Buffer.BlockCopy(model.Descriptions, 0, data, 0, 128);
            WriteHolding(600, 64, data);
            Buffer.BlockCopy(model.TempOnRelay, 0, data, 0, 80);
            WriteHolding(1100, 40, data);
            Buffer.BlockCopy(model.Sensors_with_relay, 0, data, 0, 6);
            WriteHolding(15, 3, data);
            _presenter.View.InitializeView();
        }

        [DllImport("libc")]
        static extern int kill(int pid, int signal);

        /// <summary>Stops the device stand-in (SIGSTOP) or lets it go on (SIGCONT): a device that does not answer.</summary>
        static void PauseDevice(bool pause)
        {
            // Signals the process whose id is in DALLEVIA_DEVICE_PID; kill returns 0 on success,
            // so any other result fails the test.
            Assert.Equal(0, kill(int.Parse(Environment.GetEnvironmentVariable("DALLEVIA_DEVICE_PID")), pause ? 19 : 18));
        }

        /// <summary>
        /// Answers the message boxes (Mono's MessageBoxForm) that open while it lives; notes their texts and whether
        /// one came up off the window's thread.
        /// </summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the thread that started it and only while that thread
            /// pumps messages, which WaitFor and a modal box's own loop both do.
            /// </summary>
            readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
            readonly List<Form> _answered = new List<Form>();
            public readonly List<string> Texts = new List<string>();
            public bool OffWindowThread;

            public Dialogs(DialogResult answer)
            {
                _timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot of OpenForms before the loop; _answered keeps a box
                    // that has not closed yet from being counted or answered again on a later
                    // tick.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !_answered.Contains(f)).ToList())
                    {
                        _answered.Add(box);
                        // Texts keeps the order in which the boxes were first seen, which is the
                        // order the tests compare.
                        Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        // InvokeRequired is true when the box's handle belongs to another thread,
                        // so a box raised from a background thread sets OffWindowThread.
                        OffWindowThread |= box.InvokeRequired;
                        // Setting DialogResult on a modal form closes it; this is posted to the
                        // box's own thread.
                        box.BeginInvoke(new Action(() => box.DialogResult = answer));
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }

        void WriteWiFi(string ssid, string password)
        {
            byte[] data = new byte[255];
            // The buffer starts zeroed, so byte 1 is set to 1 and the SSID and password are placed
            // at byte offsets 20 and 52 in code page 1250, with zero padding after them; the 58
            // registers sent cover 116 bytes.
            data[1] = 1;
            Encoding.GetEncoding("windows-1250").GetBytes(ssid, 0, ssid.Length, data, 20);
            Encoding.GetEncoding("windows-1250").GetBytes(password, 0, password.Length, data, 52);
            WriteHolding(1000, 58, data);
        }

        static string Label(MainWindowView view, int line)
        {
            // Find searches child controls at every depth; indexing [0] throws if no label with
            // that name exists.
            return view.Controls.Find("labelWiFi" + line, true)[0].Text;
        }

        [Fact]
        public void SettingsWrittenToDevice_AreReadBackIntoControls()
        {
            byte[] frame = new byte[39];
            // The settings frame is built in a 39-byte buffer and sent whole; the asserts below
            // tie 17 to the address box and the other values to the controls read back.
            Assert.True(Frame.FrameSettingsSave(ref frame, 17, 4, 2, 3, 1, 0, 0, 1, 0f, 0f, 0m));
            Assert.Equal(8, Exchange(frame, 39).Length);

            _presenter.OnUstawieniaClick();

            var view = _presenter.View;
            Assert.Equal("17", view.textBoxAdresID.Text);
            Assert.True(view.radioButton19200.Checked);
            Assert.True(view.radioButPariEven.Checked);
            Assert.True(view.radioButStopB_2.Checked);
            Assert.True(view.radioButRead2.Checked);
            Assert.True(view.radioButConv2.Checked);
            Assert.False(view.checkBoxAutopodmiana.Checked);
            Assert.True(view.radioButtonRelayMethodeHysteresis.Checked);

            // while online (reading the loaded sensors) the monitoring stops before the port is used
            _presenter.OnWczytCzuj1Click();
            _presenter.OnDomyslneClick();
            _presenter.OnOnlineClick();
            _presenter.OnUstawieniaClick();
            Assert.Equal("17", view.textBoxAdresID.Text);
            Assert.True(view.radioButton19200.Checked);
            // A non-bold Online button is how these asserts see that monitoring was turned off.
            Assert.False(view.butOnline.Font.Bold);

            // Waits until the monitoring worker has really ended before going online again, since
            // IsBusy can still be true after a stop.
            WaitFor(() => !view.BW_monit.IsBusy);
            _presenter.OnOnlineClick();
            // Both boxes are answered Yes: the confirmation and then the result message, in that
            // order.
            using (var dialogs = new Dialogs(DialogResult.Yes))
            {
                _presenter.onZapiszClick();
                Assert.Equal(new[] { "Czy na pewno chcesz zmienić ustawienia komunikacji", "Zapisano parametry" }, dialogs.Texts);
            }
            Assert.False(view.butOnline.Font.Bold);
        }

        [Fact]
        public void SavedSensors_AreLoadedFromDevice()
        {
            SaveTwoSensors();

            _presenter.OnWczytCzuj1Click();

            var saved = _presenter.View.TabCzujnikiWPamieci.Rows;
            Assert.Equal(ON_BUS, saved[0].Cells[1].Value);
            // The description comes back from a fixed-size field and may carry trailing NUL
            // characters.
            Assert.Equal("Kocioł", saved[0].Cells[2].Value.ToString().TrimEnd('\0'));
            Assert.Equal(true, saved[0].Cells[6].Value);
            Assert.Equal("2000", saved[0].Cells[7].Value);
            Assert.Equal(NOT_ON_BUS, saved[1].Cells[1].Value);
            // Row 2 was never set, so it holds the all-FF code of an unoccupied slot.
            Assert.Equal("FF FF FF FF FF FF FF FF ", saved[2].Cells[1].Value);
            Assert.True(_presenter.ParameterModel.SensorsSavedMonitAllowed);
        }

        [Fact]
        public void Search_FillsFoundSensorsTable()
        {
            _presenter.OnSearchButClick();
            // The search only starts the timer; the test calls the tick handler itself instead of
            // waiting, and the handler stops the timer.
            Assert.True(_presenter.View.timerReadSearchedSensors.Enabled);

            _presenter.TimeForReadingSensor();

            var found = _presenter.View.TabCzujWysz.Rows;
            Assert.Equal("Liczba znalezionych czujników: 4", MainWindowTests.StatusText(_presenter.View));
            Assert.Equal("28 FF 4C 1A 62 16 04 9E ", found[0].Cells[1].Value);
            Assert.Equal("Temp Sensor 1", found[0].Cells[2].Value);
            Assert.Equal("Humi1N Sensor 3", found[2].Cells[2].Value);
            Assert.Equal("Pres1N Sensor 4", found[3].Cells[2].Value);
            Assert.Equal("FF FF FF FF FF FF FF FF ", found[4].Cells[1].Value);
            Assert.False(_presenter.View.timerReadSearchedSensors.Enabled);
        }

        [Fact]
        public void OnlineCycle_ShowsReadingsErrorsAndExceededRelays()
        {
            SaveTwoSensors();
            _presenter.OnSearchButClick();
            _presenter.TimeForReadingSensor();
            var saved = _presenter.View.TabCzujnikiWPamieci.Rows;
            var found = _presenter.View.TabCzujWysz.Rows;
            bool offWindowThread = false;
            int windowThread = Thread.CurrentThread.ManagedThreadId;
            // Every cell change in both tables notes whether it ran off the thread that built the
            // window; the last assert requires none did.
            DataGridViewCellEventHandler changed = (s, e) => offWindowThread |= Thread.CurrentThread.ManagedThreadId != windowThread;
            _presenter.View.TabCzujnikiWPamieci.CellValueChanged += changed;
            _presenter.View.TabCzujWysz.CellValueChanged += changed;

            _presenter.OnOnlineClick();
            // Both sides use Convert.ToString, so the decimal separator follows the current
            // culture.
            WaitFor(() => "" + found[3].Cells[5].Value == Convert.ToString(101.3f) + " kPa");
            _presenter.OnOnlineClick();
            // The second click only asks monitoring to stop; the asserts wait until the worker has
            // finished.
            WaitFor(() => !_presenter.View.BW_monit.IsBusy);

            Assert.Equal(Convert.ToString(21.5f) + " °C", saved[0].Cells[3].Value);
            Assert.Equal("Błąd odczytu danych", saved[1].Cells[3].Value);
            // Row 0, which has a relay, gets a LightCoral first cell; row 1, which has a read
            // error, stays White.
            Assert.Equal(Color.LightCoral, saved[0].Cells[0].Style.BackColor);
            Assert.Equal(Color.White, saved[1].Cells[0].Style.BackColor);
            Assert.Equal(Convert.ToString(45.2f) + " %", found[2].Cells[4].Value);
            Assert.Equal("Monitoring temperatury wyłączony", MainWindowTests.StatusText(_presenter.View));
            Assert.Equal(ON_BUS, saved[0].Cells[1].Value);
            Assert.False(offWindowThread);
        }

        [Fact]
        public void WiFiCredentials_AreReadBackFromDevice()
        {
            WriteWiFi("DalleNet", "dalle2026");

            _presenter.butWIFIGet();

            Assert.Equal("DalleNet", _presenter.View.textBoxSSID.Text);
            Assert.Equal("dalle2026", _presenter.View.textBoxPASS.Text);
            Assert.True(_presenter.View.checkBoxWiFiActive.Checked);
        }

        /// <summary>
        /// Writes the credentials to the device, goes online first if asked, starts the Wi-Fi
        /// preview and waits for the condition. The preview is stopped and its worker waited out
        /// even when the wait fails, so the next test starts with it idle.
        /// </summary>
        void WatchWiFiTab(string password, Func<bool> until, bool online = false)
        {
            WriteWiFi("DalleNet", password);
            if (online)
                _presenter.OnOnlineClick();
            _presenter.WIFI_previewActivate();
            try
            {
                WaitFor(until);
            }
            finally
            {
                _presenter.WIFI_previewDisactivate();
                WaitFor(() => !_presenter.View.BW_WiFI_monit.IsBusy);
            }
        }

        [Fact]
        public void WiFiTab_ShowsModuleStatusAndItsError()
        {
            WatchWiFiTab("dalle2026", () => Label(_presenter.View, 3).EndsWith("192.168.1.50"), true);
            Assert.Equal("STATUS:        WiFi connected with IP", Label(_presenter.View, 1));
            // Going online before the preview lets these asserts check that temperature monitoring
            // is not running while the Wi-Fi state is read.
            Assert.False(_presenter.View.BW_monit.IsBusy);
            Assert.Equal("Wyłączono odczyt stanu modułu WIFI", MainWindowTests.StatusText(_presenter.View));

            // A password the device rejects shows its reason on label 6 and a disconnected status
            // on label 1.
            WatchWiFiTab("zle haslo", () => Label(_presenter.View, 6) == "WIFI REASON AUTH FAIL");
            Assert.Equal("STATUS:        WiFi disconected", Label(_presenter.View, 1));
        }

        [Fact]
        public void WiFiCredentialsSavedFromTheTab_ConnectTheModule_AndASilentDeviceIsReported()
        {
            var view = _presenter.View;
            view.textBoxSSID.Text = "DalleNet";
            view.textBoxPASS.Text = "dalle2026";
            view.checkBoxWiFiActive.Checked = true;
            string question = "Czy na pewno chcesz zapisać parametry sieci Wi-Fi? Aktualnie zapisane dane zostaną nadpisane";
            // The device starts with a different password, so a connected status can only come
            // from what butWIFISet saves from the boxes.
            WriteWiFi("DalleNet", "zle haslo");
            // Disposed in finally rather than by using, so the same timer also answers the boxes
            // of the second save while the device is paused.
            var dialogs = new Dialogs(DialogResult.Yes);
            _presenter.WIFI_previewActivate();
            try
            {
                _presenter.butWIFISet();
                WaitFor(() => Label(view, 1) == "STATUS:        WiFi connected with IP");
                Assert.Equal(new[] { question }, dialogs.Texts);
                Assert.False(dialogs.OffWindowThread);

                // With the device stopped, the second save is confirmed and then reported as
                // unanswered; PauseDevice(false) in finally keeps later tests from meeting a
                // stopped device.
                PauseDevice(true);
                try
                {
                    _presenter.butWIFISet();
                    WaitFor(() => dialogs.Texts.Count == 3);
                }
                finally
                {
                    PauseDevice(false);
                }
                Assert.Equal(new[] { question, question, "Brak odpowiedzi urządzenia" }, dialogs.Texts);
            }
            finally
            {
                dialogs.Dispose();
                _presenter.WIFI_previewDisactivate();
                WaitFor(() => !_presenter.View.BW_WiFI_monit.IsBusy);
            }
        }

        [Fact]
        public void FirmwareVersionFrame_IsAnsweredWithVersionTimes100()
        {
            byte[] frame = new byte[8];
            Frame.FrameInputRead(ref frame, 5, 1);

            byte[] answer = Exchange(frame, 8);

            // The value arrives high byte first in bytes 3 and 4 of the answer, so 107 is 0x00
            // then 0x6B.
            Assert.Equal(107, answer[4] | answer[3] << 8);
        }
    }
}
