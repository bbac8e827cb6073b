namespace GenICamFWUpdate
{
    partial class MainPanel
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.chkExtBrowser = new System.Windows.Forms.CheckBox();
            this.btnAddCamera = new System.Windows.Forms.Button();
            this.btnRemoveCamera = new System.Windows.Forms.Button();
            this.btnExec = new System.Windows.Forms.Button();
            this.split = new System.Windows.Forms.SplitContainer();
            this.gridDevice = new System.Windows.Forms.DataGridView();
            this.mainPanelDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet = new GenICamFWUpdate.GUI.MainPanelDataSet();
            this.btnUnselect = new System.Windows.Forms.Button();
            this.btnSearchCamera = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.chkVerCheck = new System.Windows.Forms.CheckBox();
            this.gridFile = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filenameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.versionDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.releaseNotesURLDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.fileTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labNumFile = new System.Windows.Forms.Label();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtReleaseNotes = new System.Windows.Forms.TextBox();
            this.btnLoadCTI = new System.Windows.Forms.Button();
            this.labTLProd = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dlgOpenProd = new System.Windows.Forms.OpenFileDialog();
            this.dlgSelectGUF = new System.Windows.Forms.FolderBrowserDialog();
            this.modelNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.locationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serialNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserDefinedName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split)).BeginInit();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelDataSetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTableBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnSettings);
            this.panel1.Controls.Add(this.chkExtBrowser);
            this.panel1.Controls.Add(this.btnAddCamera);
            this.panel1.Controls.Add(this.btnRemoveCamera);
            this.panel1.Controls.Add(this.btnExec);
            this.panel1.Controls.Add(this.split);
            this.panel1.Controls.Add(this.btnLoadCTI);
            this.panel1.Controls.Add(this.labTLProd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(912, 480);
            this.panel1.TabIndex = 11;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.Location = new System.Drawing.Point(790, 13);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(102, 34);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // chkExtBrowser
            // 
            this.chkExtBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkExtBrowser.Location = new System.Drawing.Point(664, 413);
            this.chkExtBrowser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkExtBrowser.Name = "chkExtBrowser";
            this.chkExtBrowser.Size = new System.Drawing.Size(235, 52);
            this.chkExtBrowser.TabIndex = 6;
            this.chkExtBrowser.Text = "Open ReleaseNotesURL in system browser";
            this.chkExtBrowser.UseVisualStyleBackColor = true;
            // 
            // btnAddCamera
            // 
            this.btnAddCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddCamera.Location = new System.Drawing.Point(31, 385);
            this.btnAddCamera.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddCamera.Name = "btnAddCamera";
            this.btnAddCamera.Size = new System.Drawing.Size(289, 35);
            this.btnAddCamera.TabIndex = 3;
            this.btnAddCamera.Text = "Add camera to update list";
            this.btnAddCamera.UseVisualStyleBackColor = true;
            this.btnAddCamera.Click += new System.EventHandler(this.btnAddCamera_Click);
            // 
            // btnRemoveCamera
            // 
            this.btnRemoveCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveCamera.Location = new System.Drawing.Point(328, 385);
            this.btnRemoveCamera.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRemoveCamera.Name = "btnRemoveCamera";
            this.btnRemoveCamera.Size = new System.Drawing.Size(312, 35);
            this.btnRemoveCamera.TabIndex = 4;
            this.btnRemoveCamera.Text = "Remove camera from update list";
            this.btnRemoveCamera.UseVisualStyleBackColor = true;
            this.btnRemoveCamera.Click += new System.EventHandler(this.btnRemoveCamera_Click);
            // 
            // btnExec
            // 
            this.btnExec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExec.Location = new System.Drawing.Point(31, 430);
            this.btnExec.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(609, 35);
            this.btnExec.TabIndex = 5;
            this.btnExec.Text = "Execute update";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // split
            // 
            this.split.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.split.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.split.Location = new System.Drawing.Point(15, 65);
            this.split.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.gridDevice);
            this.split.Panel1.Controls.Add(this.btnUnselect);
            this.split.Panel1.Controls.Add(this.btnSearchCamera);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.splitContainer2);
            this.split.Size = new System.Drawing.Size(886, 310);
            this.split.SplitterDistance = 149;
            this.split.SplitterWidth = 7;
            this.split.TabIndex = 2;
            // 
            // gridDevice
            // 
            this.gridDevice.AllowUserToAddRows = false;
            this.gridDevice.AllowUserToDeleteRows = false;
            this.gridDevice.AllowUserToOrderColumns = true;
            this.gridDevice.AllowUserToResizeRows = false;
            this.gridDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDevice.AutoGenerateColumns = false;
            this.gridDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.modelNameDataGridViewTextBoxColumn,
            this.Status,
            this.locationDataGridViewTextBoxColumn,
            this.serialNumberDataGridViewTextBoxColumn,
            this.UserDefinedName,
            this.Version,
            this.dataGridViewTextBoxColumn1,
            this.UpdateFile});
            this.gridDevice.DataSource = this.mainPanelDataSetBindingSource;
            this.gridDevice.Location = new System.Drawing.Point(4, 62);
            this.gridDevice.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gridDevice.Name = "gridDevice";
            this.gridDevice.ReadOnly = true;
            this.gridDevice.RowHeadersVisible = false;
            this.gridDevice.RowTemplate.Height = 21;
            this.gridDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDevice.Size = new System.Drawing.Size(876, 78);
            this.gridDevice.StandardTab = true;
            this.gridDevice.TabIndex = 2;
            this.gridDevice.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridDevice_CellFormatting);
            this.gridDevice.SelectionChanged += new System.EventHandler(this.gridCamera_SelectionChanged);
            // 
            // mainPanelDataSetBindingSource
            // 
            this.mainPanelDataSetBindingSource.DataMember = "DeviceTable";
            this.mainPanelDataSetBindingSource.DataSource = this.dataSet;
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "MainPanelTableDataSet";
            this.dataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnUnselect
            // 
            this.btnUnselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselect.Location = new System.Drawing.Point(631, 17);
            this.btnUnselect.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnUnselect.Name = "btnUnselect";
            this.btnUnselect.Size = new System.Drawing.Size(235, 35);
            this.btnUnselect.TabIndex = 1;
            this.btnUnselect.Text = "Unselect camera";
            this.btnUnselect.UseVisualStyleBackColor = true;
            this.btnUnselect.Click += new System.EventHandler(this.btnUnselect_Click);
            // 
            // btnSearchCamera
            // 
            this.btnSearchCamera.Location = new System.Drawing.Point(13, 17);
            this.btnSearchCamera.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSearchCamera.Name = "btnSearchCamera";
            this.btnSearchCamera.Size = new System.Drawing.Size(171, 35);
            this.btnSearchCamera.TabIndex = 0;
            this.btnSearchCamera.Text = "Search camera";
            this.btnSearchCamera.UseVisualStyleBackColor = true;
            this.btnSearchCamera.Click += new System.EventHandler(this.btnSearchCamera_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.chkVerCheck);
            this.splitContainer2.Panel1.Controls.Add(this.gridFile);
            this.splitContainer2.Panel1.Controls.Add(this.labNumFile);
            this.splitContainer2.Panel1.Controls.Add(this.btnSelectFile);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label3);
            this.splitContainer2.Panel2.Controls.Add(this.txtReleaseNotes);
            this.splitContainer2.Size = new System.Drawing.Size(882, 150);
            this.splitContainer2.SplitterDistance = 554;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 0;
            // 
            // chkVerCheck
            // 
            this.chkVerCheck.AutoSize = true;
            this.chkVerCheck.Checked = true;
            this.chkVerCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVerCheck.Location = new System.Drawing.Point(298, 18);
            this.chkVerCheck.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkVerCheck.Name = "chkVerCheck";
            this.chkVerCheck.Size = new System.Drawing.Size(150, 24);
            this.chkVerCheck.TabIndex = 1;
            this.chkVerCheck.Text = "Hide same version";
            this.chkVerCheck.UseVisualStyleBackColor = true;
            this.chkVerCheck.CheckedChanged += new System.EventHandler(this.chkVerCheck_CheckedChanged);
            // 
            // gridFile
            // 
            this.gridFile.AllowUserToAddRows = false;
            this.gridFile.AllowUserToDeleteRows = false;
            this.gridFile.AllowUserToOrderColumns = true;
            this.gridFile.AllowUserToResizeRows = false;
            this.gridFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridFile.AutoGenerateColumns = false;
            this.gridFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column3,
            this.filenameDataGridViewTextBoxColumn,
            this.versionDataGridViewTextBoxColumn1,
            this.descriptionDataGridViewTextBoxColumn,
            this.releaseNotesURLDataGridViewTextBoxColumn});
            this.gridFile.DataSource = this.fileTableBindingSource;
            this.gridFile.Location = new System.Drawing.Point(4, 57);
            this.gridFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gridFile.MultiSelect = false;
            this.gridFile.Name = "gridFile";
            this.gridFile.ReadOnly = true;
            this.gridFile.RowHeadersVisible = false;
            this.gridFile.RowTemplate.Height = 21;
            this.gridFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFile.Size = new System.Drawing.Size(546, 88);
            this.gridFile.StandardTab = true;
            this.gridFile.TabIndex = 3;
            this.gridFile.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFile_CellClick);
            this.gridFile.SelectionChanged += new System.EventHandler(this.gridFile_SelectionChanged);
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column3.DataPropertyName = "Selected";
            this.Column3.HeaderText = "Selected";
            this.Column3.MinimumWidth = 40;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 91;
            // 
            // filenameDataGridViewTextBoxColumn
            // 
            this.filenameDataGridViewTextBoxColumn.DataPropertyName = "Filename";
            this.filenameDataGridViewTextBoxColumn.HeaderText = "Filename";
            this.filenameDataGridViewTextBoxColumn.MinimumWidth = 40;
            this.filenameDataGridViewTextBoxColumn.Name = "filenameDataGridViewTextBoxColumn";
            this.filenameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // versionDataGridViewTextBoxColumn1
            // 
            this.versionDataGridViewTextBoxColumn1.DataPropertyName = "Version";
            this.versionDataGridViewTextBoxColumn1.HeaderText = "Version";
            this.versionDataGridViewTextBoxColumn1.MinimumWidth = 40;
            this.versionDataGridViewTextBoxColumn1.Name = "versionDataGridViewTextBoxColumn1";
            this.versionDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
            this.descriptionDataGridViewTextBoxColumn.MinimumWidth = 40;
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // releaseNotesURLDataGridViewTextBoxColumn
            // 
            this.releaseNotesURLDataGridViewTextBoxColumn.DataPropertyName = "ReleaseNotesURL";
            this.releaseNotesURLDataGridViewTextBoxColumn.HeaderText = "ReleaseNotesURL";
            this.releaseNotesURLDataGridViewTextBoxColumn.MinimumWidth = 40;
            this.releaseNotesURLDataGridViewTextBoxColumn.Name = "releaseNotesURLDataGridViewTextBoxColumn";
            this.releaseNotesURLDataGridViewTextBoxColumn.ReadOnly = true;
            this.releaseNotesURLDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.releaseNotesURLDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // fileTableBindingSource
            // 
            this.fileTableBindingSource.DataMember = "FileTable";
            this.fileTableBindingSource.DataSource = this.dataSet;
            // 
            // labNumFile
            // 
            this.labNumFile.AutoSize = true;
            this.labNumFile.Location = new System.Drawing.Point(456, 19);
            this.labNumFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labNumFile.Name = "labNumFile";
            this.labNumFile.Size = new System.Drawing.Size(0, 20);
            this.labNumFile.TabIndex = 2;
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(13, 12);
            this.btnSelectFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(261, 35);
            this.btnSelectFile.TabIndex = 0;
            this.btnSelectFile.Text = "Select update file folder";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 19);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Release Notes";
            // 
            // txtReleaseNotes
            // 
            this.txtReleaseNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReleaseNotes.Location = new System.Drawing.Point(4, 69);
            this.txtReleaseNotes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtReleaseNotes.Multiline = true;
            this.txtReleaseNotes.Name = "txtReleaseNotes";
            this.txtReleaseNotes.ReadOnly = true;
            this.txtReleaseNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReleaseNotes.Size = new System.Drawing.Size(302, 76);
            this.txtReleaseNotes.TabIndex = 1;
            // 
            // btnLoadCTI
            // 
            this.btnLoadCTI.Location = new System.Drawing.Point(20, 20);
            this.btnLoadCTI.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnLoadCTI.Name = "btnLoadCTI";
            this.btnLoadCTI.Size = new System.Drawing.Size(181, 35);
            this.btnLoadCTI.TabIndex = 0;
            this.btnLoadCTI.Text = "Select TL producer";
            this.btnLoadCTI.UseVisualStyleBackColor = true;
            this.btnLoadCTI.Click += new System.EventHandler(this.btnOpenProd_Click);
            // 
            // labTLProd
            // 
            this.labTLProd.AutoSize = true;
            this.labTLProd.Location = new System.Drawing.Point(209, 27);
            this.labTLProd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labTLProd.Name = "labTLProd";
            this.labTLProd.Size = new System.Drawing.Size(102, 20);
            this.labTLProd.TabIndex = 12;
            this.labTLProd.Text = "(not Selected)";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Data";
            this.dataGridViewTextBoxColumn2.HeaderText = "Data";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Data";
            this.dataGridViewTextBoxColumn3.HeaderText = "Data";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dlgOpenProd
            // 
            this.dlgOpenProd.Filter = "TL Producer file|*.cti|All files|*.*";
            // 
            // dlgSelectGUF
            // 
            this.dlgSelectGUF.ShowNewFolderButton = false;
            // 
            // modelNameDataGridViewTextBoxColumn
            // 
            this.modelNameDataGridViewTextBoxColumn.DataPropertyName = "ModelName";
            this.modelNameDataGridViewTextBoxColumn.HeaderText = "ModelName";
            this.modelNameDataGridViewTextBoxColumn.MinimumWidth = 40;
            this.modelNameDataGridViewTextBoxColumn.Name = "modelNameDataGridViewTextBoxColumn";
            this.modelNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.MinimumWidth = 40;
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // locationDataGridViewTextBoxColumn
            // 
            this.locationDataGridViewTextBoxColumn.DataPropertyName = "Location";
            this.locationDataGridViewTextBoxColumn.HeaderText = "Location";
            this.locationDataGridViewTextBoxColumn.MinimumWidth = 40;
            this.locationDataGridViewTextBoxColumn.Name = "locationDataGridViewTextBoxColumn";
            this.locationDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // serialNumberDataGridViewTextBoxColumn
            // 
            this.serialNumberDataGridViewTextBoxColumn.DataPropertyName = "SerialNumber";
            this.serialNumberDataGridViewTextBoxColumn.HeaderText = "SerialNumber";
            this.serialNumberDataGridViewTextBoxColumn.MinimumWidth = 40;
            this.serialNumberDataGridViewTextBoxColumn.Name = "serialNumberDataGridViewTextBoxColumn";
            this.serialNumberDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // UserDefinedName
            // 
            this.UserDefinedName.DataPropertyName = "UserDefinedName";
            this.UserDefinedName.HeaderText = "UserID";
            this.UserDefinedName.MinimumWidth = 40;
            this.UserDefinedName.Name = "UserDefinedName";
            this.UserDefinedName.ReadOnly = true;
            // 
            // Version
            // 
            this.Version.DataPropertyName = "Version";
            this.Version.HeaderText = "Version";
            this.Version.MinimumWidth = 40;
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "VersionTo";
            this.dataGridViewTextBoxColumn1.HeaderText = "VersionTo";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // UpdateFile
            // 
            this.UpdateFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UpdateFile.DataPropertyName = "UpdateFile";
            this.UpdateFile.HeaderText = "UpdateFile";
            this.UpdateFile.MinimumWidth = 40;
            this.UpdateFile.Name = "UpdateFile";
            this.UpdateFile.ReadOnly = true;
            // 
            // MainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "MainPanel";
            this.Size = new System.Drawing.Size(912, 480);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split)).EndInit();
            this.split.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanelDataSetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTableBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkExtBrowser;
        private System.Windows.Forms.Button btnAddCamera;
        private System.Windows.Forms.Button btnRemoveCamera;
        private System.Windows.Forms.Button btnExec;
        private System.Windows.Forms.SplitContainer split;
        private System.Windows.Forms.DataGridView gridDevice;
        private System.Windows.Forms.Button btnUnselect;
        private System.Windows.Forms.Button btnSearchCamera;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.CheckBox chkVerCheck;
        private System.Windows.Forms.DataGridView gridFile;
        private System.Windows.Forms.Label labNumFile;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtReleaseNotes;
        private System.Windows.Forms.Button btnLoadCTI;
        private System.Windows.Forms.Label labTLProd;
        private System.Windows.Forms.BindingSource mainPanelDataSetBindingSource;
        private GenICamFWUpdate.GUI.MainPanelDataSet dataSet;
        private System.Windows.Forms.BindingSource fileTableBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.OpenFileDialog dlgOpenProd;
        private System.Windows.Forms.FolderBrowserDialog dlgSelectGUF;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn versionDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewLinkColumn releaseNotesURLDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn modelNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn locationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serialNumberDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserDefinedName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpdateFile;
    }
}
