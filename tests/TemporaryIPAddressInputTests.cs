/*
 * Fills the MAC and IP boxes of the temporary address dialog, runs its OK handler, and checks what
 * it writes to PrinterInfo and which dialogs it opens. When the second constructor argument is
 * true, a free address passes silently and is stored with the MAC. The host's own address is
 * reported as in use and leaves 0.0.0.0. With the one-argument constructor, answering Yes opens
 * the telnet form, and the printer's mask and gateway reach both PrinterInfo and that form. The
 * last test has the first login refused and supplies the password the printer now takes.
 */
using System;
using System.Net;
using System.Windows.Forms;
using StarMicronics.Helpers.IPAddress;
using Xunit;

namespace TSP100III_NetworkConfiguration.Tests
{
    public class TemporaryIPAddressInputTests
    {
        static Button OkButton(TemporaryIPAddressInput form)
        {
            return (Button)Dialogs.Field(form, "button_OK");
        }

        /// <summary>
        /// A null address leaves the IP box empty, which the first test uses to check that a MAC
        /// alone does not enable OK.
        /// </summary>
        static void Type(TemporaryIPAddressInput form, byte[] mac, IPAddress address)
        {
            ((PhysicalAddressInputBox)Dialogs.Field(form, "physicalAddressInputBox1")).AddPreFix(mac);
            ((IPAddressInputBox)Dialogs.Field(form, "ipAddressInputBox1")).IPAddress = address;
        }

        [Fact]
        public void FreeAddressOfTheRangeReachesThePrinter()
        {
            PrinterInfo printerInfo = new PrinterInfo();
            using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo, true))
            using (Dialogs dialogs = Dialogs.Answering(DialogResult.OK))
            {
                // OK stays disabled until both a MAC and an address have been entered.
                Assert.False(OkButton(form).Enabled);
                Type(form, StandIn.Mac, null);
                Assert.False(OkButton(form).Enabled);
                Type(form, StandIn.Mac, StandIn.Address);
                Assert.True(OkButton(form).Enabled);

                // Dialogs is live during the click, so any message box would be answered OK and
                // recorded; none is expected.
                Dialogs.Call(form, "button_OK_Click", form, EventArgs.Empty);

                Assert.Empty(dialogs.Texts);
                Assert.Equal(StandIn.Address.ToString(), printerInfo.IpAddressToString());
                Assert.Equal(StandIn.Mac, printerInfo.MacAddress);
            }
        }

        [Fact]
        public void HostsOwnAddressIsInUse()
        {
            PrinterInfo printerInfo = new PrinterInfo();
            using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo, true))
            using (Dialogs dialogs = Dialogs.Answering(DialogResult.OK))
            {
                Type(form, StandIn.Mac, StandIn.HostAddress);

                Dialogs.Call(form, "button_OK_Click", form, EventArgs.Empty);

                // The message puts the host address, as IPAddress.ToString formats it, between two
                // resource halves.
                Assert.Equal(new[] { Resource1.String_existAlreadyIpAddress_1 + StandIn.HostAddress + Resource1.String_existAlreadyIpAddress_2 }, dialogs.Texts);
                // Nothing is stored when the address is already in use.
                Assert.Equal("0.0.0.0", printerInfo.IpAddressToString());
            }
        }

        [Fact]
        public void YesOpensTheTelnetFormWithThePrintersMaskAndGateway()
        {
            PrinterInfo printerInfo = new PrinterInfo();
            IPAddress shownMask = null;
            using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo))
            using (Dialogs dialogs = new Dialogs(dialog =>
            {
                // The telnet form's mask is read while the form is shown, and returning false then
                // closes it.
                if (dialog is PrinterTelnetForm)
                {
                    shownMask = ((IPAddressInputBox)Dialogs.Field(dialog, "subnetMaskInputBox")).IPAddress;
                    return false;
                }
                // Message boxes get Yes; Press returns false when a box has no Yes button, and
                // that box is closed.
                return Dialogs.Press(dialog, DialogResult.Yes);
            }))
            {
                Type(form, StandIn.Mac, StandIn.Address);

                Dialogs.Call(form, "button_OK_Click", form, EventArgs.Empty);

                Assert.Equal(new[] { Resource1.String_GoTo_PrinterTelnetForm, "PrinterTelnetForm" }, dialogs.Texts);
            }
            // Checked after both using blocks end, because printerInfo keeps the values after the
            // forms are disposed.
            Assert.Equal(StandIn.Setting("PRINTER_SUBNET_MASK"), new IPAddress(printerInfo.SubnetMask).ToString());
            Assert.Equal(StandIn.Setting("PRINTER_DEFAULT_GATEWAY"), new IPAddress(printerInfo.DefaultGateway).ToString());
            Assert.Equal(StandIn.Setting("PRINTER_SUBNET_MASK"), shownMask.ToString());
        }

        [Fact]
        public void RefusedPasswordIsAskedForAndUsed()
        {
            StandIn.WithPassword("changed", () =>
            {
                PrinterInfo printerInfo = StandIn.Reachable();
                using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo))
                using (Dialogs dialogs = new Dialogs(dialog =>
                {
                    ((TextBox)Dialogs.Field(dialog, "passwordTextBox")).Text = "changed";
                    ((Button)Dialogs.Field(dialog, "loginButton")).PerformClick();
                    // Every dialog is treated as the authentication form, and Field throws for any
                    // other form. Returning true leaves the login click, not Dialogs, to decide
                    // how the form ends.
                    return true;
                }))
                {
                    Dialogs.Call(form, "GetNetworkInfo", printerInfo.IpAddressToString());

                    // Only the authentication form appears, and no failure message follows the
                    // accepted password.
                    Assert.Equal(new[] { "AuthenticationForm" }, dialogs.Texts);
                }
                // The mask reaches printerInfo only if the second login succeeded.
                Assert.Equal(StandIn.Setting("PRINTER_SUBNET_MASK"), new IPAddress(printerInfo.SubnetMask).ToString());
            });
        }
    }
}
