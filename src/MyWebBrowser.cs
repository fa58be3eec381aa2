/*
 * The web settings browser. ChangeSize zooms the page to a percentage, as Internet Explorer's
 * control does it: the optical zoom command sent through ExecWB on the IWebBrowser2 behind
 * ActiveXInstance.
 */
using System.Windows.Forms;
using SHDocVw;

namespace TSP100III_NetworkConfiguration
{
    public class MyWebBrowser : WebBrowser
    {
        public void ChangeSize(int percent)
        {
            object zoom = percent;
            object unused = null;
            ((IWebBrowser2)this.ActiveXInstance).ExecWB(OLECMDID.OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref zoom, ref unused);
        }
    }
}
