namespace GenICamFWUpdate
{
    partial class SettingPanel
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

        private void InitializeComponent()
        {
            this.labInterfaceTimeout = new System.Windows.Forms.Label();
            this.numInterfaceTimeout = new System.Windows.Forms.NumericUpDown();
            this.labDeviceTimeout = new System.Windows.Forms.Label();
            this.numDeviceTimeout = new System.Windows.Forms.NumericUpDown();
            this.labLogLevel = new System.Windows.Forms.Label();
            this.cmbLogLevel = new System.Windows.Forms.ComboBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnSettingBack = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numInterfaceTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // labInterfaceTimeout
            // 
            this.labInterfaceTimeout.AutoSize = true;
            this.labInterfaceTimeout.Location = new System.Drawing.Point(30, 32);
            this.labInterfaceTimeout.Name = "labInterfaceTimeout";
            this.labInterfaceTimeout.Size = new System.Drawing.Size(250, 20);
            this.labInterfaceTimeout.TabIndex = 0;
            this.labInterfaceTimeout.Text = "Interface search timeout (seconds)";
            // 
            // numInterfaceTimeout
            // 
            this.numInterfaceTimeout.Location = new System.Drawing.Point(320, 30);
            this.numInterfaceTimeout.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numInterfaceTimeout.Name = "numInterfaceTimeout";
            this.numInterfaceTimeout.Size = new System.Drawing.Size(120, 27);
            this.numInterfaceTimeout.TabIndex = 1;
            // 
            // labDeviceTimeout
            // 
            this.labDeviceTimeout.AutoSize = true;
            this.labDeviceTimeout.Location = new System.Drawing.Point(30, 77);
            this.labDeviceTimeout.Name = "labDeviceTimeout";
            this.labDeviceTimeout.Size = new System.Drawing.Size(235, 20);
            this.labDeviceTimeout.TabIndex = 2;
            this.labDeviceTimeout.Text = "Device search timeout (seconds)";
            // 
            // numDeviceTimeout
            // 
            this.numDeviceTimeout.Location = new System.Drawing.Point(320, 75);
            this.numDeviceTimeout.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numDeviceTimeout.Name = "numDeviceTimeout";
            this.numDeviceTimeout.Size = new System.Drawing.Size(120, 27);
            this.numDeviceTimeout.TabIndex = 3;
            // 
            // labLogLevel
            // 
            this.labLogLevel.AutoSize = true;
            this.labLogLevel.Location = new System.Drawing.Point(30, 122);
            this.labLogLevel.Name = "labLogLevel";
            this.labLogLevel.Size = new System.Drawing.Size(72, 20);
            this.labLogLevel.TabIndex = 4;
            this.labLogLevel.Text = "Log level";
            // 
            // cmbLogLevel
            // 
            this.cmbLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLogLevel.Location = new System.Drawing.Point(320, 119);
            this.cmbLogLevel.Name = "cmbLogLevel";
            this.cmbLogLevel.Size = new System.Drawing.Size(120, 28);
            this.cmbLogLevel.TabIndex = 5;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(30, 180);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(200, 35);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnSettingBack
            // 
            this.btnSettingBack.Location = new System.Drawing.Point(240, 180);
            this.btnSettingBack.Name = "btnSettingBack";
            this.btnSettingBack.Size = new System.Drawing.Size(200, 35);
            this.btnSettingBack.TabIndex = 7;
            this.btnSettingBack.Text = "Back";
            this.btnSettingBack.UseVisualStyleBackColor = true;
            this.btnSettingBack.Click += new System.EventHandler(this.btnSettingBack_Click);
            // 
            // SettingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labInterfaceTimeout);
            this.Controls.Add(this.numInterfaceTimeout);
            this.Controls.Add(this.labDeviceTimeout);
            this.Controls.Add(this.numDeviceTimeout);
            this.Controls.Add(this.labLogLevel);
            this.Controls.Add(this.cmbLogLevel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnSettingBack);
            this.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SettingPanel";
            this.Size = new System.Drawing.Size(912, 480);
            ((System.ComponentModel.ISupportInitialize)(this.numInterfaceTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDeviceTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labInterfaceTimeout;
        private System.Windows.Forms.NumericUpDown numInterfaceTimeout;
        private System.Windows.Forms.Label labDeviceTimeout;
        private System.Windows.Forms.NumericUpDown numDeviceTimeout;
        private System.Windows.Forms.Label labLogLevel;
        private System.Windows.Forms.ComboBox cmbLogLevel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnSettingBack;
    }
}
