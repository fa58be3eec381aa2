/*
 * Lets the user pair a printer's MAC address with a chosen IPv4 address, and enables OK only while
 * both are non-zero. On OK the address must neither answer ping nor appear in `arp -a`. Any ARP
 * row for it is then replaced with a static row on the local interface whose subnet contains it,
 * and the address is pinged until it replies. On success the IP and MAC are written into the
 * shared PrinterInfo. When not opened from the configuration button, the user may then open
 * PrinterTelnetForm after the subnet mask and gateway are read over telnet. The static helpers
 * share receiveMessage: each receive fills it and getString parses it, so getString must follow
 * the receive whose reply holds the wanted line.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net;
using StarMicronics.Helpers.IPAddress;
using System.Management;
using TSP100III_NetworkConfiguration;
using TSP100III_NetworkConfiguration.Properties;
using System.Text;
using System.ServiceProcess;
using System.Security.Principal;


namespace TSP100III_NetworkConfiguration
{
    internal partial class TemporaryIPAddressInput : Form
    {
        /////////////////////
        // 変数
        /////////////////////
        #region <<< private 変数 >>>
        PrinterInfo printerInfo;
        /// <summary>
        /// Starts as a fixed literal; GetNetworkInfo overwrites it with the password login returns,
        /// so a later telnet read on the same form starts with the password the printer last
        /// accepted.
        /// </summary>
        string password = "public";
        /// <summary>
        /// Static, so shared by every instance. Each receive resets it to null and then holds the
        /// whole reply read so far; getString only sees the text of the latest receive.
        /// </summary>
        static string receiveMessage;
        #endregion

        /////////////////////
        //ArpEntityInformation.csの備忘録
        /////////////////////
        #region <<< ArpEntityInformation >>>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIB_IPADDRROW
        {
            /// <summary>
            /// Sequential layout must match one native row of the interface address table exactly,
            /// because PtrToStructure reads it and its managed size is the stride between rows.
            /// Address and mask are kept as four bytes so they can be compared octet by octet with
            /// ipAddress[0..3].
            /// </summary>
            public byte byAddr0;
            public byte byAddr1;
            public byte byAddr2;
            public byte byAddr3;
            public int dwIndex;
            public byte byMask0;
            public byte byMask1;
            public byte byMask2;
            public byte byMask3;
            public int dwBCastAddr;
            public int dwReasmSize;
            public ushort unused1;
            public ushort unused2;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MIB_IPNETROW
        {
            /// <summary>
            /// Layout of one native ARP row. It is also the stride through the ARP table and the
            /// buffer handed to CreateIpNetEntry; only the first dwPhysAddrLen of the eight
            /// physical bytes count.
            /// </summary>
            public int dwIndex;
            public int dwPhysAddrLen;
            public byte byPhysAddr0;
            public byte byPhysAddr1;
            public byte byPhysAddr2;
            public byte byPhysAddr3;
            public byte byPhysAddr4;
            public byte byPhysAddr5;
            public byte byPhysAddr6;
            public byte byPhysAddr7;
            public byte byAddr0;
            public byte byAddr1;
            public byte byAddr2;
            public byte byAddr3;
            public int dwType;
        }

        /// <summary>
        /// dwType values of an ARP row; createIpNetEntry writes STATIC.
        /// </summary>
        private enum MIB_IPNET_TYPE
        {
            OTHER = 1,
            INVALID = 2,
            DYNAMIC = 3,
            STATIC = 4
        }

        /// <summary>
        /// The message built from these is sent by the constructor to button_OK to draw the
        /// elevation shield on it.
        /// </summary>
        const int BCM_FIRST = 0x1600; //Normal button
        const int BCM_SETSHIELD = (BCM_FIRST + 0x000C);

        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern uint SendMessage(
            IntPtr window,
            uint msg, uint wParam, uint lParam
        );

        /// <summary>
        /// Called twice by createIpNetEntry: first with a null buffer so pdwSize receives the
        /// required byte count, then with a buffer of that size; 0 means success, and bOrder 1 asks
        /// for a sorted table.
        /// </summary>
        [DllImport("iphlpapi.dll")]
        public static extern int GetIpAddrTable(IntPtr pIpAddrTable, ref int pdwSize, int bOrder);

        /// <summary>
        /// Same two-call size protocol as GetIpAddrTable, but returns the ARP table.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
        public static extern int
            GetIpNetTable(IntPtr pIpNetTable, ref int pdwSize, int bOrder);

        /// <summary>
        /// Both entry calls take a pointer to a single MIB_IPNETROW and return 0 on success.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
        public static extern int
            CreateIpNetEntry(IntPtr pArpEntry);

        [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
        public static extern int
            DeleteIpNetEntry(IntPtr pArpEntry);
        #endregion

        // フォーム要素の生成と初期化
        private DialogResult dialogResult_ = DialogResult.Cancel;
        /// <summary>
        /// Set once by the constructor. It decides whether the MAC box is prefilled and whether a
        /// successful OK offers the telnet form.
        /// </summary>
        private bool fromConfigurationButton;//設定ボタンからのフォームか？

        ////////////////////
        // プロパティ
        ////////////////////
        #region <<< Properties >>>
        private DialogResult dialogResult
        {
            get { return dialogResult_; }
        }
        #endregion

        ////////////////////
        // 関数
        ////////////////////
        #region <<< Functions >>>
        public TemporaryIPAddressInput(PrinterInfo _printerInfo) : this(_printerInfo, false) { }

        /// <summary>
        /// Requires a non-null printerInfo, since it is dereferenced at once. The same object is
        /// updated in place on success, so the caller sees the new IP, MAC, mask and gateway
        /// without any return value.
        /// </summary>
        public TemporaryIPAddressInput(PrinterInfo _printerInfo, bool _fromConfigurationButton)
        {
            // デザイナでサポートされる初期化メソッドへの呼び出し
            InitializeComponent();

            printerInfo = _printerInfo;
            this.fromConfigurationButton = _fromConfigurationButton;

            if (printerInfo.IpAddressToString() == "0.0.0.0" && fromConfigurationButton)
            {
                physicalAddressInputBox1.AddPreFix(printerInfo.MacAddress);
            }

            textBox_OperationDescription.Text = Resource1.String_TemporaryIPAddressInput;

            // FlatStyle.System is set before the shield message because only the system-drawn
            // button style shows the shield. A non-elevated user thus sees that OK needs
            // administrator rights.
            if (!IsAdmin())
            {
                button_OK.FlatStyle = FlatStyle.System;
                SendMessage(button_OK.Handle, BCM_SETSHIELD, 0, 0xFFFFFFFF);
            }

            // Puts the caret at the start of the read-only description rather than leaving the
            // text selected.
            textBox_OperationDescription.SelectionStart = 0;
        }

        /// <summary>Showメソッド処理</summary>
        private void Show(IWin32Window parent)
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowDialog(parent);
        }

        /// <summary>Closeメソッド処理</summary>
        private new void Close()
        {
            base.Close();
        }

        /// <summary>Windowプロパティ</summary>
        private System.Windows.Forms.IWin32Window Window
        {
            get { return this; }
        }

        /// <summary>デバイスの物理アドレスの取得</summary>
        private System.Net.NetworkInformation.PhysicalAddress PhysicalAddress
        {
            get { return physicalAddressInputBox1.PhysicalAddress; }
        }

        /// <summary>IPアドレスの取得</summary>
        private System.Net.IPAddress IPAddress
        {
            get { return ipAddressInputBox1.IPAddress; }
        }

        /// <summary>メッセージボックス表示</summary>
        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(Window, text, caption, buttons, icon);
        }
        #endregion

        ///////////////////
        // イベントハンドラ
        ///////////////////
        #region <<< Event Handler >>>
        private void button_OK_Click(object sender, EventArgs e) 
        {
            Cursor.Current = Cursors.WaitCursor;
            // For IPv4 this gives 4 bytes and for a MAC 6; createIpNetEntry and sendPing index
            // these arrays directly.
            byte[] ipAddress = IPAddress.GetAddressBytes();
            byte[] macAddress = PhysicalAddress.GetAddressBytes();

            // A true result (reply, ARP mapping, or arp.exe failure) skips every ARP change and
            // only reports that the address already exists.
            if (IsIpAddressUsed(IPAddress) == false)
            {
                bool pingResult = false;
                // Clears any row for this address first, so the static row added next maps it to
                // the user's MAC.
                deleteIpNetEntry(ipAddress);
                if (createIpNetEntry(ipAddress, macAddress))
                {
                    // Up to five pings with 2000 ms timeouts, about 10 s at most. printerInfo
                    // changes only on the first reply; if none comes, it is left as it was.
                    for (int count = 0; count < 5; count++)
                    {
                        if (sendPing(ipAddress, 2000))
                        {
                            printerInfo.IpAddress = ipAddress;
                            printerInfo.MacAddress = macAddress;
                            pingResult = true;
                            break;
                        }
                    }
                }
                if (pingResult)
                {
                    // The Yes answer reads mask and gateway over telnet before PrinterTelnetForm
                    // is built, so that form gets them inside printerInfo.
                    if (!fromConfigurationButton)
                    {
                        if (ShowMessageBox(Resource1.String_GoTo_PrinterTelnetForm, Resource1.String_Title_Set_IP, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            GetNetworkInfo(IPAddress.ToString());
                            PrinterTelnetForm form = new PrinterTelnetForm(printerInfo);
                            form.ShowDialog();
                        }
                    }
                    // Reached after either answer, and after the telnet form closes.
                    Close();
                }
                else
                {
                    // Shown when no matching interface was found, the static row could not be
                    // created, or all five pings failed; the form stays open so the user can try
                    // again.
                    MessageBox.Show(Resource1.String_TemporaryIPAddress_Failure, Resource1.String_Failure, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                string stringyIPAddress = StarMicronics.Helpers.IPAddress.AddressConverter.StringifyIPAddress(ipAddressInputBox1.IPAddress);
                MessageBox.Show(Resource1.String_existAlreadyIpAddress_1 + stringyIPAddress + Resource1.String_existAlreadyIpAddress_2, Resource1.String_Failure, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Not reached if an exception escapes from the pings or the ARP calls above.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Adds a static ARP entry on the first local interface whose subnet contains ipAddress.
        /// Returns false if no interface matches or creation fails. ipAddress needs 4 bytes and
        /// macAddress at least 6.
        /// </summary>
        private bool createIpNetEntry(byte[] ipAddress, byte[] macAddress)
        {
            bool rtnCreateIpNetEntry = false;
            // バッファサイズを確認
            int structSize = 0;
            // This call only reports the size; its return value is ignored because a short buffer
            // is the expected outcome.
            GetIpAddrTable(IntPtr.Zero, ref structSize, 1);

            IntPtr pIpAddrTable = Marshal.AllocHGlobal(structSize);

            if (GetIpAddrTable(pIpAddrTable, ref structSize, 1) == 0)
            {
                // The table begins with a 4-byte row count, so the first row starts 4 bytes past
                // the buffer.
                IntPtr pEntry = (IntPtr)((long)pIpAddrTable + 4);

                for (int count = 0; count < Marshal.ReadInt32(pIpAddrTable); count++)
                {
                    MIB_IPADDRROW entry = (MIB_IPADDRROW)Marshal.PtrToStructure(pEntry, typeof(MIB_IPADDRROW));
                    // Rows with an all-zero mask are skipped; with such a mask every address would
                    // match.
                    if (entry.byMask0 != 0 || entry.byMask1 != 0 || entry.byMask2 != 0 || entry.byMask3 != 0)
                    {
                        if ((entry.byAddr0 & entry.byMask0) != 0 && (entry.byAddr0 & entry.byMask0) != 127 &&
                            (entry.byAddr0 & entry.byMask0) == (ipAddress[0] & entry.byMask0) &&
                            (entry.byAddr1 & entry.byMask1) == (ipAddress[1] & entry.byMask1) &&
                            (entry.byAddr2 & entry.byMask2) == (ipAddress[2] & entry.byMask2) &&
                            (entry.byAddr3 & entry.byMask3) == (ipAddress[3] & entry.byMask3))
                        {
                            MIB_IPNETROW newEntry = new MIB_IPNETROW();
                            // dwIndex ties the new row to the matched interface. Only six MAC
                            // bytes are copied, and the two spare bytes are zeroed.
                            newEntry.dwIndex = entry.dwIndex;
                            newEntry.dwPhysAddrLen = 6;
                            newEntry.byPhysAddr0 = macAddress[0];
                            newEntry.byPhysAddr1 = macAddress[1];
                            newEntry.byPhysAddr2 = macAddress[2];
                            newEntry.byPhysAddr3 = macAddress[3];
                            newEntry.byPhysAddr4 = macAddress[4];
                            newEntry.byPhysAddr5 = macAddress[5];
                            newEntry.byPhysAddr6 = 0;
                            newEntry.byPhysAddr7 = 0;
                            newEntry.byAddr0 = ipAddress[0];
                            newEntry.byAddr1 = ipAddress[1];
                            newEntry.byAddr2 = ipAddress[2];
                            newEntry.byAddr3 = ipAddress[3];
                            newEntry.dwType = (int)MIB_IPNET_TYPE.STATIC;
                            // The row is copied to unmanaged memory for the call and freed right
                            // after. The break means only the first matching interface gets an
                            // entry.
                            IntPtr pNewEntry = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIB_IPNETROW)));

                            Marshal.StructureToPtr(newEntry, pNewEntry, false);

                            if (CreateIpNetEntry(pNewEntry) == 0)
                            {
                                rtnCreateIpNetEntry = true;
                            }
                            Marshal.FreeHGlobal(pNewEntry);
                            break;
                        }
                    }
                    // Moves to the next row by the managed struct size, which equals the native
                    // row size only while the layout above matches.
                    pEntry = (IntPtr)((long)pEntry + Marshal.SizeOf(typeof(MIB_IPADDRROW)));
                }
            }
            // Freed on every path once allocated, whether or not the second call succeeded.
            Marshal.FreeHGlobal(pIpAddrTable);
            return rtnCreateIpNetEntry;
        }

        /// <summary>
        /// Deletes the first ARP row whose four address bytes match, passing that row's pointer
        /// straight from the table buffer. Returns true only if a row matched and was deleted. No
        /// match, a failed delete, or an unreadable table all give false, and callers ignore the
        /// result.
        /// </summary>
        private bool deleteIpNetEntry(byte[] ipAddress)
        {
            bool rtnDeleteIpNetEntry = false;
            // バッファサイズを確認
            int structSize = 0;
            GetIpNetTable(IntPtr.Zero, ref structSize, 1);

            IntPtr pIpNetTable = Marshal.AllocHGlobal(structSize);

            if (GetIpNetTable(pIpNetTable, ref structSize, 1) == 0)
            {
                // Same layout as the address table: a 4-byte count followed by fixed-size rows.
                IntPtr pEntry = (IntPtr)((long)pIpNetTable + 4);

                for (int count = 0; count < Marshal.ReadInt32(pIpNetTable); count++)
                {
                    MIB_IPNETROW entry = (MIB_IPNETROW)Marshal.PtrToStructure(pEntry, typeof(MIB_IPNETROW));
                    if (ipAddress[0] == entry.byAddr0 &&
                        ipAddress[1] == entry.byAddr1 &&
                        ipAddress[2] == entry.byAddr2 &&
                        ipAddress[3] == entry.byAddr3)
                    {
                        if (DeleteIpNetEntry(pEntry) != 0)
                        {
                            break;
                        }

                        rtnDeleteIpNetEntry = true;
                        break;
                    }
                    pEntry = (IntPtr)((long)pEntry + Marshal.SizeOf(typeof(MIB_IPNETROW)));
                }
            }

            Marshal.FreeHGlobal(pIpNetTable);
            return rtnDeleteIpNetEntry;
        }
        private bool sendPing(byte[] ipAddress, int timeout)
        {
            bool pingResult = false;
            using (Ping ping = new Ping())
            {
                string destinationIPAddress = string.Format("{0:d}.{1:d}.{2:d}.{3:d}", ipAddress[0], ipAddress[1], ipAddress[2], ipAddress[3]);
                PingReply reply = ping.Send(destinationIPAddress, timeout);
                if (reply.Status == IPStatus.Success)
                {
                    pingResult = true;
                }
            }
            return pingResult;
        }

        /// <summary>IPアドレスが使われているか確認する</summary>
        /// <param name="ipAddress">使用されているか確認するIPアドレス</param>
        /// <returns>確認したIPアドレスが使われているならtrue / 使われていないならfalse</returns>
        private bool IsIpAddressUsed(System.Net.IPAddress ipAddress)
        {
            // Order matters: the ARP row is cleared, then three 1000 ms pings run, and only if
            // none replies is `arp -a` checked.
            byte[] addressBytes = ipAddress.GetAddressBytes();

            // Because the row is removed first, a mapping that `arp -a` shows afterwards comes
            // from address resolution during these pings, not from an older entry.
            deleteIpNetEntry(addressBytes);
            for (int count = 0; count < 3; count++)
            {
                if (sendPing(addressBytes, 1000))
                {
                    return true;
                }
            }

            string stringyIPAddress = StarMicronics.Helpers.IPAddress.AddressConverter.StringifyIPAddress(ipAddress);
            try
            {
                if (DoesARPMappingExist(stringyIPAddress))
                {
                    return true;
                }

                return false;
            }
            catch
            {
                // Any failure to run or read arp.exe counts as in use, so button_OK_Click refuses
                // the address rather than go on without the check.
                return true;
            }
        }

        private static bool DoesARPMappingExist(string stringyIPAddress)
        {
            using (Process process = Process.Start(new ProcessStartInfo
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                FileName = "arp.exe",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                Verb = "",
                Arguments = @"-a"
            }))
            {
                string output = process.StandardOutput.ReadToEnd();

                // exit code check
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new Exception("The ARP mapping table could not be retrieved.");
                }

                // contents check
                return Array.IndexOf(output.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), stringyIPAddress) >= 0;
            }
        }

        /// <summary>
        /// dialogResult_ is read only through the private dialogResult property; Close ends the
        /// dialog either way.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            dialogResult_ = DialogResult.Cancel;
            Close();
        }

        private void button_Retry_Click(object sender, EventArgs e)
        {
            dialogResult_ = DialogResult.Retry;
            Close();
        }

        /// <summary>
        /// True only when the current Windows token is in the built-in Administrators role; the
        /// constructor uses it to decide on the shield.
        /// </summary>
        private static bool IsAdmin()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even when an input box has
        /// focus; Escape with Shift, Ctrl or Alt is ignored.
        /// </summary>
        private void TemporaryIPAddressInput_KeyUp(object sender, KeyEventArgs e)
        {
            // エスケープキーで終了
            if (e.KeyCode == Keys.Escape && e.Modifiers == Keys.None)
            {
                e.Handled = true;
                Close();
            }

        }

        /// <summary>
        /// Both change events rerun the same check, so OK follows whichever box changed last.
        /// </summary>
        private void physicalAddressInputBox1_PhysicalAddressChanged(object sender, System.Net.NetworkInformation.PhysicalAddress physicalAddress)
        {
            CheckAddressesPopulated();
        }

        private void ipAddressInputBox1_IPAddressChanged(object sender, System.Net.IPAddress ipAddress)
        {
            CheckAddressesPopulated();
        }

        private void CheckAddressesPopulated()
        {
            PhysicalAddress physicalAddress = PhysicalAddress;
            IPAddress ipAddress = IPAddress;
            if (physicalAddress.Equals(new PhysicalAddress(new byte[6])) || ipAddress.Equals(new IPAddress(0)))
            {
                button_OK.Enabled = false;
            }
            else
            {
                button_OK.Enabled = true;
            }
        }

        private void TemporaryIPAddressInput_Load(object sender, EventArgs e)
        {
            InitializeForm();
        }

        /// <summary>
        /// Runs on Load and pins panel_Base to the form's top-left corner.
        /// </summary>
        private void InitializeForm()
        {
            panel_Base.Location = new Point(0, 0);
        }
        #endregion

//------------------------------------------------------
/// <summary>
/// 一時的なIPアドレスの設定画面から
/// プリンターの設定用テルネットにネットワーク情報をロードする
/// 機能を実装。
/// </summary>
//------------------------------------------------------

        private void GetNetworkInfo(string ipAddress)
        {
            // Connects to telnet port 23 with 3 s read and write timeouts. The catch swallows
            // every failure, including a login cancelled in AuthenticationForm, and leaves mask
            // and gateway unchanged; on that path the wait cursor is not reset here.
            int port = 23;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (TcpClient tcpClient = new TcpClient(ipAddress, port))
                {
                    using (NetworkStream networkStream = tcpClient.GetStream())
                    {
                        networkStream.ReadTimeout = 3000;
                        networkStream.WriteTimeout = 3000;

                        // Uses printerInfo's address, which button_OK_Click has just set to the
                        // same IP this client connects to.
                        password = login(networkStream, password, printerInfo.IpAddressToString());

                        // Menu choices are sent one at a time, each only after the "Enter
                        // Selection: " prompt arrives, so the printer is never ahead of the input.
                        send(networkStream, "96\n\r");
                        receive(networkStream, "Enter Selection: ");
                        send(networkStream, "2\n\r");

                        // receiveMessage now holds the screen that lists the settings; both
                        // getString calls parse that same text, so no receive may come between
                        // them.
                        receive(networkStream, "Enter Selection: ");
                        string subnetMask = getString("Subnet Mask     : ");
                        string defaultGateway = getString("Default Gateway : ");

                        // getString returns the text after each label; the parsed addresses are
                        // stored as byte arrays in printerInfo.
                        System.Net.IPAddress newSubnetMask = StarMicronics.Helpers.IPAddress.AddressConverter.ParseIPAddress(subnetMask);

                        System.Net.IPAddress newDefaultGateway = StarMicronics.Helpers.IPAddress.AddressConverter.ParseIPAddress(defaultGateway);
                        printerInfo.SubnetMask = newSubnetMask.GetAddressBytes();
                        printerInfo.DefaultGateway = newDefaultGateway.GetAddressBytes();
                        // Further menu choices leave the menus; the last send is not followed by a
                        // receive.
                        send(networkStream, "99\n\r");
                        receive(networkStream, "Enter Selection: ");
                        send(networkStream, "99\n\r");
                        //※itemの数分以降はtcpClient.Close()しても成功しないのでEnd Softwareに.
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                //何もしない
            }
        }

        /// <summary>
        /// Signs in as root over an open telnet session, first with password and then, each time
        /// the printer refuses it, with what the user enters in AuthenticationForm. Returns the
        /// password the printer took; throws MyException when the prompt is closed without one.
        /// </summary>
        internal static string login(NetworkStream networkStream, string password, string ipAddress)
        {
            // The login prompt is awaited only once. After a rejected password the re-sent prompt
            // has already been consumed by the three-argument receive, so the loop sends root
            // again at once.
            receive(networkStream, "login: ");
            while (true)
            {
                send(networkStream, "root\n\r");

                receive(networkStream, "password: ");
                send(networkStream, password + "\n\r");

                try
                {
                    // Success is "Enter Selection: "; a new "login: " before it means the password
                    // was refused and raises MyException.
                    receive(networkStream, "Enter Selection: ", "login: ");
                    break;
                }
                catch (MyException)
                {
                    AuthenticationForm form = new AuthenticationForm(ipAddress);
                    form.ShowDialog();
                    // A null Password ends the login; the caller's catch ends its work.
                    if (form.Password == null)
                    {
                        throw new MyException();
                    }
                    password = form.Password;
                    // Restores the wait cursor that the password dialog reset.
                    Cursor.Current = Cursors.WaitCursor;
                }
                catch (Exception)
                {
                    // Any other failure, such as a timeout or a closed connection, leaves the loop
                    // and propagates to the caller.
                    throw;
                }
            }
            return password;
        }

        /// <summary>
        /// Reads up to 256 bytes per call and decodes the whole accumulated buffer each time, so a
        /// keyword split across two reads is still found. A Read of 0 bytes (peer closed) throws,
        /// and a read timeout propagates.
        /// </summary>
        internal static void receive(NetworkStream networkStream, string keyword)
        {
            receiveMessage = null;

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    byte[] recvBuff = new byte[256];

                    do
                    {
                        int recvLength = networkStream.Read(recvBuff, 0, recvBuff.Length);
                        if (recvLength == 0) { throw new Exception(); }

                        memoryStream.Write(recvBuff, 0, recvLength);

                        // GetBuffer can be longer than the data, so only Length bytes are decoded;
                        // trailing NUL characters are then trimmed.
                        receiveMessage = Encoding.ASCII.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length)
                            .TrimEnd('\0');
                    }
                    while (receiveMessage.IndexOf(keyword) < 0);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same accumulation as the two-argument receive, but keyword is tested before ngword, so a
        /// reply containing both counts as success.
        /// </summary>
        internal static void receive(NetworkStream networkStream, string keyword, string ngword)
        {
            receiveMessage = null;

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    byte[] recvBuff = new byte[256];

                    while (true)
                    {
                        int recvLength = networkStream.Read(recvBuff, 0, recvBuff.Length);
                        if (recvLength == 0) { throw new Exception(); }

                        memoryStream.Write(recvBuff, 0, recvLength);

                        receiveMessage = Encoding.ASCII.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length)
                            .TrimEnd('\0');

                        if (receiveMessage.IndexOf(keyword) >= 0)
                        {
                            break;
                        }
                        else if (receiveMessage.IndexOf(ngword) >= 0)
                        {
                            throw new MyException();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Encodes as ASCII, so any non-ASCII character is sent as '?'. Callers end each line with
        /// "\n\r".
        /// </summary>
        internal static void send(NetworkStream networkStream, string message)
        {
            try
            {
                byte[] sendBuff = Encoding.ASCII.GetBytes(message);
                networkStream.Write(sendBuff, 0, sendBuff.Length);
            }
            catch
            {
                throw;
            }
        }

        internal static string getString(string keyword)
        {
            string lineString = null;

            try
            {
                StringReader stringReader = new StringReader(receiveMessage);

                while ((lineString = stringReader.ReadLine()) != null)
                {
                    if (lineString.IndexOf(keyword) >= 0)
                    {
                        string[] split = lineString.Split(new string[] { keyword }, StringSplitOptions.RemoveEmptyEntries);
                        lineString = split[split.Length - 1];
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }

            return lineString;
        }

        /// <summary>
        /// Accepts only the exact values "ENABLE" and "DISABLE". Any other value, including null or
        /// text with extra spaces, throws.
        /// </summary>
        private bool getBool(string keyword)
        {
            string data = null;

            try
            {
                data = getString(keyword);
            }
            catch
            {
                throw;
            }
            if (data == "ENABLE")
            {
                return true;
            }
            else if (data == "DISABLE")
            {
                return false;
            }
            throw new Exception();
        }
    }
}
