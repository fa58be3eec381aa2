/*
 * Shows the printer's built-in web pages and signs in to them automatically. The constructor loads
 * the top page, and the first completed load sets the zoom from the page width and then moves on
 * to the main page. Each top-level navigation to the printer's host is cancelled once and sent
 * again with a Basic authorization header. isNavigating keeps that second request from being
 * caught again until Navigated clears the flag.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Management;
using System.Net.NetworkInformation;
using SHDocVw;

namespace TSP100III_NetworkConfiguration
{
    public partial class PrinterConfigForm : Form
    {
        private String ipAddress;
        private String password = "public";
        private Boolean isNavigating = false;
        private Boolean isFirst = true;

        public PrinterConfigForm(String ipAddress)
        {
            InitializeComponent();
            this.ipAddress = ipAddress;
            webBrowser1.Navigate("http://" + this.ipAddress + "/html/top.htm");
        }

        /// <summary>
        /// KeyEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrinterConfigForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            /// KeyValue equals 27. Key value esc is 27. esc push so close.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// DocumentCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.ReadyState == WebBrowserReadyState.Complete && isFirst == true)
            {
                isFirst = false;

                // With an 800-wide control, a 17-pixel scroll bar and a 1000-wide page body, this
                // passes 100 * 783 / 1000 = 78, as integer division drops the fraction.
                webBrowser1.ChangeSize(100 * (webBrowser1.Size.Width - SystemInformation.VerticalScrollBarWidth) / this.webBrowser1.Document.Body.ScrollRectangle.Size.Width);
                webBrowser1.Navigate("http://" + ipAddress + "/html/main.htm");
            }
        }

        /// <summary>
        /// Navigate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Only navigations with an empty TargetFrameName are sent again; all others go ahead
            // unchanged.
            if (!isNavigating && e.TargetFrameName == "" && IsPrinterUrl(e.Url))
            {
                isNavigating = true;

                e.Cancel = true;
                // The Basic credentials are the Base64 of user root, a colon and the stored
                // password, encoded as UTF-8.
                byte[] authBytes = System.Text.Encoding.UTF8.GetBytes("root:" + password);
                String headers = "Authorization: Basic " + System.Convert.ToBase64String(authBytes);
                webBrowser1.Navigate(e.Url, e.TargetFrameName, null, headers);
            }
        }

        /// <summary>
        /// Navigated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            isNavigating = false;
        }

        private bool IsPrinterUrl(Uri url)
        {
            Uri printerUri;
            if (url == null || !url.IsAbsoluteUri || !Uri.TryCreate("http://" + ipAddress + "/", UriKind.Absolute, out printerUri))
            {
                return false;
            }
            // Only hosts are compared, ignoring case, so any path or port on the printer's host
            // gets the header. A null or relative URL, or an ipAddress that does not form a URI,
            // gives false.
            return String.Equals(url.Host, printerUri.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}
