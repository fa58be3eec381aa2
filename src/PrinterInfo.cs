namespace TSP100III_NetworkConfiguration
{
    /// <summary>
    /// What the program knows of one printer. The addresses are byte arrays in network order, all
    /// zero in a new one.
    /// </summary>
    public class PrinterInfo
    {
        public byte[] IpAddress { get; set; } = new byte[4];
        public byte[] MacAddress { get; set; } = new byte[6];
        public byte[] SubnetMask { get; set; } = new byte[4];
        public byte[] DefaultGateway { get; set; } = new byte[4];
        public string BluetoothPort { get; set; }

        public string IpAddressToString()
        {
            return string.Format("{0:d}.{1:d}.{2:d}.{3:d}", IpAddress[0], IpAddress[1], IpAddress[2], IpAddress[3]);
        }
    }
}
