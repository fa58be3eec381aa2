/*
 * Feeds navigation events straight into the configuration form's browser handlers to see which
 * requests it cancels. Only a top-level navigation, with an empty frame name, to the printer's
 * address is cancelled. After that, one identical request passes until Navigated runs.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace TSP100III_NetworkConfiguration.Tests
{
    public class PrinterConfigFormTests
    {
        static WebBrowserNavigatingEventArgs Navigating(PrinterConfigForm form, string url, string frame)
        {
            WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(new Uri(url), frame);
            Dialogs.Call(form, "webBrowser1_Navigating", Dialogs.Field(form, "webBrowser1"), e);
            return e;
        }

        [Fact]
        public void TopLevelNavigationsToThePrinterAreSentAgainOnce()
        {
            // The printer page URL is built from the address in the environment, so it matches the
            // address the form was given.
            string printer = "http://" + StandIn.Address + "/html/main.htm";
            using (PrinterConfigForm form = new PrinterConfigForm(StandIn.Address.ToString()))
            {
                // A top-level request to any other host is not cancelled.
                Assert.False(Navigating(form, "http://example.invalid/html/main.htm", "").Cancel);
                // A request to the printer inside a named frame is let through.
                Assert.False(Navigating(form, printer, "main").Cancel);

                Assert.True(Navigating(form, printer, "").Cancel);
                // The request sent again with the header is let through until Navigated runs.
                Assert.False(Navigating(form, printer, "").Cancel);
                // Once Navigated has run, the next top-level request to the printer is cancelled
                // again.
                Dialogs.Call(form, "webBrowser1_Navigated", form, new WebBrowserNavigatedEventArgs(new Uri(printer)));
                Assert.True(Navigating(form, printer, "").Cancel);
            }
        }
    }
}
