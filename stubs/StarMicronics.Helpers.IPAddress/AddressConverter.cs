/*
 * Stand-in for the helper library StarMicronics.Helpers.IPAddress: IPv4 addresses to and from
 * dotted decimal text.
 */
using System;
using System.Globalization;

namespace StarMicronics.Helpers.IPAddress
{
    public static class AddressConverter
    {
        public static string StringifyIPAddress(System.Net.IPAddress ipAddress)
        {
            byte[] bytes = ipAddress.GetAddressBytes();
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", bytes[0], bytes[1], bytes[2], bytes[3]);
        }

        /// <summary>Reads "a.b.c.d", white space around it ignored; anything else throws FormatException.</summary>
        public static System.Net.IPAddress ParseIPAddress(string text)
        {
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4)
            {
                throw new FormatException();
            }
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                bytes[i] = byte.Parse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture);
            }
            return new System.Net.IPAddress(bytes);
        }
    }
}
