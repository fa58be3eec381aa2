/*
 * Shows the printer's IP address, subnet mask and default gateway for editing and writes them over
 * telnet. After a Yes, Apply connects to port 23 of the address held in printerInfo and logs in.
 * It walks menu 96, then 2, writes the three boxes through writeValue, and backs out with 99
 * twice. Every step waits for the prompt it expects before it sends the next.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using StarMicronics.Helpers.IPAddress;

namespace TSP100III_NetworkConfiguration
{
    /// <summary>
    /// The printer's network settings over telnet: the boxes start from printerInfo, and Apply
    /// writes the three values through the printer's IP parameters screen.
    /// </summary>
    public partial class PrinterTelnetForm : Form
    {
        PrinterInfo printerInfo;
        /// <summary>
        /// Replaced by what login returns, so a second Apply in the same window logs in with that
        /// value.
        /// </summary>
        string password = "public";

        public PrinterTelnetForm(PrinterInfo printerInfo)
        {
            InitializeComponent();

            this.printerInfo = printerInfo;
            this.ipAddressLabel.Text = Resource1.ipAddressString;
            // Each box starts from the bytes stored in printerInfo, so a new PrinterInfo shows
            // 0.0.0.0.
            this.ipAddressInputBox.IPAddress = new System.Net.IPAddress(printerInfo.IpAddress);
            this.subnetMaskInputBox.IPAddress = new System.Net.IPAddress(printerInfo.SubnetMask);
            this.defaultGatewayInputBox.IPAddress = new System.Net.IPAddress(printerInfo.DefaultGateway);
        }

        private void PrinterTelnetForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; KeyPreview lets the form see it even while an input box has
            // focus.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resource1.applyConfirmString,
                Resource1.confirmCaptionString,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The connection goes to the address in printerInfo, not to the edited box, so a
                // new IP address is written through the old one.
                using (TcpClient tcpClient = new TcpClient(printerInfo.IpAddressToString(), 23))
                {
                    using (NetworkStream networkStream = tcpClient.GetStream())
                    {
                        // A read or write that stalls for 3 s throws and ends in the catch below,
                        // so the window does not hang.
                        networkStream.ReadTimeout = 3000;
                        networkStream.WriteTimeout = 3000;

                        password = TemporaryIPAddressInput.login(networkStream, password, printerInfo.IpAddressToString());

                        TemporaryIPAddressInput.send(networkStream, "96\n\r");
                        TemporaryIPAddressInput.receive(networkStream, "Enter Selection: ");
                        TemporaryIPAddressInput.send(networkStream, "2\n\r");
                        TemporaryIPAddressInput.receive(networkStream, "Enter Selection: ");

                        // 1, 2 and 3 on the IP parameters screen each ask for one value.
                        writeValue(networkStream, "1", ipAddressInputBox);
                        writeValue(networkStream, "2", subnetMaskInputBox);
                        writeValue(networkStream, "3", defaultGatewayInputBox);

                        TemporaryIPAddressInput.send(networkStream, "99\n\r");
                        TemporaryIPAddressInput.receive(networkStream, "Enter Selection: ");
                        // No reply is awaited for the last 99; leaving the using blocks closes the
                        // connection.
                        TemporaryIPAddressInput.send(networkStream, "99\n\r");
                    }
                }
                Cursor.Current = Cursors.Default;
                MessageBox.Show(Resource1.completeApplyConfigurationString,
                    Resource1.completeCaptionString,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                // The window closes only on success; after a failure it stays open so that Apply
                // can be retried.
                this.Close();
            }
            catch
            {
                // A refused connection, a timeout, or a password prompt closed without a password.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(Resource1.failedApplyConfigurationString,
                    Resource1.failedCaptionString,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private static void writeValue(NetworkStream networkStream, string selection, IPAddressInputBox inputBox)
        {
            TemporaryIPAddressInput.send(networkStream, selection + "\n\r");
            TemporaryIPAddressInput.receive(networkStream, ": ");
            TemporaryIPAddressInput.send(networkStream, AddressConverter.StringifyIPAddress(inputBox.IPAddress) + "\n\r");
            TemporaryIPAddressInput.receive(networkStream, "Enter Selection: ");
        }
    }
}
