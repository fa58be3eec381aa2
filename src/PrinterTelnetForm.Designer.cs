namespace TSP100III_NetworkConfiguration
{
    partial class PrinterTelnetForm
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
            this.subnetMaskLabel = new System.Windows.Forms.Label();
            this.subnetMaskInputBox = new StarMicronics.Helpers.IPAddress.IPAddressInputBox();
            this.defaultGatewayLabel = new System.Windows.Forms.Label();
            this.defaultGatewayInputBox = new StarMicronics.Helpers.IPAddress.IPAddressInputBox();
            this.applyButton = new System.Windows.Forms.Button();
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
            this.ipAddressInputBox.Location = new System.Drawing.Point(120, 14);
            this.ipAddressInputBox.Name = "ipAddressInputBox";
            this.ipAddressInputBox.TabIndex = 1;
            // 
            // subnetMaskLabel
            // 
            this.subnetMaskLabel.AutoSize = true;
            this.subnetMaskLabel.Location = new System.Drawing.Point(12, 51);
            this.subnetMaskLabel.Name = "subnetMaskLabel";
            this.subnetMaskLabel.TabIndex = 2;
            this.subnetMaskLabel.Text = "Subnet Mask";
            // 
            // subnetMaskInputBox
            // 
            this.subnetMaskInputBox.BackColor = System.Drawing.SystemColors.Window;
            this.subnetMaskInputBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subnetMaskInputBox.Location = new System.Drawing.Point(120, 46);
            this.subnetMaskInputBox.Name = "subnetMaskInputBox";
            this.subnetMaskInputBox.TabIndex = 3;
            // 
            // defaultGatewayLabel
            // 
            this.defaultGatewayLabel.AutoSize = true;
            this.defaultGatewayLabel.Location = new System.Drawing.Point(12, 83);
            this.defaultGatewayLabel.Name = "defaultGatewayLabel";
            this.defaultGatewayLabel.TabIndex = 4;
            this.defaultGatewayLabel.Text = "Default Gateway";
            // 
            // defaultGatewayInputBox
            // 
            this.defaultGatewayInputBox.BackColor = System.Drawing.SystemColors.Window;
            this.defaultGatewayInputBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.defaultGatewayInputBox.Location = new System.Drawing.Point(120, 78);
            this.defaultGatewayInputBox.Name = "defaultGatewayInputBox";
            this.defaultGatewayInputBox.TabIndex = 5;
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(170, 116);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(100, 26);
            this.applyButton.TabIndex = 6;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // PrinterTelnetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 154);
            this.Controls.Add(this.ipAddressLabel);
            this.Controls.Add(this.ipAddressInputBox);
            this.Controls.Add(this.subnetMaskLabel);
            this.Controls.Add(this.subnetMaskInputBox);
            this.Controls.Add(this.defaultGatewayLabel);
            this.Controls.Add(this.defaultGatewayInputBox);
            this.Controls.Add(this.applyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "PrinterTelnetForm";
            this.Text = "Network Settings";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrinterTelnetForm_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label ipAddressLabel;
        private StarMicronics.Helpers.IPAddress.IPAddressInputBox ipAddressInputBox;
        private System.Windows.Forms.Label subnetMaskLabel;
        private StarMicronics.Helpers.IPAddress.IPAddressInputBox subnetMaskInputBox;
        private System.Windows.Forms.Label defaultGatewayLabel;
        private StarMicronics.Helpers.IPAddress.IPAddressInputBox defaultGatewayInputBox;
        private System.Windows.Forms.Button applyButton;
    }
}
