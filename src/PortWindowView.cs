/*
 * A port selection form that forwards its button clicks to PortWindowPresenter, which must be
 * assigned before any click.
 */
using System;
using System.Windows.Forms;
using DalleVia.Presenter;

namespace DalleVia
{
    public partial class PortWindowView : Form
    {
        public PortWindowPresenter Presenter { get; set; }

        public PortWindowView()
        {
            InitializeComponent();
        }

        public void InitializeView(string message)
        {
            labelMessage.Text = message;
        }

        private void butAccept_Click(object sender, EventArgs e)
        {
            // The raw texts of both combo boxes are passed on, so the baud rate arrives as a
            // string.
            Presenter.OnAcceptClicked(comboBoxChoosenPort.Text, comboBox_Baud.Text);
        }

        private void butRefresh_Click(object sender, EventArgs e)
        {
            Presenter.OnRefreshClicked();
        }
    }
}
