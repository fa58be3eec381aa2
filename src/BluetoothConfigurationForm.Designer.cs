namespace TSP100III_NetworkConfiguration
{
    partial class BluetoothConfigurationForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BluetoothConfigurationForm));
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.iOSPortNameLabel = new System.Windows.Forms.Label();
            this.newPairingPermissionCheckBox = new System.Windows.Forms.CheckBox();
            this.autoConnectionCheckBox = new System.Windows.Forms.CheckBox();
            this.deviceNameTextBox = new System.Windows.Forms.TextBox();
            this.iOSPortNameTextBox = new System.Windows.Forms.TextBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.deviceNameToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.communicationLEDcheckBox = new System.Windows.Forms.CheckBox();
            this.iOSPortNameToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.AccessibleDescription = null;
            this.deviceNameLabel.AccessibleName = null;
            resources.ApplyResources(this.deviceNameLabel, "deviceNameLabel");
            this.deviceNameLabel.Font = null;
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameToolTip.SetToolTip(this.deviceNameLabel, resources.GetString("deviceNameLabel.ToolTip"));
            this.iOSPortNameToolTip.SetToolTip(this.deviceNameLabel, resources.GetString("deviceNameLabel.ToolTip1"));
            // 
            // iOSPortNameLabel
            // 
            this.iOSPortNameLabel.AccessibleDescription = null;
            this.iOSPortNameLabel.AccessibleName = null;
            resources.ApplyResources(this.iOSPortNameLabel, "iOSPortNameLabel");
            this.iOSPortNameLabel.Font = null;
            this.iOSPortNameLabel.Name = "iOSPortNameLabel";
            this.deviceNameToolTip.SetToolTip(this.iOSPortNameLabel, resources.GetString("iOSPortNameLabel.ToolTip"));
            this.iOSPortNameToolTip.SetToolTip(this.iOSPortNameLabel, resources.GetString("iOSPortNameLabel.ToolTip1"));
            // 
            // newPairingPermissionCheckBox
            // 
            this.newPairingPermissionCheckBox.AccessibleDescription = null;
            this.newPairingPermissionCheckBox.AccessibleName = null;
            resources.ApplyResources(this.newPairingPermissionCheckBox, "newPairingPermissionCheckBox");
            this.newPairingPermissionCheckBox.BackgroundImage = null;
            this.newPairingPermissionCheckBox.Font = null;
            this.newPairingPermissionCheckBox.Name = "newPairingPermissionCheckBox";
            this.iOSPortNameToolTip.SetToolTip(this.newPairingPermissionCheckBox, resources.GetString("newPairingPermissionCheckBox.ToolTip"));
            this.deviceNameToolTip.SetToolTip(this.newPairingPermissionCheckBox, resources.GetString("newPairingPermissionCheckBox.ToolTip1"));
            this.newPairingPermissionCheckBox.UseVisualStyleBackColor = true;
            this.newPairingPermissionCheckBox.CheckedChanged += new System.EventHandler(this.newPairingPermissionCheckBox_CheckedChanged);
            // 
            // autoConnectionCheckBox
            // 
            this.autoConnectionCheckBox.AccessibleDescription = null;
            this.autoConnectionCheckBox.AccessibleName = null;
            resources.ApplyResources(this.autoConnectionCheckBox, "autoConnectionCheckBox");
            this.autoConnectionCheckBox.BackgroundImage = null;
            this.autoConnectionCheckBox.Font = null;
            this.autoConnectionCheckBox.Name = "autoConnectionCheckBox";
            this.iOSPortNameToolTip.SetToolTip(this.autoConnectionCheckBox, resources.GetString("autoConnectionCheckBox.ToolTip"));
            this.deviceNameToolTip.SetToolTip(this.autoConnectionCheckBox, resources.GetString("autoConnectionCheckBox.ToolTip1"));
            this.autoConnectionCheckBox.UseVisualStyleBackColor = true;
            this.autoConnectionCheckBox.CheckedChanged += new System.EventHandler(this.autoConnectionCheckBox_CheckedChanged);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.AccessibleDescription = null;
            this.deviceNameTextBox.AccessibleName = null;
            resources.ApplyResources(this.deviceNameTextBox, "deviceNameTextBox");
            this.deviceNameTextBox.BackgroundImage = null;
            this.deviceNameTextBox.Font = null;
            this.deviceNameTextBox.Name = "deviceNameTextBox";
            this.deviceNameToolTip.SetToolTip(this.deviceNameTextBox, resources.GetString("deviceNameTextBox.ToolTip"));
            this.iOSPortNameToolTip.SetToolTip(this.deviceNameTextBox, resources.GetString("deviceNameTextBox.ToolTip1"));
            this.deviceNameTextBox.TextChanged += new System.EventHandler(this.deviceNameTextBox_TextChanged);
            // 
            // iOSPortNameTextBox
            // 
            this.iOSPortNameTextBox.AccessibleDescription = null;
            this.iOSPortNameTextBox.AccessibleName = null;
            resources.ApplyResources(this.iOSPortNameTextBox, "iOSPortNameTextBox");
            this.iOSPortNameTextBox.BackgroundImage = null;
            this.iOSPortNameTextBox.Font = null;
            this.iOSPortNameTextBox.Name = "iOSPortNameTextBox";
            this.deviceNameToolTip.SetToolTip(this.iOSPortNameTextBox, resources.GetString("iOSPortNameTextBox.ToolTip"));
            this.iOSPortNameToolTip.SetToolTip(this.iOSPortNameTextBox, resources.GetString("iOSPortNameTextBox.ToolTip1"));
            this.iOSPortNameTextBox.TextChanged += new System.EventHandler(this.iOSPortNameTextBox_TextChanged);
            // 
            // applyButton
            // 
            this.applyButton.AccessibleDescription = null;
            this.applyButton.AccessibleName = null;
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.BackgroundImage = null;
            this.applyButton.Font = null;
            this.applyButton.Name = "applyButton";
            this.deviceNameToolTip.SetToolTip(this.applyButton, resources.GetString("applyButton.ToolTip"));
            this.iOSPortNameToolTip.SetToolTip(this.applyButton, resources.GetString("applyButton.ToolTip1"));
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // communicationLEDcheckBox
            // 
            this.communicationLEDcheckBox.AccessibleDescription = null;
            this.communicationLEDcheckBox.AccessibleName = null;
            resources.ApplyResources(this.communicationLEDcheckBox, "communicationLEDcheckBox");
            this.communicationLEDcheckBox.BackgroundImage = null;
            this.communicationLEDcheckBox.Font = null;
            this.communicationLEDcheckBox.Name = "communicationLEDcheckBox";
            this.iOSPortNameToolTip.SetToolTip(this.communicationLEDcheckBox, resources.GetString("communicationLEDcheckBox.ToolTip"));
            this.deviceNameToolTip.SetToolTip(this.communicationLEDcheckBox, resources.GetString("communicationLEDcheckBox.ToolTip1"));
            this.communicationLEDcheckBox.UseVisualStyleBackColor = true;
            this.communicationLEDcheckBox.CheckedChanged += new System.EventHandler(this.communicationLEDCheckBox_CheckedChanged);
            // 
            // BluetoothConfigurationForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.communicationLEDcheckBox);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.iOSPortNameTextBox);
            this.Controls.Add(this.deviceNameTextBox);
            this.Controls.Add(this.autoConnectionCheckBox);
            this.Controls.Add(this.newPairingPermissionCheckBox);
            this.Controls.Add(this.iOSPortNameLabel);
            this.Controls.Add(this.deviceNameLabel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BluetoothConfigurationForm";
            this.iOSPortNameToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.deviceNameToolTip.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.Shown += new System.EventHandler(this.BluetoothConfigurationForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BluetoothConfigurationForm_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label deviceNameLabel;
        private System.Windows.Forms.Label iOSPortNameLabel;
        private System.Windows.Forms.CheckBox newPairingPermissionCheckBox;
        private System.Windows.Forms.CheckBox autoConnectionCheckBox;
        private System.Windows.Forms.TextBox deviceNameTextBox;
        private System.Windows.Forms.TextBox iOSPortNameTextBox;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.ToolTip deviceNameToolTip;
        private System.Windows.Forms.ToolTip iOSPortNameToolTip;
        private System.Windows.Forms.CheckBox communicationLEDcheckBox;
    }
}
