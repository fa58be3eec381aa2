/*
 * Puts a subnet mask and default gateway into the telnet form and clicks Apply with scripted
 * message-box answers, returning the dialog texts seen. One test applies new values and reads them
 * back into the same PrinterInfo through TemporaryIPAddressInput's GetNetworkInfo. It restores the
 * original settings in finally. The other test changes the telnet password so the form's login is
 * refused, and expects the authentication form to lead to the failure message.
 */
using System;
using System.Net;
using System.Windows.Forms;
using StarMicronics.Helpers.IPAddress;
using Xunit;

namespace TSP100III_NetworkConfiguration.Tests
{
    public class PrinterTelnetFormTests
    {
        /// <summary>
        /// The answers go to Dialogs.Answering in order of preference. Forms that are not message
        /// boxes, such as the authentication form, are closed unanswered because Answering returns
        /// false for them.
        /// </summary>
        static string[] Apply(PrinterInfo printerInfo, string subnetMask, string defaultGateway, params DialogResult[] answers)
        {
            using (PrinterTelnetForm form = new PrinterTelnetForm(printerInfo))
            using (Dialogs dialogs = Dialogs.Answering(answers))
            {
                ((IPAddressInputBox)Dialogs.Field(form, "subnetMaskInputBox")).IPAddress = IPAddress.Parse(subnetMask);
                ((IPAddressInputBox)Dialogs.Field(form, "defaultGatewayInputBox")).IPAddress = IPAddress.Parse(defaultGateway);
                Dialogs.Call(form, "applyButton_Click", form, EventArgs.Empty);
                return dialogs.Texts.ToArray();
            }
        }

        [Fact]
        public void ApplyWritesValuesThatANewSignInReadsBack()
        {
            string subnetMask = StandIn.Setting("PRINTER_SUBNET_MASK");
            string defaultGateway = StandIn.Setting("PRINTER_DEFAULT_GATEWAY");
            // Reachable gives a PrinterInfo holding the printer's address, with a static ARP entry
            // for the MAC read from the environment.
            PrinterInfo printerInfo = StandIn.Reachable();
            try
            {
                string[] texts = Apply(printerInfo, "255.255.0.0", "198.51.100.254", DialogResult.Yes, DialogResult.OK);

                Assert.Equal(new[] { Resource1.applyConfirmString, Resource1.completeApplyConfigurationString }, texts);
                using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo))
                {
                    // GetNetworkInfo fills SubnetMask and DefaultGateway of the PrinterInfo shared
                    // with the form; the asserts below read those byte arrays.
                    Dialogs.Call(form, "GetNetworkInfo", printerInfo.IpAddressToString());
                }
                Assert.Equal("255.255.0.0", new IPAddress(printerInfo.SubnetMask).ToString());
                Assert.Equal("198.51.100.254", new IPAddress(printerInfo.DefaultGateway).ToString());
            }
            finally
            {
                // Writing the original values back keeps the settings that other tests read from
                // the environment true.
                Apply(printerInfo, subnetMask, defaultGateway, DialogResult.Yes, DialogResult.OK);
            }
        }

        [Fact]
        public void PasswordPromptClosedWithoutAPasswordFails()
        {
            StandIn.WithPassword("changed", () =>
            {
                string[] texts = Apply(StandIn.Reachable(), "255.255.0.0", "198.51.100.254", DialogResult.Yes, DialogResult.OK);

                // The confirmation is answered Yes, and closing the password prompt without a
                // password then leads to the failure text.
                Assert.Equal(new[] { Resource1.applyConfirmString, "AuthenticationForm", Resource1.failedApplyConfigurationString }, texts);
            });
        }
    }
}
