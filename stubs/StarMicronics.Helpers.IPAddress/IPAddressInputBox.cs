/*
 * Stand-in for the helper library StarMicronics.Helpers.IPAddress: an IPv4 address typed into
 * four decimal boxes. A null address shows as empty boxes; empty boxes read as 0.
 */
namespace StarMicronics.Helpers.IPAddress
{
    public delegate void IPAddressChangedEventHandler(object sender, System.Net.IPAddress ipAddress);

    public class IPAddressInputBox : OctetInputBox
    {
        public event IPAddressChangedEventHandler IPAddressChanged;

        public IPAddressInputBox() : base(4, false, ".")
        {
            OctetsChanged += (sender, e) => IPAddressChanged?.Invoke(this, IPAddress);
        }

        public System.Net.IPAddress IPAddress
        {
            get { return new System.Net.IPAddress(GetOctets()); }
            set { SetOctets(value == null ? null : value.GetAddressBytes()); }
        }

        public bool IPAddressDisplayControlflag { get; set; }
    }
}
