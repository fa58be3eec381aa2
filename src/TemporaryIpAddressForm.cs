/*
 * Lets the user choose an IPv4 address in one of the PC's local subnets and binds it to the
 * printer's MAC address with a static ARP entry. The constructor prefills the network part of a
 * local interface. The text handler checks the typed address against the interface table and
 * enables Apply. The Apply handler pings, replaces the ARP entry and pings again. The address and
 * ARP tables come from iphlpapi calls that are each made twice, first for the buffer size and then
 * for the data. The shared printerInfo supplies the MAC address and receives the address that
 * answered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TSP100III_NetworkConfiguration
{
	public class TemporaryIpAddressForm : Form
	{
		/// <summary>
		/// One row of the IP address table, 24 bytes in all; the address and mask are split into
		/// bytes, so byAddr0 and byMask0 hold the first dotted octet. dwIndex identifies the
		/// interface and is reused for new ARP rows.
		/// </summary>
		public struct MIB_IPADDRROW
		{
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

		/// <summary>
		/// One ARP table row, 24 bytes in all: interface index, hardware address length, eight
		/// hardware address bytes of which six are used here, the IPv4 address as four bytes, and
		/// the row type.
		/// </summary>
		public struct MIB_IPNETROW
		{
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
		/// Row types for MIB_IPNETROW.dwType; the implicit values run OTHER=1, INVALID=2,
		/// DYNAMIC=3, STATIC=4.
		/// </summary>
		private enum MIB_IPNET_TYPE
		{
			OTHER = 1,
			INVALID,
			DYNAMIC,
			STATIC
		}

		/// <summary>
		/// Supplies MacAddress for the ARP row and receives IpAddress once the printer answers a
		/// ping.
		/// </summary>
		private PrinterInfo printerInfo;

		private IContainer components;

		private Button applyButton;

		private Label label1;

		private TextBox ipAddressTextBox;

		private Label label2;

		[DllImport("iphlpapi.dll")]
		public static extern int GetIpAddrTable(IntPtr pIpAddrTable, ref int pdwSize, int bOrder);

		[DllImport("iphlpapi.dll")]
		public static extern int GetIpNetTable(IntPtr pIpNetTable, ref int pdwSize, int bOrder);

		[DllImport("iphlpapi.dll")]
		public static extern int CreateIpNetEntry(IntPtr pArpEntry);

		[DllImport("iphlpapi.dll")]
		public static extern int DeleteIpNetEntry(IntPtr pArpEntry);

		public TemporaryIpAddressForm(PrinterInfo printerInfo)
		{
			this.InitializeComponent();
			this.printerInfo = printerInfo;
			this.ipAddressTextBox.Text = "192.168.1.2";
			this.ipAddressTextBox.Text = "";
			// Prefills the box with the network part of the first usable interface, so the user
			// only types the host part; any error is swallowed and leaves the box empty.
			try
			{
				int structSize = 0;
				// The first call passes no buffer, so it only writes the required size into
				// structSize. The second call fills the buffer of that size.
				GetIpAddrTable(IntPtr.Zero, ref structSize, 1);
				IntPtr pIpAddrTable = Marshal.AllocHGlobal(structSize);
				if (GetIpAddrTable(pIpAddrTable, ref structSize, 1) == 0)
				{
					// The table begins with a 4-byte row count, and the rows start right after it.
					IntPtr pEntry = (IntPtr)((int)pIpAddrTable + 4);
					for (int i = 0; i < Marshal.ReadInt32(pIpAddrTable); i++)
					{
						MIB_IPADDRROW entry = (MIB_IPADDRROW)Marshal.PtrToStructure(pEntry, typeof(MIB_IPADDRROW));
						// Rows with an all-zero mask have no subnet and are skipped.
						if (entry.byMask0 != 0 || entry.byMask1 != 0 || entry.byMask2 != 0 || entry.byMask3 != 0)
						{
							// A masked first byte of 0 or 127 excludes unconfigured and loopback
							// rows.
							if ((entry.byAddr0 & entry.byMask0) != 0 && (entry.byAddr0 & entry.byMask0) != 127)
							{
								byte[] addressBytes = IPAddress.Parse("0.0.0.0").GetAddressBytes();
								addressBytes[0] = (byte)(entry.byAddr0 & entry.byMask0);
								addressBytes[1] = (byte)(entry.byAddr1 & entry.byMask1);
								addressBytes[2] = (byte)(entry.byAddr2 & entry.byMask2);
								addressBytes[3] = (byte)(entry.byAddr3 & entry.byMask3);
								if (addressBytes[1] == 0)
								{
									this.ipAddressTextBox.Text = string.Format("{0:d}.", addressBytes[0]);
								}
								else if (addressBytes[2] == 0)
								{
									this.ipAddressTextBox.Text = string.Format("{0:d}.{1:d}.", addressBytes[0], addressBytes[1]);
								}
								else if (addressBytes[3] == 0)
								{
									this.ipAddressTextBox.Text = string.Format("{0:d}.{1:d}.{2:d}.", addressBytes[0], addressBytes[1], addressBytes[2]);
								}
								else
								{
									this.ipAddressTextBox.Text = string.Format("{0:d}.{1:d}.{2:d}.{3:d}", addressBytes[0], addressBytes[1], addressBytes[2], addressBytes[3]);
								}
								// Places the caret at the end so typing continues after the
								// prefix.
								this.ipAddressTextBox.Select(this.ipAddressTextBox.Text.Length, 0);
								break;
							}
						}
						// Advances by one row; Marshal.SizeOf gives 24.
						pEntry = (IntPtr)((int)pEntry + Marshal.SizeOf(typeof(MIB_IPADDRROW)));
					}
				}
				Marshal.FreeHGlobal(pIpAddrTable);
			}
			catch
			{
			}
		}

		private void TemporaryIpAddressForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 27 is Escape; KeyPreview lets the form see it even while the text box has focus.
			if (e.KeyChar == (char)27)
			{
				this.Close();
			}
		}

		private void applyButton_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
            // Apply is only enabled after the text handler accepted the text, so this parse is
            // expected to succeed.
            byte[] addressBytes = IPAddress.Parse(this.ipAddressTextBox.Text).GetAddressBytes();

            // A reply before any ARP change means some device already holds the address, so the
            // user is told it exists.
            if (!this.sendPing(addressBytes, 2000))
            {
                bool pingResult = false;
                // Removes any existing ARP row for the address so the static row can be added; its
                // result is not checked.
                this.deleteIpNetEntry(addressBytes);
                if (this.createIpNetEntry(addressBytes, this.printerInfo.MacAddress))
                {
                    // Up to five pings of 2000 ms each, so this loop can take about ten seconds
                    // before giving up.
                    for (int i = 0; i < 5; i++)
                    {
                        if (this.sendPing(addressBytes, 2000))
                        {
                            // The address is stored on the printer only after it has answered
                            // there.
                            this.printerInfo.IpAddress = addressBytes;
                            pingResult = true;
                            break;
                        }
                    }
                }
                if (pingResult)
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(Resource1.failedTemporaryIpAddressString, Resource1.failedCaptionString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show(Resource1.existAlreadyTemporaryIpAddressString, Resource1.failedCaptionString, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Cursor.Current = Cursors.Default;
        }

		/// <summary>
		/// Runs on every change, including the prefill in the constructor. Any exception, from
		/// parsing or from the checks, lands in the catch and marks the box invalid.
		/// </summary>
		private void ipAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				byte[] addressBytes = IPAddress.Parse(this.ipAddressTextBox.Text).GetAddressBytes();
				// IPv6 text parses to 16 bytes and is rejected.
				if (addressBytes.Length != 4)
				{
					throw new MyException();
				}
				if (string.Format("{0:d}.{1:d}.{2:d}.{3:d}", addressBytes[0], addressBytes[1], addressBytes[2], addressBytes[3]) != this.ipAddressTextBox.Text)
				{
					throw new MyException();
				}
				bool isInLocalSubnet = false;
				int structSize = 0;
				GetIpAddrTable(IntPtr.Zero, ref structSize, 1);
				IntPtr pIpAddrTable = Marshal.AllocHGlobal(structSize);
				if (GetIpAddrTable(pIpAddrTable, ref structSize, 1) == 0)
				{
					IntPtr pEntry = (IntPtr)((int)pIpAddrTable + 4);
					for (int i = 0; i < Marshal.ReadInt32(pIpAddrTable); i++)
					{
						MIB_IPADDRROW entry = (MIB_IPADDRROW)Marshal.PtrToStructure(pEntry, typeof(MIB_IPADDRROW));
						if (entry.byMask0 != 0 || entry.byMask1 != 0 || entry.byMask2 != 0 || entry.byMask3 != 0)
						{
							if ((entry.byAddr0 & entry.byMask0) != 0 && (entry.byAddr0 & entry.byMask0) != 127 && (entry.byAddr0 & entry.byMask0) == (addressBytes[0] & entry.byMask0) && (entry.byAddr1 & entry.byMask1) == (addressBytes[1] & entry.byMask1) && (entry.byAddr2 & entry.byMask2) == (addressBytes[2] & entry.byMask2) && (entry.byAddr3 & entry.byMask3) == (addressBytes[3] & entry.byMask3))
							{
								isInLocalSubnet = true;
								break;
							}
						}
						pEntry = (IntPtr)((int)pEntry + Marshal.SizeOf(typeof(MIB_IPADDRROW)));
					}
				}
				Marshal.FreeHGlobal(pIpAddrTable);
				if (!isInLocalSubnet)
				{
					throw new MyException();
				}
				this.ipAddressTextBox.ForeColor = Color.Black;
				this.ipAddressTextBox.BackColor = Color.White;
				this.applyButton.Enabled = true;
			}
			catch
			{
				this.ipAddressTextBox.ForeColor = Color.White;
				this.ipAddressTextBox.BackColor = Color.Red;
				this.applyButton.Enabled = false;
			}
		}

		/// <summary>
		/// Adds a static ARP row mapping ipAddress to the first six bytes of macAddress on the
		/// first interface whose subnet contains ipAddress, using the same subnet test as the text
		/// handler. Returns false when no interface matches or CreateIpNetEntry returns nonzero.
		/// </summary>
		private bool createIpNetEntry(byte[] ipAddress, byte[] macAddress)
		{
			bool result = false;
			int structSize = 0;
			GetIpAddrTable(IntPtr.Zero, ref structSize, 1);
			IntPtr pIpAddrTable = Marshal.AllocHGlobal(structSize);
			if (GetIpAddrTable(pIpAddrTable, ref structSize, 1) == 0)
			{
				IntPtr pEntry = (IntPtr)((int)pIpAddrTable + 4);
				for (int i = 0; i < Marshal.ReadInt32(pIpAddrTable); i++)
				{
					MIB_IPADDRROW entry = (MIB_IPADDRROW)Marshal.PtrToStructure(pEntry, typeof(MIB_IPADDRROW));
					if (entry.byMask0 != 0 || entry.byMask1 != 0 || entry.byMask2 != 0 || entry.byMask3 != 0)
					{
						if ((entry.byAddr0 & entry.byMask0) != 0 && (entry.byAddr0 & entry.byMask0) != 127 && (entry.byAddr0 & entry.byMask0) == (ipAddress[0] & entry.byMask0) && (entry.byAddr1 & entry.byMask1) == (ipAddress[1] & entry.byMask1) && (entry.byAddr2 & entry.byMask2) == (ipAddress[2] & entry.byMask2) && (entry.byAddr3 & entry.byMask3) == (ipAddress[3] & entry.byMask3))
						{
							IntPtr pNewEntry = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIB_IPNETROW)));
							MIB_IPNETROW newEntry = new MIB_IPNETROW();
							newEntry.dwIndex = entry.dwIndex;
							// Six hardware bytes are used, and bytes 6 and 7 are zeroed.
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
							// A static binding does not age out like a dynamic entry.
							newEntry.dwType = (int)MIB_IPNET_TYPE.STATIC;
							// Copies the row into unmanaged memory, which is freed right after the
							// call.
							Marshal.StructureToPtr(newEntry, pNewEntry, false);
							if (CreateIpNetEntry(pNewEntry) == 0)
							{
								result = true;
							}
							Marshal.FreeHGlobal(pNewEntry);
							break;
						}
					}
					pEntry = (IntPtr)((int)pEntry + Marshal.SizeOf(typeof(MIB_IPADDRROW)));
				}
			}
			Marshal.FreeHGlobal(pIpAddrTable);
			return result;
		}

		/// <summary>
		/// Scans the ARP table for the first row whose address equals ipAddress and deletes it.
		/// Returns true only if a row matched and DeleteIpNetEntry returned 0.
		/// </summary>
		private bool deleteIpNetEntry(byte[] ipAddress)
		{
			bool result = false;
			int structSize = 0;
			GetIpNetTable(IntPtr.Zero, ref structSize, 1);
			IntPtr pIpNetTable = Marshal.AllocHGlobal(structSize);
			if (GetIpNetTable(pIpNetTable, ref structSize, 1) == 0)
			{
				IntPtr pEntry = (IntPtr)((int)pIpNetTable + 4);
				for (int i = 0; i < Marshal.ReadInt32(pIpNetTable); i++)
				{
					MIB_IPNETROW entry = (MIB_IPNETROW)Marshal.PtrToStructure(pEntry, typeof(MIB_IPNETROW));
					if (ipAddress[0] == entry.byAddr0 && ipAddress[1] == entry.byAddr1 && ipAddress[2] == entry.byAddr2 && ipAddress[3] == entry.byAddr3)
					{
						// The pointer into the table buffer is passed directly, so the row is
						// deleted exactly as the table reported it.
						if (DeleteIpNetEntry(pEntry) != 0)
						{
							break;
						}
						result = true;
						break;
					}
					else
					{
						pEntry = (IntPtr)((int)pEntry + Marshal.SizeOf(typeof(MIB_IPNETROW)));
					}
				}
			}
			Marshal.FreeHGlobal(pIpNetTable);
			return result;
		}

		/// <summary>
		/// Returns true only when a reply arrives with status Success within timeout milliseconds.
		/// </summary>
		private bool sendPing(byte[] ipAddress, int timeout)
		{
			bool result = false;
			using (Ping ping = new Ping())
			{
				PingReply pingReply = ping.Send(string.Format("{0:d}.{1:d}.{2:d}.{3:d}", ipAddress[0], ipAddress[1], ipAddress[2], ipAddress[3]), timeout);
				if (pingReply.Status == IPStatus.Success)
				{
					result = true;
				}
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton makes Enter trigger Apply when it is enabled, and KeyPreview routes key
		/// presses to the Escape handler. Control texts and layout come from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemporaryIpAddressForm));
			this.applyButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ipAddressTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// applyButton
			// 
			this.applyButton.AccessibleDescription = null;
			this.applyButton.AccessibleName = null;
			resources.ApplyResources(this.applyButton, "applyButton");
			this.applyButton.BackgroundImage = null;
			this.applyButton.Font = null;
			this.applyButton.Name = "applyButton";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// ipAddressTextBox
			// 
			this.ipAddressTextBox.AccessibleDescription = null;
			this.ipAddressTextBox.AccessibleName = null;
			resources.ApplyResources(this.ipAddressTextBox, "ipAddressTextBox");
			this.ipAddressTextBox.BackgroundImage = null;
			this.ipAddressTextBox.Font = null;
			this.ipAddressTextBox.Name = "ipAddressTextBox";
			this.ipAddressTextBox.TextChanged += new System.EventHandler(this.ipAddressTextBox_TextChanged);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			// 
			// TemporaryIpAddressForm
			// 
			this.AcceptButton = this.applyButton;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ipAddressTextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.applyButton);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "TemporaryIpAddressForm";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TemporaryIpAddressForm_KeyPress);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
