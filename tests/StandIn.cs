/*
 * Reads the environment variables that describe the test printer and builds helpers on them.
 * Setting throws instead of returning null or empty, so a missing variable fails at once with its
 * name in the message. WithPassword swaps the text of a password file under PRINTER_RUN for the
 * length of an action. Reachable prepares a PrinterInfo for the printer's address, using
 * TemporaryIPAddressInput's private methods to set a new static ARP entry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;

namespace TSP100III_NetworkConfiguration.Tests
{
    /// <summary>The printer stand-in's settings, from the environment that stubs/printer/printer.conf sets.</summary>
    static class StandIn
    {
        public static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidOperationException(name + " is not set: run the tests through run.sh, which starts the printer stand-in");
            }
            return value;
        }

        public static IPAddress Address { get { return IPAddress.Parse(Setting("PRINTER_ADDRESS")); } }

        public static IPAddress HostAddress { get { return IPAddress.Parse(Setting("PRINTER_HOST_ADDRESS")); } }

        /// <summary>
        /// PhysicalAddress.Parse takes dash-separated upper-case hex, so aa:bb:cc:dd:ee:ff becomes
        /// AA-BB-CC-DD-EE-FF and gives six bytes.
        /// </summary>
        public static byte[] Mac { get { return PhysicalAddress.Parse(Setting("PRINTER_MAC").Replace(':', '-').ToUpperInvariant()).GetAddressBytes(); } }

        /// <summary>Runs action while the stand-in's telnet service takes password instead of its own.</summary>
        public static void WithPassword(string password, Action action)
        {
            string passwordFile = Path.Combine(Setting("PRINTER_RUN"), "password");
            // The current text is kept so that finally can write it back even when action throws.
            string ownPassword = File.ReadAllText(passwordFile);
            File.WriteAllText(passwordFile, password);
            try
            {
                action();
            }
            finally
            {
                File.WriteAllText(passwordFile, ownPassword);
            }
        }

        /// <summary>A printer known at the stand-in's address, with the static ARP entry that reaches it.</summary>
        public static PrinterInfo Reachable()
        {
            PrinterInfo printerInfo = new PrinterInfo();
            printerInfo.IpAddress = Address.GetAddressBytes();
            using (TemporaryIPAddressInput form = new TemporaryIPAddressInput(printerInfo))
            {
                // Any existing entry is deleted first, so the create call never meets one already
                // there.
                Dialogs.Call(form, "deleteIpNetEntry", printerInfo.IpAddress);
                Dialogs.Call(form, "createIpNetEntry", printerInfo.IpAddress, Mac);
            }
            return printerInfo;
        }
    }
}
