/*
 * Prompts for a password for the printer at the given address: Login, or Enter through
 * AcceptButton, stores the typed text in Password and closes; Escape closes and leaves Password
 * null.
 */
namespace TSP100III_NetworkConfiguration
{
    public partial class AuthenticationForm : System.Windows.Forms.Form
    {
        string password;

        public AuthenticationForm(string ipAddress)
        {
            InitializeComponent();

            this.messageLabel.Text = "http://" + ipAddress;
        }

        private void AuthenticationForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // 27 is Escape; with KeyPreview on, the form sees it before the focused control.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }

        private void loginButton_Click(object sender, System.EventArgs e)
        {
            this.password = this.passwordTextBox.Text;
            this.Close();
        }


        public string Password
        {
            get { return this.password; }
        }
    }
}
