/*
 * Drives the serial-port selection window. The constructor builds the view, links it back to this
 * presenter, lists the ports found and fills the baud choices from saved settings. Accepting a
 * non-blank port stores it in ParameterModel and in the application settings, updates the main
 * window's status text and closes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using DalleVia.Model;

namespace DalleVia.Presenter
{
    public class PortWindowPresenter
    {
        public MainWindowView MainView { get; set; }
        public PortWindowView View { set; get; }

        public ParameterModel ParameterModel { get; set; }

        /// <summary>
        /// The view's Presenter is set before InitializeView runs, and the port list is filled
        /// before the saved baud is selected.
        /// </summary>
        public PortWindowPresenter(MainWindowView view, string message)
        {
            MainView = view;
            View = new PortWindowView();
            View.Presenter = this;

            View.InitializeView(message);
            FindPorts();
            View.comboBox_Baud.Items.AddRange(new object[] { "115200", "19200", "9600", "4800", "2400" });
            View.comboBox_Baud.SelectedItem = Properties.Settings.Default.Port_BAUD;
        }

        /// <summary>
        /// A blank name of up to three spaces shows an error and leaves the window open. Any other
        /// name is saved and the window closes.
        /// </summary>
        public void OnAcceptClicked(string portName, string baud)
        {
            switch (portName)
            {
                case "":
                case " ":
                case "  ":
                case "   ":
                    ShowMessageBox();
                    break;
                default:
                    SelectPort(portName, baud);
                    CloseView();
                    break;
            }
        }

        private void ShowMessageBox()
        {
            MessageBox.Show("Wybierz port COM", "Brak wybranego portu COM", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private void SelectPort(string portName, string baudRate)
        {
            // The constructor never assigns ParameterModel, so it must be set before Accept is
            // clicked or this line throws.
            ParameterModel.PortName = portName;
            Properties.Settings.Default.Port_COM = portName;
            Properties.Settings.Default.Port_BAUD = baudRate;
            Properties.Settings.Default.Save();
            MainView.changeStatusStripText("Wybrano port: " + portName + ", Baudrate: " + baudRate);
        }

        public void OnRefreshClicked()
        {
            FindPorts();
        }

        /// <summary>
        /// Lists ports in numeric rather than plain text order. Four-character names get a zero
        /// padded in, so COM3 becomes COM03 and sorts before COM10, and then the padding is
        /// removed. For example, {COM10, COM3} becomes {COM3, COM10}.
        /// </summary>
        public void FindPorts()
        {
            int i = 0, j = 0;
            try
            {
                string[] RECOMPorts = SerialPort.GetPortNames();
                int x = RECOMPorts.Count();
                for (i = 0; i < x; i++) if (RECOMPorts[i].Length == 4) RECOMPorts[i] = RECOMPorts[i].Replace("COM", "COM0");
                Array.Sort(RECOMPorts);
                for (i = 0; i < x; i++) RECOMPorts[i] = RECOMPorts[i].Replace("COM0", "COM");
                View.comboBoxChoosenPort.Items.Clear();
                foreach (string O_string in RECOMPorts) View.comboBoxChoosenPort.Items.Add(O_string);
                // The saved port is looked up only after the names are restored. If it is missing,
                // the first port is selected, and with no ports nothing is selected.
                j = Array.IndexOf(RECOMPorts, Properties.Settings.Default.Port_COM);
                if (j > -1) View.comboBoxChoosenPort.SelectedIndex = j;
                else if (x > 0) View.comboBoxChoosenPort.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        private void CloseView()
        {
            View.Close();
        }
    }
}
