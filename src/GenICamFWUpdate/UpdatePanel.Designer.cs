namespace GenICamFWUpdate
{
    partial class UpdatePanel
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
            this.gridUpdate = new System.Windows.Forms.DataGridView();
            this.colModelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUpdateFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVersionTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRemain = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnUpdateBack = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // gridUpdate
            // 
            this.gridUpdate.AllowUserToAddRows = false;
            this.gridUpdate.AllowUserToDeleteRows = false;
            this.gridUpdate.AllowUserToResizeRows = false;
            this.gridUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridUpdate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridUpdate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colModelName,
            this.colLocation,
            this.colSerialNumber,
            this.colUpdateFile,
            this.colVersion,
            this.colVersionTo,
            this.colState,
            this.colMessage,
            this.colRemain});
            this.gridUpdate.Location = new System.Drawing.Point(15, 20);
            this.gridUpdate.Name = "gridUpdate";
            this.gridUpdate.ReadOnly = true;
            this.gridUpdate.RowHeadersVisible = false;
            this.gridUpdate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridUpdate.Size = new System.Drawing.Size(882, 395);
            this.gridUpdate.TabIndex = 0;
            // 
            // colModelName
            // 
            this.colModelName.HeaderText = "ModelName";
            this.colModelName.MinimumWidth = 40;
            this.colModelName.Name = "colModelName";
            this.colModelName.ReadOnly = true;
            // 
            // colLocation
            // 
            this.colLocation.HeaderText = "Location";
            this.colLocation.MinimumWidth = 40;
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colSerialNumber
            // 
            this.colSerialNumber.HeaderText = "SerialNumber";
            this.colSerialNumber.MinimumWidth = 40;
            this.colSerialNumber.Name = "colSerialNumber";
            this.colSerialNumber.ReadOnly = true;
            // 
            // colUpdateFile
            // 
            this.colUpdateFile.HeaderText = "UpdateFile";
            this.colUpdateFile.MinimumWidth = 40;
            this.colUpdateFile.Name = "colUpdateFile";
            this.colUpdateFile.ReadOnly = true;
            // 
            // colVersion
            // 
            this.colVersion.HeaderText = "Version";
            this.colVersion.MinimumWidth = 40;
            this.colVersion.Name = "colVersion";
            this.colVersion.ReadOnly = true;
            // 
            // colVersionTo
            // 
            this.colVersionTo.HeaderText = "VersionTo";
            this.colVersionTo.MinimumWidth = 40;
            this.colVersionTo.Name = "colVersionTo";
            this.colVersionTo.ReadOnly = true;
            // 
            // colState
            // 
            this.colState.HeaderText = "State";
            this.colState.MinimumWidth = 40;
            this.colState.Name = "colState";
            this.colState.ReadOnly = true;
            // 
            // colMessage
            // 
            this.colMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMessage.HeaderText = "Message";
            this.colMessage.MinimumWidth = 40;
            this.colMessage.Name = "colMessage";
            this.colMessage.ReadOnly = true;
            // 
            // colRemain
            // 
            this.colRemain.HeaderText = "RemainTime";
            this.colRemain.MinimumWidth = 40;
            this.colRemain.Name = "colRemain";
            this.colRemain.ReadOnly = true;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.Location = new System.Drawing.Point(15, 430);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(289, 35);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Start update";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnUpdateBack
            // 
            this.btnUpdateBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateBack.Location = new System.Drawing.Point(697, 430);
            this.btnUpdateBack.Name = "btnUpdateBack";
            this.btnUpdateBack.Size = new System.Drawing.Size(200, 35);
            this.btnUpdateBack.TabIndex = 2;
            this.btnUpdateBack.Text = "Back";
            this.btnUpdateBack.UseVisualStyleBackColor = true;
            this.btnUpdateBack.Click += new System.EventHandler(this.btnUpdateBack_Click);
            // 
            // UpdatePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridUpdate);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnUpdateBack);
            this.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UpdatePanel";
            this.Size = new System.Drawing.Size(912, 480);
            ((System.ComponentModel.ISupportInitialize)(this.gridUpdate)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView gridUpdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUpdateFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVersionTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRemain;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnUpdateBack;
    }
}
