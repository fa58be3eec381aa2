/*
 * Stand-in for the helper library StarMicronics.Helpers.IPAddress: the part that both address
 * input boxes share. One text box per octet, decimal or hexadecimal; an empty box reads as zero,
 * every edit raises OctetsChanged, and typing the separator moves to the next box.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace StarMicronics.Helpers.IPAddress
{
    public class OctetInputBox : UserControl
    {
        private readonly TextBox[] boxes;
        private readonly bool hexadecimal;
        private readonly char separator;

        internal event EventHandler OctetsChanged;

        internal OctetInputBox(int count, bool hexadecimal, string separator)
        {
            this.hexadecimal = hexadecimal;
            this.separator = separator[0];
            boxes = new TextBox[count];
            int width = hexadecimal ? 24 : 30;
            int left = 2;
            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                {
                    Label label = new Label { Text = separator, AutoSize = true, Left = left, Top = 3 };
                    Controls.Add(label);
                    left += 8;
                }
                TextBox box = new TextBox { BorderStyle = BorderStyle.None, MaxLength = hexadecimal ? 2 : 3, Width = width, Left = left, Top = 3, TextAlign = HorizontalAlignment.Center };
                box.KeyPress += Box_KeyPress;
                box.TextChanged += (sender, e) => OctetsChanged?.Invoke(this, EventArgs.Empty);
                boxes[i] = box;
                Controls.Add(box);
                left += width + 2;
            }
            Size = new System.Drawing.Size(left + 2, 24);
        }

        private void Box_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The separator moves on to the next box, so an address can be typed as it is written.
            if (e.KeyChar == separator)
            {
                SelectNextControl((Control)sender, true, true, false, false);
            }
            bool digit = hexadecimal ? Uri.IsHexDigit(e.KeyChar) : char.IsDigit(e.KeyChar);
            e.Handled = !digit && !char.IsControl(e.KeyChar);
        }

        internal byte[] GetOctets()
        {
            byte[] octets = new byte[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                int value;
                NumberStyles style = hexadecimal ? NumberStyles.AllowHexSpecifier : NumberStyles.None;
                if (int.TryParse(boxes[i].Text, style, CultureInfo.InvariantCulture, out value))
                {
                    octets[i] = (byte)Math.Min(value, 255);
                }
            }
            return octets;
        }

        internal void SetOctets(byte[] octets)
        {
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Text = octets == null ? "" : octets[i].ToString(hexadecimal ? "X2" : "D", CultureInfo.InvariantCulture);
            }
        }
    }
}
