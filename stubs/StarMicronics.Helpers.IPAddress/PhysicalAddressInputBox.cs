/*
 * Stand-in for the helper library StarMicronics.Helpers.IPAddress: a MAC address typed into six
 * hexadecimal boxes; empty boxes read as 00.
 */
using System.Net.NetworkInformation;

namespace StarMicronics.Helpers.IPAddress
{
    public delegate void PhysicalAddressChangedEventHandler(object sender, PhysicalAddress physicalAddress);

    public class PhysicalAddressInputBox : OctetInputBox
    {
        public event PhysicalAddressChangedEventHandler PhysicalAddressChanged;

        public PhysicalAddressInputBox() : base(6, true, "-")
        {
            OctetsChanged += (sender, e) => PhysicalAddressChanged?.Invoke(this, PhysicalAddress);
        }

        public PhysicalAddress PhysicalAddress
        {
            get { return new PhysicalAddress(GetOctets()); }
        }

        /// <summary>Fills the boxes from the given bytes, such as a MAC the program already knows.</summary>
        public void AddPreFix(byte[] prefix)
        {
            SetOctets(prefix);
        }
    }
}
