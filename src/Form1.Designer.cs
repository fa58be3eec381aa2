namespace TSP100III_NetworkConfiguration
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.ipAddressInputBox = new StarMicronics.Helpers.IPAddress.IPAddressInputBox();
            this.configurationButton = new System.Windows.Forms.Button();
            this.bluetoothPortLabel = new System.Windows.Forms.Label();
            this.bluetoothPortComboBox = new System.Windows.Forms.ComboBox();
            this.bluetoothButton = new System.Windows.Forms.Button();
            this.temporaryIPAddressButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Location = new System.Drawing.Point(12, 19);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.TabIndex = 0;
            // 
            // ipAddressInputBox
            // 
            this.ipAddressInputBox.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressInputBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ipAddressInputBox.Location = new System.Drawing.Point(110, 14);
            this.ipAddressInputBox.Name = "ipAddressInputBox";
            this.ipAddressInputBox.TabIndex = 1;
            // 
            // configurationButton
            // 
            this.configurationButton.Location = new System.Drawing.Point(280, 13);
            this.configurationButton.Name = "configurationButton";
            this.configurationButton.Size = new System.Drawing.Size(150, 26);
            this.configurationButton.TabIndex = 2;
            this.configurationButton.Text = "Configuration";
            this.configurationButton.UseVisualStyleBackColor = true;
            this.configurationButton.Click += new System.EventHandler(this.configurationButton_Click);
            // 
            // bluetoothPortLabel
            // 
            this.bluetoothPortLabel.AutoSize = true;
            this.bluetoothPortLabel.Location = new System.Drawing.Point(12, 56);
            this.bluetoothPortLabel.Name = "bluetoothPortLabel";
            this.bluetoothPortLabel.TabIndex = 3;
            this.bluetoothPortLabel.Text = "Bluetooth Port";
            // 
            // bluetoothPortComboBox
            // 
            this.bluetoothPortComboBox.Location = new System.Drawing.Point(110, 52);
            this.bluetoothPortComboBox.Name = "bluetoothPortComboBox";
            this.bluetoothPortComboBox.Size = new System.Drawing.Size(150, 21);
            this.bluetoothPortComboBox.TabIndex = 4;
            // 
            // bluetoothButton
            // 
            this.bluetoothButton.Location = new System.Drawing.Point(280, 50);
            this.bluetoothButton.Name = "bluetoothButton";
            this.bluetoothButton.Size = new System.Drawing.Size(150, 26);
            this.bluetoothButton.TabIndex = 5;
            this.bluetoothButton.Text = "Bluetooth";
            this.bluetoothButton.UseVisualStyleBackColor = true;
            this.bluetoothButton.Click += new System.EventHandler(this.bluetoothButton_Click);
            // 
            // temporaryIPAddressButton
            // 
            this.temporaryIPAddressButton.Location = new System.Drawing.Point(280, 87);
            this.temporaryIPAddressButton.Name = "temporaryIPAddressButton";
            this.temporaryIPAddressButton.Size = new System.Drawing.Size(150, 26);
            this.temporaryIPAddressButton.TabIndex = 6;
            this.temporaryIPAddressButton.Text = "Temporary IP Address";
            this.temporaryIPAddressButton.UseVisualStyleBackColor = true;
            this.temporaryIPAddressButton.Click += new System.EventHandler(this.temporaryIPAddressButton_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 126);
            this.Controls.Add(this.ipAddressLabel);
            this.Controls.Add(this.ipAddressInputBox);
            this.Controls.Add(this.configurationButton);
            this.Controls.Add(this.bluetoothPortLabel);
            this.Controls.Add(this.bluetoothPortComboBox);
            this.Controls.Add(this.bluetoothButton);
            this.Controls.Add(this.temporaryIPAddressButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Network Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label ipAddressLabel;
        private StarMicronics.Helpers.IPAddress.IPAddressInputBox ipAddressInputBox;
        private System.Windows.Forms.Button configurationButton;
        private System.Windows.Forms.Label bluetoothPortLabel;
        private System.Windows.Forms.ComboBox bluetoothPortComboBox;
        private System.Windows.Forms.Button bluetoothButton;
        private System.Windows.Forms.Button temporaryIPAddressButton;
    }
}
