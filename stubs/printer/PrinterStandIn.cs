// Stand-in for the printer: answers its telnet menu (port 23, run inside the network namespace
// that printer.sh makes) and its Bluetooth settings protocol (on the printer's side of the
// pseudo-terminal pair that printer.sh makes with socat). Settings come from the environment
// variables of printer.conf. It speaks only what TemporaryIPAddressInput, PrinterTelnetForm and
// BluetoothConfigurationForm send, and logs each step to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class PrinterStandIn
{
    const byte ESC = 0x1b, FS = 0x1c, AMP = 0x26;

    static readonly object stateLock = new object();
    static string runDirectory;

    // Telnet: IP parameters screen values, kept in memory across sessions.
    static string ipAddress, subnetMask, defaultGateway;

    // Bluetooth: current values (what a read returns) and written values waiting for the commit.
    // Names are text; flags are "0" (on) or "1" (off), as on the wire.
    static Dictionary<byte, string> btCurrent = new Dictionary<byte, string>();
    static Dictionary<byte, string> btPending = new Dictionary<byte, string>();

    static int Main()
    {
        runDirectory = Setting("PRINTER_RUN", "/run/tsp-printer");
        ipAddress = Setting("PRINTER_ADDRESS", "198.51.100.130");
        subnetMask = Setting("PRINTER_SUBNET_MASK", "255.255.255.0");
        defaultGateway = Setting("PRINTER_DEFAULT_GATEWAY", "198.51.100.1");

        btCurrent[(byte)'2'] = Setting("PRINTER_BT_DEVICE_NAME", "Printer-BT");
        btCurrent[(byte)'4'] = Setting("PRINTER_BT_IOS_PORT_NAME", "Printer-iOS");
        btCurrent[(byte)'5'] = Flag(Setting("PRINTER_BT_AUTO_CONNECTION", "on"));
        btCurrent[(byte)'9'] = Flag(Setting("PRINTER_BT_NEW_PAIRING", "off"));
        btCurrent[(byte)':'] = Flag(Setting("PRINTER_BT_LED", "on"));

        Thread serial = new Thread(SerialLoop);
        serial.IsBackground = true;
        serial.Start();

        TcpListener listener = new TcpListener(IPAddress.Any, 23);
        listener.Start();
        Log("telnet: listening on port 23");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Thread session = new Thread(() => TelnetSession(client));
            session.IsBackground = true;
            session.Start();
        }
    }

    static string Setting(string name, string fallback)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    // "on" becomes "0" and anything else "1", the printer's encoding.
    static string Flag(string onOff)
    {
        string v = onOff.Trim().ToLowerInvariant();
        return (v == "on" || v == "1" || v == "true" || v == "yes") ? "0" : "1";
    }

    static void Log(string message)
    {
        lock (stateLock)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message);
            Console.Out.Flush();
        }
    }

    // ---------------------------------------------------------------- telnet

    static void TelnetSession(TcpClient client)
    {
        string peer = client.Client.RemoteEndPoint.ToString();
        Log("telnet: connection from " + peer);
        try
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                stream.ReadTimeout = 10 * 60 * 1000;
                LineReader reader = new LineReader(stream);

                // Login: "login: " again after a wrong user or password.
                string prompt = "login: ";
                while (true)
                {
                    Send(stream, prompt);
                    string user = reader.ReadLine(false);
                    if (user == null) return;
                    Send(stream, "password: ");
                    string password = reader.ReadLine(true);
                    if (password == null) return;
                    if (user == "root" && password == CurrentPassword())
                        break;
                    Log("telnet: login refused for user '" + user + "'");
                    prompt = "\r\nLogin incorrect\r\n\r\nlogin: ";
                }
                Log("telnet: logged in");

                // Main menu.
                while (true)
                {
                    Send(stream, MainMenu());
                    string selection = reader.ReadLine(false);
                    if (selection == null || selection == "99") break;
                    if (selection == "96")
                    {
                        if (!NetworkMenu(stream, reader)) return;
                    }
                }
                Log("telnet: session ended by client");
            }
        }
        catch (Exception e)
        {
            Log("telnet: session with " + peer + " ended: " + e.Message);
        }
    }

    // Returns false when the connection closed.
    static bool NetworkMenu(NetworkStream stream, LineReader reader)
    {
        while (true)
        {
            Send(stream, NetworkMenuScreen());
            string selection = reader.ReadLine(false);
            if (selection == null) return false;
            if (selection == "99") return true;
            if (selection == "2")
            {
                if (!IpParameters(stream, reader)) return false;
            }
        }
    }

    static bool IpParameters(NetworkStream stream, LineReader reader)
    {
        while (true)
        {
            Send(stream, IpParametersScreen());
            string selection = reader.ReadLine(false);
            if (selection == null) return false;
            if (selection == "99") return true;
            if (selection == "1" || selection == "2" || selection == "3")
            {
                Send(stream, "\r\nEnter New Value: ");
                string value = reader.ReadLine(false);
                if (value == null) return false;
                string address = DottedDecimal(value);
                if (address == null)
                {
                    Log("telnet: ignored invalid value '" + value + "' for item " + selection);
                    continue;
                }
                lock (stateLock)
                {
                    if (selection == "1") ipAddress = address;
                    if (selection == "2") subnetMask = address;
                    if (selection == "3") defaultGateway = address;
                }
                Log("telnet: item " + selection + " set to " + address);
            }
        }
    }

    static string MainMenu()
    {
        return "\r\n" +
               "Main Menu\r\n" +
               "\r\n" +
               "  96) Network Configuration\r\n" +
               "  99) Quit\r\n" +
               "\r\n" +
               "Enter Selection: ";
    }

    static string NetworkMenuScreen()
    {
        return "\r\n" +
               "Network Configuration\r\n" +
               "\r\n" +
               "   2) IP Parameters\r\n" +
               "  99) Back to Main Menu\r\n" +
               "\r\n" +
               "Enter Selection: ";
    }

    static string IpParametersScreen()
    {
        string ip, mask, gateway;
        lock (stateLock)
        {
            ip = ipAddress;
            mask = subnetMask;
            gateway = defaultGateway;
        }
        return "\r\n" +
               "IP Parameters\r\n" +
               "\r\n" +
               "IP Address      : " + ip + "\r\n" +
               "Subnet Mask     : " + mask + "\r\n" +
               "Default Gateway : " + gateway + "\r\n" +
               "\r\n" +
               "   1) Change IP Address\r\n" +
               "   2) Change Subnet Mask\r\n" +
               "   3) Change Default Gateway\r\n" +
               "  99) Back to Network Configuration\r\n" +
               "\r\n" +
               "Enter Selection: ";
    }

    // The password is read at every login so that it can change while the stand-in runs.
    static string CurrentPassword()
    {
        try
        {
            return File.ReadAllText(Path.Combine(runDirectory, "password")).TrimEnd('\r', '\n');
        }
        catch (Exception e)
        {
            Log("telnet: cannot read password file: " + e.Message);
            return null;
        }
    }

    // "a.b.c.d" with four numbers 0..255, normalized; null for anything else.
    static string DottedDecimal(string text)
    {
        string[] parts = text.Trim().Split('.');
        if (parts.Length != 4) return null;
        int[] numbers = new int[4];
        for (int i = 0; i < 4; i++)
        {
            if (parts[i].Length < 1 || parts[i].Length > 3) return null;
            foreach (char c in parts[i])
                if (c < '0' || c > '9') return null;
            numbers[i] = int.Parse(parts[i]);
            if (numbers[i] > 255) return null;
        }
        return string.Join(".", numbers);
    }

    // Each screen goes out in one write.
    static void Send(NetworkStream stream, string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }

    // Reads lines ended by \r or \n; the client sends "\n\r", and such a pair (either order)
    // counts as one line end. Menu selections skip empty lines; a password may be empty.
    class LineReader
    {
        readonly NetworkStream stream;
        readonly byte[] buffer = new byte[256];
        int count, position;
        char lastEnd;

        public LineReader(NetworkStream stream)
        {
            this.stream = stream;
        }

        // Null once the connection is closed.
        public string ReadLine(bool keepEmpty)
        {
            StringBuilder line = new StringBuilder();
            while (true)
            {
                if (position == count)
                {
                    count = stream.Read(buffer, 0, buffer.Length);
                    position = 0;
                    if (count <= 0) return null;
                }
                char c = (char)buffer[position++];
                if (c == '\r' || c == '\n')
                {
                    bool secondOfPair = line.Length == 0 && lastEnd != 0 && lastEnd != c;
                    lastEnd = secondOfPair ? (char)0 : c;
                    if (secondOfPair) continue;
                    if (line.Length > 0 || keepEmpty) return line.ToString();
                }
                else
                {
                    lastEnd = (char)0;
                    if (c >= ' ' && c < 0x7f) line.Append(c);
                }
            }
        }
    }

    // ---------------------------------------------------------------- Bluetooth

    // Reply framing (what BluetoothConfigurationForm parses):
    //   read:         ESC FS & R id value NUL  - the form keeps bytes 5 .. count-2, so the value
    //                 follows the id directly and the NUL is the terminator it drops.
    //   write/commit: ESC FS & '0' NUL (accepted) or ESC FS & '1' NUL (refused).
    static void SerialLoop()
    {
        string path = Path.Combine(runDirectory, "printer-side");
        while (true)
        {
            try
            {
                using (FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                using (FileStream output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
                {
                    Log("serial: listening on " + path);
                    List<byte> pending = new List<byte>();
                    byte[] chunk = new byte[256];
                    DateTime last = DateTime.Now;
                    while (true)
                    {
                        int n = input.Read(chunk, 0, chunk.Length);
                        if (n <= 0) throw new IOException("end of stream");
                        // A request left incomplete for 2 s is dropped, so a broken one cannot
                        // hold up the ones after it.
                        if (pending.Count > 0 && (DateTime.Now - last).TotalSeconds > 2)
                        {
                            Log("serial: dropped " + pending.Count + " stale bytes");
                            pending.Clear();
                        }
                        last = DateTime.Now;
                        for (int i = 0; i < n; i++) pending.Add(chunk[i]);
                        while (HandleRequest(pending, output)) { }
                    }
                }
            }
            catch (Exception e)
            {
                Log("serial: " + e.Message + "; reopening");
                Thread.Sleep(500);
            }
        }
    }

    // Handles the request at the start of buffer, if complete, and removes it. Returns false when
    // more bytes are needed.
    static bool HandleRequest(List<byte> buffer, Stream output)
    {
        // Skip to the next ESC FS &.
        while (buffer.Count > 0 && buffer[0] != ESC) buffer.RemoveAt(0);
        if (buffer.Count < 4) return false;
        if (buffer[1] != FS || buffer[2] != AMP)
        {
            buffer.RemoveAt(0);
            return true;
        }

        byte command = buffer[3];
        if (command == 'W')
        {
            buffer.RemoveRange(0, 4);
            lock (stateLock)
            {
                foreach (KeyValuePair<byte, string> entry in btPending)
                    btCurrent[entry.Key] = entry.Value;
                btPending.Clear();
            }
            Log("serial: commit");
            Reply(output, Encoding.ASCII.GetBytes("\x1b\x1c&0\0"));
            return true;
        }
        if (command == 'R')
        {
            if (buffer.Count < 5) return false;
            byte id = buffer[4];
            buffer.RemoveRange(0, 5);
            string value;
            lock (stateLock)
            {
                if (!btCurrent.TryGetValue(id, out value)) value = null;
            }
            if (value == null)
            {
                Log("serial: read of unknown id '" + (char)id + "', no reply");
                return true;
            }
            Log("serial: read '" + (char)id + "' = " + value);
            Reply(output, Encoding.ASCII.GetBytes("\x1b\x1c&R" + (char)id + value + "\0"));
            return true;
        }
        if (command == 'S')
        {
            if (buffer.Count < 7) return false;
            byte id = buffer[4];
            int length = buffer[5] + buffer[6] * 256;
            bool isName = id == '2' || id == '4';
            // Names end with a NUL after the text; flags are just the one value byte.
            int total = 7 + length + (isName ? 1 : 0);
            if (buffer.Count < total) return false;
            string text = Encoding.ASCII.GetString(buffer.GetRange(7, length).ToArray());
            buffer.RemoveRange(0, total);

            bool known;
            lock (stateLock) known = btCurrent.ContainsKey(id);
            if (!known)
            {
                Log("serial: write of unknown id '" + (char)id + "', no reply");
                return true;
            }
            bool accepted = isName ? (length >= 1 && length <= 16)
                                   : (length == 1 && (text == "0" || text == "1"));
            if (accepted)
            {
                lock (stateLock) btPending[id] = text;
            }
            Log("serial: write '" + (char)id + "' = " + text + (accepted ? " (pending)" : " refused"));
            Reply(output, Encoding.ASCII.GetBytes(accepted ? "\x1b\x1c&0\0" : "\x1b\x1c&1\0"));
            return true;
        }

        // Unknown command: drop the ESC and look for the next request.
        buffer.RemoveAt(0);
        return true;
    }

    // Each reply goes out in one write.
    static void Reply(Stream output, byte[] bytes)
    {
        output.Write(bytes, 0, bytes.Length);
        output.Flush();
    }
}
