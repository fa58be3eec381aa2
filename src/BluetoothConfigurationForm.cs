/*
 * Reads and changes a printer's Bluetooth settings over a serial port. When the form is first
 * shown, it opens the port named in PrinterInfo and reads five settings with
 * ReadConfiguration_Bluetooth. It enables only the controls whose setting the printer answered and
 * records each answer in the current* fields. Every edit runs updateUserInterface, which enables
 * Apply only when a control differs from those fields and both names are valid. Apply writes just
 * the changed settings with WriteConfiguration_Bluetooth, then sends the finish command and closes
 * the form on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using StarMicronics.Helpers;
using System.Text.RegularExpressions;

namespace TSP100III_NetworkConfiguration
{
    public partial class BluetoothConfigurationForm : Form
    {
        #region Fields

        // Printer information
        PrinterInfo printerInfo;

        // Current configuration
        string currentDeviceName;       // Device Name (BD)
        /// <summary>
        /// If the printer lacks the iOS name setting, this holds a copy of the device name, so the
        /// disabled box never counts as a change.
        /// </summary>
        string currentiOSPortName;      // iOS Ports Name
        bool currentPairingPermission;  // Permission of New Pairings
        bool currentAutoConnection;     // Auto Connection
        bool currentCommunicationLED;   // Communication LED

        #endregion

        /// <summary>
        /// Sends one write request and waits for the reply, returning false only when the reply
        /// byte is 0x31. A request is ESC FS &amp; S, the request number as decimal text, a
        /// two-byte length and the payload. For example, turning new pairing on (request 0x09)
        /// sends ESC FS &amp; S '9' 0x01 0x00 '0'.
        /// </summary>
        private static bool WriteConfiguration_Bluetooth(SerialPort port, int request, string stringData, bool onoff)
        {
            // Stanby for bluetooth configuration
            string sendData = "\x1b\x1c&S";
            // The finish command carries no number or payload and is sent on its own.
            string sendDataEnd = "\x1b\x1c&W";

            if (request == (int)BluetoothCommands.BLUETOOTH_WRITE_CONFIGURATION_FINISH)
            {
                // Sent requests for configured update command
                port.Write(sendDataEnd);
            }
            else
            {
                // The LED setting is sent as ':' in place of digits; any other request is sent as
                // its decimal text, so 0x09 becomes the single character '9'.
                if (request == (int)BluetoothCommands.BLUETOOTH_COMMUNICATION_DIAGNOSIS_LED)
                {
                    sendData += ":";
                }
                else
                {
                    sendData += request.ToString();
                }

                // An empty stringData selects the on/off form, so a name can never be written as
                // empty; callers skip empty names before calling.
                if (stringData == "")
                {
                    // Setting of ON / OFF
                    sendData += "\x01\x00";
                    // On is sent as '0' and off as '1', the same coding
                    // BluetoothConfigurationForm_Shown reads when it treats 0x30 as checked.
                    if (onoff)
                        sendData += "0";
                    else
                        sendData += "1";
                }
                else
                {
                    // LengthCalc
                    byte[] length = new byte[2] { (byte)(stringData.Length % 256), (byte)(stringData.Length / 256) };
                    // Low byte first: a 10-character name gives 0x0A 0x00. Typing is capped at 16
                    // characters, so the high byte is 0 for typed names.
                    sendData += System.Text.Encoding.ASCII.GetString(length);
                    // The length counts only the characters, not the trailing NUL.
                    sendData += stringData + "\x00";
                }

                port.Write(sendData);
            }

            // Receives acknowledgement
            try
            {
                // Request 99 makes the read send nothing and only wait up to 3000 ms for the reply
                // to the command just written. A null result from a timeout or an unrecognised
                // reply makes data[0] throw, which lands in the catch below.
                byte[] data = ReadConfiguration_Bluetooth(port, 99, 3000);

                if (data[0] == 0x31)
                {
                    // Response of NAK
                    return false;
                }
                else
                {
                    if (data[0] == 0x30)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                // A failed read of the reply to the finish command counts as success; for any
                // other request the exception reaches the caller.
                if (request == (int)BluetoothCommands.BLUETOOTH_WRITE_CONFIGURATION_FINISH)
                    return true;
                else
                    throw;
            }

            // A reply byte other than 0x30 or 0x31 also ends here and counts as success.
            return true;
        }
        /// <summary>
        /// Sends a read request unless request is 99, then waits for the reply. It returns the
        /// reply's data, a one-byte array holding its fourth byte when that byte is not 'R', or
        /// null on timeout or when the reply does not begin with ESC FS &amp;.
        /// </summary>
        private static byte[] ReadConfiguration_Bluetooth(SerialPort port, int request, int timeOut)
        {
            string sendData = "\x1b\x1c&R";

            if (request != 99)
            {
                if (request == (int)BluetoothCommands.BLUETOOTH_COMMUNICATION_DIAGNOSIS_LED)
                {
                    sendData += ":";
                }
                else
                {
                    sendData += request.ToString();
                }

                port.Write(sendData);
            }

            // Confirms receive data until time out
            DateTime start = DateTime.Now;
            // Polls every 100 ms until the first byte arrives. timeOut counts from start, so it
            // also bounds the draining loop below.
            while (port.BytesToRead == 0)
            {
                TimeSpan ts = (DateTime.Now - start);
                if (ts.TotalMilliseconds > timeOut)
                {
                    return null;
                }

                System.Threading.Thread.Sleep(100);
            }
            List<byte> receiveData = new List<byte>();
            // Takes only what is already buffered: the loop ends the first time BytesToRead is 0,
            // and bytes arriving later stay in the port.
            while (port.BytesToRead > 0)
            {
                byte rcv = (byte)port.ReadByte();
                receiveData.Add(rcv);

                if ((DateTime.Now - start).TotalMilliseconds > timeOut)
                {
                    return null;
                }
            }

            if ((receiveData[0] == 0x1b) && (receiveData[1] == 0x1c) && (receiveData[2] == 0x26))
            {
                // 0x52 ('R') marks a reply with data: the first five bytes and the last one are
                // dropped, so a 12-byte reply yields the 6 bytes at indexes 5 to 10. Any other
                // fourth byte is returned alone, and WriteConfiguration_Bluetooth compares it with
                // 0x30 and 0x31.
                if (receiveData[3] == 0x52)
                {
                    // Response of ACK
                    return receiveData.Skip(5).Take(receiveData.Count - 6).ToArray();
                }
                else
                {
                    // Response of NAK
                    return receiveData.Skip(3).Take(1).ToArray();
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Every input and Apply start disabled; BluetoothConfigurationForm_Shown enables only
        /// those whose setting the printer answers.
        /// </summary>
        public BluetoothConfigurationForm(PrinterInfo printerInfo)
        {
            InitializeComponent();

            this.printerInfo = printerInfo;

            // Initialize
            this.currentDeviceName = "";
            this.currentiOSPortName = "";
            this.currentPairingPermission = false;
            this.currentAutoConnection = false;

            this.deviceNameTextBox.Enabled = false;
            this.iOSPortNameTextBox.Enabled = false;
            this.newPairingPermissionCheckBox.Enabled = false;
            this.autoConnectionCheckBox.Enabled = false;
            this.communicationLEDcheckBox.Enabled = false;
            this.applyButton.Enabled = false;

            // Sets the tool tip for the text boxes
            this.deviceNameToolTip.SetToolTip(this.deviceNameTextBox, Resource1.bluetoothDeviceNameToolTipString + "\r\n" + Resource1.bluetoothDeviceNameInfoString);
            this.iOSPortNameToolTip.SetToolTip(this.iOSPortNameTextBox, Resource1.bluetoothDeviceNameToolTipString + "\r\n" + Resource1.bluetoothDeviceNameInfoString);
        }

        /// <summary>
        /// Runs when the form first appears. Application.DoEvents lets pending painting finish
        /// before the blocking serial reads begin.
        /// </summary>
        private void BluetoothConfigurationForm_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Obtain current configuration from the printer.
            int baud = 38400;
            Parity parity = Parity.None;
            int dataBits = 8;
            StopBits stopBits = StopBits.One;

            // 38400 baud, 8 data bits, no parity, one stop bit; the using block disposes the port
            // even when the catch closes the form.
            using (SerialPort port = new SerialPort(this.printerInfo.BluetoothPort, baud, parity, dataBits, stopBits))
            {
                try
                {
                    port.Open();
                    port.WriteTimeout = 5000;
                    port.ReadTimeout = 5000;

                    // Device Name
                    byte[] data = ReadConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_DEVICE_NAME, 5000);
                    // A null result, from a timeout or a reply without the ESC FS & header, is
                    // taken as an unsupported setting.
                    if (data == null)
                    {
                        // Unsuported command
                        this.deviceNameLabel.Enabled = false;
                        this.deviceNameTextBox.Enabled = false;
                    }
                    else
                    {
                        this.deviceNameLabel.Enabled = true;
                        this.deviceNameTextBox.Enabled = true;
                        // Setting Text raises TextChanged before currentDeviceName is updated, so
                        // updateUserInterface may enable Apply here; it is disabled again after
                        // all reads.
                        this.deviceNameTextBox.Text = System.Text.Encoding.ASCII.GetString(data);
                        this.currentDeviceName = deviceNameTextBox.Text;
                    }

                    // iOS Ports Name
                    data = ReadConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_IAP_NAME, 5000);
                    if (data == null)
                    {
                        // Unsuported command
                        this.iOSPortNameLabel.Enabled = false;
                        this.iOSPortNameTextBox.Enabled = false;
                        // The iOS name mirrors the device name in both the box and the current
                        // field, so it is never written.
                        this.iOSPortNameTextBox.Text = deviceNameTextBox.Text;
                        this.currentiOSPortName = deviceNameTextBox.Text;
                    }
                    else
                    {
                        this.iOSPortNameLabel.Enabled = true;
                        this.iOSPortNameTextBox.Enabled = true;
                        this.iOSPortNameTextBox.Text = System.Text.Encoding.ASCII.GetString(data);
                        this.currentiOSPortName = this.iOSPortNameTextBox.Text;
                    }

                    // New Pairing Permission
                    data = ReadConfiguration_Bluetooth(port, 0x09, 5000);
                    if (data == null)
                    {
                        // Unsuported command
                        this.newPairingPermissionCheckBox.Checked = false;
                        this.newPairingPermissionCheckBox.Enabled = false;
                    }
                    else
                    {
                        this.newPairingPermissionCheckBox.Enabled = true;
                        // 0x30 ('0') means on, matching the '0' that WriteConfiguration_Bluetooth
                        // sends for true; any other first byte reads as off. The two settings
                        // below decode the same way.
                        if (data[0] == 0x30)
                        {
                            this.newPairingPermissionCheckBox.Checked = true;
                            this.currentPairingPermission = true;
                        }
                        else
                        {
                            this.newPairingPermissionCheckBox.Checked = false;
                            this.currentPairingPermission = false;
                        }
                    }

                    // Auto Connection
                    data = ReadConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_AUTO_CONNECTION, 5000);
                    if (data == null)
                    {
                        // Unsuported command
                        this.autoConnectionCheckBox.Checked = false;
                        this.autoConnectionCheckBox.Enabled = false;
                    }
                    else
                    {
                        this.autoConnectionCheckBox.Enabled = true;
                        if (data[0] == 0x30)
                        {
                            this.autoConnectionCheckBox.Checked = true;
                            this.currentAutoConnection = true;
                        }
                        else
                        {
                            this.autoConnectionCheckBox.Checked = false;
                            this.currentAutoConnection = false;
                        }
                    }

                    // Communication LED
                    data = ReadConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_COMMUNICATION_DIAGNOSIS_LED, 5000);
                    if (data == null)
                    {
                        // Unsuported command
                        this.communicationLEDcheckBox.Checked = false;
                        this.communicationLEDcheckBox.Enabled = false;
                    }
                    else
                    {
                        this.communicationLEDcheckBox.Enabled = true;
                        if (data[0] == 0x30)
                        {
                            this.communicationLEDcheckBox.Checked = true;
                            this.currentCommunicationLED = true;
                        }
                        else
                        {
                            this.communicationLEDcheckBox.Checked = false;
                            this.currentCommunicationLED = false;
                        }
                    }

                    // The Checked and Text assignments above ran updateUserInterface while the
                    // current* fields were only partly filled. Apply is reset here, now that every
                    // field matches its control.
                    port.Close();
                    this.applyButton.Enabled = false;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                catch
                {
                    // Any exception, including a failed Open, shows the error and closes the
                    // dialog.
                    port.Close();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(Resource1.failedReadConfigurationString,
                                    Resource1.failedCaptionString,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    this.Close();
                }
            }
        }

        private void BluetoothConfigurationForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }

        private void deviceNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Caps typing at 16 characters from the first text change on; text assigned in code is
            // not cut by MaxLength.
            this.deviceNameTextBox.MaxLength = 16;
            updateUserInterface();
        }

        private void iOSPortNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.iOSPortNameTextBox.MaxLength = 16;
            updateUserInterface();
        }

        private void newPairingPermissionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateUserInterface();
        }

        private void autoConnectionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateUserInterface();
        }

        private void communicationLEDCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            updateUserInterface();
        }

        /// <summary>
        /// Colours each name box, white on red for an invalid non-empty name. It enables Apply only
        /// when at least one setting differs from the value read from the printer and both names
        /// pass the check.
        /// </summary>
        private void updateUserInterface()
        {
            string deviceName = deviceNameTextBox.Text;
            string iOSPortName = iOSPortNameTextBox.Text;
            // The allowed characters are letters, digits, space and ( ) - . _ , ; : ! ? # $ % & @
            // = { } | + * ~ ^ [ ] / \, and at least one is needed. "TSP 100" passes, while
            // "Shop<1>" fails on '<' and "Kitchen's" fails on the apostrophe.
            bool isValidDeviceName = Regex.IsMatch(deviceName, "^[ ()\\-\\.0-9A-Z_a-z\\,\\;\\:\\!\\?\\#\\$\\%\\&\\@\\=\\{\\}\\|\\+\\*\\~\\^\\[\\]\\/\\\\]+$");
            bool isValidiOSPortName = Regex.IsMatch(iOSPortName, "^[ ()\\-\\.0-9A-Z_a-z\\,\\;\\:\\!\\?\\#\\$\\%\\&\\@\\=\\{\\}\\|\\+\\*\\~\\^\\[\\]\\/\\\\]+$");

            if (isValidDeviceName)
            {
                deviceNameTextBox.ForeColor = System.Drawing.Color.Black;
                deviceNameTextBox.BackColor = System.Drawing.Color.White;
            }
            else
            {
                // An empty box fails the pattern but counts as valid, and its colours are left as
                // they were. The change test below ignores empty names, so an empty name is never
                // written.
                if (deviceNameTextBox.Text == "")
                {
                    // Empty text box
                    isValidDeviceName = true;
                }
                else
                {
                    deviceNameTextBox.ForeColor = System.Drawing.Color.White;
                    deviceNameTextBox.BackColor = System.Drawing.Color.Red;
                }
            }

            if (isValidiOSPortName)
            {
                iOSPortNameTextBox.ForeColor = System.Drawing.Color.Black;
                iOSPortNameTextBox.BackColor = System.Drawing.Color.White;
            }
            else
            {
                if (iOSPortNameTextBox.Text == "")
                {
                    // Empty text box
                    isValidiOSPortName = true;
                }
                else
                {
                    iOSPortNameTextBox.ForeColor = System.Drawing.Color.White;
                    iOSPortNameTextBox.BackColor = System.Drawing.Color.Red;
                }
            }

            // With the printer's name "Star" and the box edited to "Bar", the first test holds,
            // and Apply turns on if both names are valid. Clearing the box instead leaves Apply
            // off unless another setting changed.
            if ((this.currentDeviceName != this.deviceNameTextBox.Text && "" != this.deviceNameTextBox.Text) ||
                    (this.currentiOSPortName != this.iOSPortNameTextBox.Text && "" != this.iOSPortNameTextBox.Text) ||
                    (this.currentPairingPermission != this.newPairingPermissionCheckBox.Checked) ||
                    (this.currentAutoConnection != this.autoConnectionCheckBox.Checked) ||
                    (this.currentCommunicationLED != this.communicationLEDcheckBox.Checked))
            {
                if (isValidDeviceName && isValidiOSPortName)
                {
                    this.applyButton.Enabled = true;
                }
                else
                {
                    this.applyButton.Enabled = false;
                }
            }
            else
            {
                this.applyButton.Enabled = false;
            }
        }

        /// <summary>
        /// After confirmation, writes each setting that differs from the values read in
        /// BluetoothConfigurationForm_Shown, in a fixed order, and then the finish command. A false
        /// reply becomes an exception: the inner catch closes the port and rethrows, and the outer
        /// catch reports the failure.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resource1.applyConfirmString,
                Resource1.confirmCaptionString,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // Whenever the box is checked, even if pairing was already on, a second
                    // confirmation is asked. Answering No returns before the port is opened, so
                    // nothing is written.
                    if (this.newPairingPermissionCheckBox.Checked == true)
                    {
                        if (MessageBox.Show(Resource1.bluetoothPairingPermissionMessage1String + "\r\n\r\n" + Resource1.bluetoothPairingPermissionMessage2String,
                            Resource1.confirmCaptionString,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    int baud = 38400;
                    Parity parity = Parity.None;
                    int dataBits = 8;
                    StopBits stopBits = StopBits.One;

                    {
                        using (SerialPort port = new SerialPort(this.printerInfo.BluetoothPort, baud, parity, dataBits, stopBits))
                        {
                            try
                            {
                                port.Open();
                                port.WriteTimeout = 5000;
                                port.ReadTimeout = 5000;

                                // Device Name
                                if ((this.currentDeviceName != this.deviceNameTextBox.Text && "" != this.deviceNameTextBox.Text))
                                {
                                    // These tests repeat those in updateUserInterface, so each
                                    // differing setting is sent and nothing else.
                                    if (WriteConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_DEVICE_NAME, this.deviceNameTextBox.Text, false) == false)
                                    {
                                        throw new Exception();
                                    }
                                }

                                // iOS Ports Name
                                if ((this.currentiOSPortName != this.iOSPortNameTextBox.Text && "" != this.iOSPortNameTextBox.Text))
                                {
                                    if (WriteConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_IAP_NAME, this.iOSPortNameTextBox.Text, false) == false)
                                    {
                                        throw new Exception();
                                    }
                                }

                                // New Pairing Permission
                                if (this.currentPairingPermission != this.newPairingPermissionCheckBox.Checked)
                                {
                                    if (WriteConfiguration_Bluetooth(port, 0x09, "", this.newPairingPermissionCheckBox.Checked) == false)
                                    {
                                        throw new Exception();
                                    }
                                }

                                // Auto Connection
                                if (this.currentAutoConnection != this.autoConnectionCheckBox.Checked)
                                {
                                    if (WriteConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_AUTO_CONNECTION, "", this.autoConnectionCheckBox.Checked) == false)
                                    {
                                        throw new Exception();
                                    }
                                }

                                // Communication LED
                                if (this.currentCommunicationLED != this.communicationLEDcheckBox.Checked)
                                {
                                    if (WriteConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_COMMUNICATION_DIAGNOSIS_LED, "", this.communicationLEDcheckBox.Checked) == false)
                                    {
                                        throw new Exception();
                                    }
                                }

                                // To be acted as a setting
                                if (WriteConfiguration_Bluetooth(port, (int)BluetoothCommands.BLUETOOTH_WRITE_CONFIGURATION_FINISH, "", false) == false)
                                {
                                    // Only an explicit NAK fails the finish command; a missing
                                    // reply to it counts as success.
                                    throw new Exception();
                                }

                                port.Close();
                            }
                            catch
                            {
                                port.Close();
                                throw;
                            }
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            MessageBox.Show(Resource1.completeApplyConfigurationString + "\r\n\r\n" + Resource1.bluetoothCompleteMessageString,
                            Resource1.completeCaptionString,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                            // The current* fields are not updated after a successful write,
                            // because the form closes here.
                            this.Close();
                        }
                    }
                }
                catch
                {
                    // Reached for a NAK, a failed read or a port that cannot be opened. The form
                    // stays open with Apply still enabled, so the user can try again.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MessageBox.Show(Resource1.failedApplyConfigurationString,
                        Resource1.failedCaptionString,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }
    }
}
