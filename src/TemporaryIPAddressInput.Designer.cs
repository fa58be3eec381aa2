using TSP100III_NetworkConfiguration.Properties;

namespace TSP100III_NetworkConfiguration
{
    partial class TemporaryIPAddressInput
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemporaryIPAddressInput));
            this.textBox_OperationDescription = new System.Windows.Forms.TextBox();
            this.panel_Base = new System.Windows.Forms.Panel();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ipAddressInputBox1 = new StarMicronics.Helpers.IPAddress.IPAddressInputBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.physicalAddressInputBox1 = new StarMicronics.Helpers.IPAddress.PhysicalAddressInputBox();
            this.panel_Base.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_OperationDescription
            // 
            this.textBox_OperationDescription.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.textBox_OperationDescription, "textBox_OperationDescription");
            this.textBox_OperationDescription.Name = "textBox_OperationDescription";
            this.textBox_OperationDescription.ReadOnly = true;
            // 
            // panel_Base
            // 
            this.panel_Base.Controls.Add(this.button_Cancel);
            this.panel_Base.Controls.Add(this.button_OK);
            this.panel_Base.Controls.Add(this.tableLayoutPanel1);
            this.panel_Base.Controls.Add(this.textBox_OperationDescription);
            resources.ApplyResources(this.panel_Base, "panel_Base");
            this.panel_Base.Name = "panel_Base";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ipAddressInputBox1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.physicalAddressInputBox1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ipAddressInputBox1
            // 
            resources.ApplyResources(this.ipAddressInputBox1, "ipAddressInputBox1");
            this.ipAddressInputBox1.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressInputBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ipAddressInputBox1.IPAddress = ((System.Net.IPAddress)(resources.GetObject("ipAddressInputBox1.IPAddress")));
            this.ipAddressInputBox1.IPAddressDisplayControlflag = false;
            this.ipAddressInputBox1.Name = "ipAddressInputBox1";
            this.ipAddressInputBox1.IPAddressChanged += new StarMicronics.Helpers.IPAddress.IPAddressChangedEventHandler(this.ipAddressInputBox1_IPAddressChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // physicalAddressInputBox1
            // 
            resources.ApplyResources(this.physicalAddressInputBox1, "physicalAddressInputBox1");
            this.physicalAddressInputBox1.BackColor = System.Drawing.SystemColors.Window;
            this.physicalAddressInputBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.physicalAddressInputBox1.Name = "physicalAddressInputBox1";
            this.physicalAddressInputBox1.PhysicalAddressChanged += new StarMicronics.Helpers.IPAddress.PhysicalAddressChangedEventHandler(this.physicalAddressInputBox1_PhysicalAddressChanged);
            // 
            // TemporaryIPAddressInput
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Base);
            this.KeyPreview = true;
            this.Name = "TemporaryIPAddressInput";
            this.Load += new System.EventHandler(this.TemporaryIPAddressInput_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TemporaryIPAddressInput_KeyUp);
            this.panel_Base.ResumeLayout(false);
            this.panel_Base.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox textBox_OperationDescription;
        private System.Windows.Forms.Panel panel_Base;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private StarMicronics.Helpers.IPAddress.PhysicalAddressInputBox physicalAddressInputBox1;
        private StarMicronics.Helpers.IPAddress.IPAddressInputBox ipAddressInputBox1;
    }
}
