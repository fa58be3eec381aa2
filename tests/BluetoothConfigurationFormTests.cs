/*
 * Drives the Bluetooth settings form through its private handlers by reflection. Shown builds the
 * form for a port and runs its Shown handler, which the tests expect to fill the controls from the
 * printer. Apply types new values and runs the apply handler while Dialogs answers each message
 * box. One test checks that the values read match the StandIn environment and that a fresh form
 * reads back a changed name and auto-connection flag. It then writes the original values again in
 * a finally block. The other test checks that a port that cannot be opened gives only the
 * read-failure message.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TSP100III_NetworkConfiguration.Tests
{
    public class BluetoothConfigurationFormTests
    {
        /// <summary>
        /// Calls the Shown handler directly rather than showing the form; message boxes it raises
        /// are answered only if a Dialogs is already live, as in the failure test.
        /// </summary>
        static BluetoothConfigurationForm Shown(string port)
        {
            PrinterInfo printerInfo = new PrinterInfo();
            printerInfo.BluetoothPort = port;
            BluetoothConfigurationForm form = new BluetoothConfigurationForm(printerInfo);
            Dialogs.Call(form, "BluetoothConfigurationForm_Shown", form, EventArgs.Empty);
            return form;
        }

        /// <summary>
        /// Dialogs.Field walks base types to find the named field, and the cast throws
        /// InvalidCastException if that field holds a different type of control.
        /// </summary>
        static T Control<T>(Form form, string name)
        {
            return (T)Dialogs.Field(form, name);
        }

        /// <summary>
        /// Returns every dialog text recorded during the click, in order; the read-back test checks
        /// only the last one as the outcome.
        /// </summary>
        static string[] Apply(BluetoothConfigurationForm form, string deviceName, bool autoConnection)
        {
            Control<TextBox>(form, "deviceNameTextBox").Text = deviceName;
            Control<CheckBox>(form, "autoConnectionCheckBox").Checked = autoConnection;
            // Apply starts disabled after Shown, so this proves the form noticed the two edits.
            Assert.True(Control<Button>(form, "applyButton").Enabled);
            // Yes answers the confirmation and OK the notices after it, since each message box
            // gets the first of these that it offers.
            using (Dialogs dialogs = Dialogs.Answering(DialogResult.Yes, DialogResult.OK))
            {
                Dialogs.Call(form, "applyButton_Click", form, EventArgs.Empty);
                return dialogs.Texts.ToArray();
            }
        }

        [Fact]
        public void ReadsTheSettingsAndWritesTheChangedOnes()
        {
            string port = StandIn.Setting("PRINTER_PORT");
            string deviceName = StandIn.Setting("PRINTER_BT_DEVICE_NAME");
            // An on/off setting counts as checked only for the exact string on.
            bool autoConnection = StandIn.Setting("PRINTER_BT_AUTO_CONNECTION") == "on";
            using (BluetoothConfigurationForm form = Shown(port))
            {
                Assert.Equal(deviceName, Control<TextBox>(form, "deviceNameTextBox").Text);
                Assert.Equal(StandIn.Setting("PRINTER_BT_IOS_PORT_NAME"), Control<TextBox>(form, "iOSPortNameTextBox").Text);
                Assert.Equal(autoConnection, Control<CheckBox>(form, "autoConnectionCheckBox").Checked);
                Assert.Equal(StandIn.Setting("PRINTER_BT_NEW_PAIRING") == "on", Control<CheckBox>(form, "newPairingPermissionCheckBox").Checked);
                Assert.Equal(StandIn.Setting("PRINTER_BT_LED") == "on", Control<CheckBox>(form, "communicationLEDcheckBox").Checked);
                Assert.False(Control<Button>(form, "applyButton").Enabled);

                // Flipping auto-connection makes sure one checkbox differs from what was read,
                // whatever the starting setting.
                string[] texts = Apply(form, "Renamed-BT", !autoConnection);

                // The final message is two resource strings joined by a blank line; earlier texts
                // such as the confirmation are not pinned.
                Assert.Equal(Resource1.completeApplyConfigurationString + "\r\n\r\n" + Resource1.bluetoothCompleteMessageString, texts[texts.Length - 1]);
            }
            // A new form reads the printer again, so these asserts show the values were written
            // and not just left in the controls.
            try
            {
                using (BluetoothConfigurationForm form = Shown(port))
                {
                    Assert.Equal("Renamed-BT", Control<TextBox>(form, "deviceNameTextBox").Text);
                    Assert.Equal(!autoConnection, Control<CheckBox>(form, "autoConnectionCheckBox").Checked);
                }
            }
            finally
            {
                // Restores the values read at the start even when the read-back asserts fail, so
                // later runs see the same printer settings.
                using (BluetoothConfigurationForm form = Shown(port))
                {
                    Apply(form, deviceName, autoConnection);
                }
            }
        }

        [Fact]
        public void PortThatCannotOpenEndsInTheFailureMessage()
        {
            // Dialogs is created before the form, so its timer is already running when the Shown
            // handler raises the failure box, and OK closes it.
            using (Dialogs dialogs = Dialogs.Answering(DialogResult.OK))
            using (BluetoothConfigurationForm form = Shown("/dev/ttyUSB-missing"))
            {
                // Exactly one message box is expected, with no confirmation or other dialog.
                Assert.Equal(new[] { Resource1.failedReadConfigurationString }, dialogs.Texts);
                Assert.Equal("", Control<TextBox>(form, "deviceNameTextBox").Text);
                // After the failure the name box is empty and disabled, not left editable.
                Assert.False(Control<TextBox>(form, "deviceNameTextBox").Enabled);
            }
        }
    }
}
