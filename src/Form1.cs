/*
 * Builds the main window and opens one modal dialog per button, each given a new PrinterInfo
 * filled from this window's inputs. The Configuration path reads the typed address, may first pass
 * that same PrinterInfo through the temporary address dialog, and then opens the settings form for
 * whatever address it holds afterwards.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace TSP100III_NetworkConfiguration
{
    /// <summary>
    /// The main window: the printer's address with the Configuration button, its Bluetooth port with
    /// the Bluetooth button, and the temporary IP address button. Each dialog shows modally here.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();

            this.ipAddressLabel.Text = Resource1.ipAddressString;
            // Ports are listed once, when the window is built, so a port added later appears only
            // in a new window.
            this.bluetoothPortComboBox.Items.AddRange(SerialPort.GetPortNames());
        }

        private void configurationButton_Click(object sender, EventArgs e)
        {
            PrinterInfo printerInfo = new PrinterInfo();
            // Empty address boxes read as zero, so an address left blank gives 0.0.0.0.
            printerInfo.IpAddress = this.ipAddressInputBox.IPAddress.GetAddressBytes();

            // A printer without an address gets a temporary one first.
            if (printerInfo.IpAddressToString() == "0.0.0.0")
            {
                using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo, true))
                {
                    form.ShowDialog(this);
                }
            }

            if (printerInfo.IpAddressToString() != "0.0.0.0")
            {
                using (PrinterConfigForm form = new PrinterConfigForm(printerInfo.IpAddressToString()))
                {
                    form.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, Resource1.String_Cant_GoTo_NetworkConfigurationSite, Resource1.String_Failure, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bluetoothButton_Click(object sender, EventArgs e)
        {
            PrinterInfo printerInfo = new PrinterInfo();
            // The combo box text is used as it stands, so a typed or empty port name is passed on
            // too.
            printerInfo.BluetoothPort = this.bluetoothPortComboBox.Text;

            using (BluetoothConfigurationForm form = new BluetoothConfigurationForm(printerInfo))
            {
                form.ShowDialog(this);
            }
        }

        private void temporaryIPAddressButton_Click(object sender, EventArgs e)
        {
            using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(new PrinterInfo()))
            {
                form.ShowDialog(this);
            }
        }
    }
}
