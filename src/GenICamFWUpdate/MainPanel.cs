/*
 * Lets the user pick a transport layer producer, search for cameras and update files, and pair the
 * selected cameras with a selected update file before moving to the update panel. The FirmUpdate
 * model, taken from the parent form, holds the devices and files. createDeviceTable and
 * createFileTable copy them into the bound dataSet tables. updateView then derives the pairing
 * columns, file filtering, release notes and button states from two pieces of shared state,
 * selectedDevices and selectedUpdateFile, which the grids' SelectionChanged handlers keep current.
 * Searches run their model work through form.DoBackground, and the tables are rebuilt after the
 * await.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace GenICamFWUpdate
{
    public partial class MainPanel : UserControl, ISubPanel
    {
        /// <summary> 親Form </summary>
        Form1 form;

        /// <summary> データモデル </summary>
        FirmUpdate model;

        /// <summary> 選択されたファーム更新ファイル </summary>
        UpdateFileInfo selectedUpdateFile;

        /// <summary> ウェブページ表示ウィンドウ </summary>
        WebForm web;

        /// <summary> 選択されたデバイスリスト </summary>
        List<DeviceInfo> selectedDevices = new List<DeviceInfo>();

        /// <summary> エラーセルスタイル</summary>
        private DataGridViewCellStyle errorCellStyle = new DataGridViewCellStyle();

        public MainPanel(Form1 parent)
        {
            form = parent;
            model = form.Model;

            // Selection colours are copied from the normal colours so an error row stays red on
            // white even while it is selected.
            errorCellStyle.ForeColor = Color.Red;
            errorCellStyle.BackColor = Color.White;
            errorCellStyle.SelectionForeColor = errorCellStyle.ForeColor;
            errorCellStyle.SelectionBackColor = errorCellStyle.BackColor;

            web = new WebForm();

            // Must run before the AutoResizeColumns and updateView calls below, because those
            // touch the grids and buttons created here.
            InitializeComponent();

            gridDevice.AutoResizeColumns();
            gridFile.AutoResizeColumns();
            updateView();
        }

        /// <summary>
        /// Required by ISubPanel; nothing has to be refreshed when this panel is shown.
        /// </summary>
        public void OnExpose() { }
        public void SetEnable(bool enable)
        {
            // Disabling the UserControl also disables every child control, so one call blocks all
            // buttons and grids during other work.
            this.Enabled = enable;
        }

        /// <summary>Transport Layerオープン</summary>
        public void OpenTransport(string filename)
        {
            // The device table is rebuilt whether the open succeeds or fails, so rows from a
            // previous producer never remain.
            var r = model.OpenTransport(filename);
            if (r == RalreRen.Result.OK)
            {
                labTLProd.Text = string.Format("TransportLayer = {0} : {1}", model.TLType, model.TLDisplayName);
            }
            else
            {
                form.ShowError("Open TL producer fail", r);
                labTLProd.Text = "(not selected)";
            }

            // Settings are saved on failure too.
            form.SaveSettings();
            createDeviceTable();
            updateView();
        }

        /// <summary> デバイスリストテーブル初期化 </summary>
        private void createDeviceTable()
        {
            // Each row stores the DeviceInfo itself as its last argument; getDeviceInfo and
            // updateDeviceTable read it back through the row's Data column.
            var t = dataSet.DeviceTable;
            t.Clear();

            foreach (var device in model.Devices)
            {
                t.AddDeviceTableRow(
                    device.Index,
                    device.ModelName,
                    device.Status,
                    device.Version,
                    device.SerialNumber,
                    device.UserDefinedName,
                    device.Location,
                    "", "", device);
            }

            // Clearing the grid selection drops any highlight carried over from the old rows.
            gridDevice.ClearSelection();
        }

        /// <summary> ファイルリストテーブル初期化</summary>
        private void createFileTable()
        {
            var t = dataSet.FileTable;
            t.Clear();

            foreach (var file in model.UpdateFiles)
            {
                // The UpdateFileInfo is stored as the last argument; updateFileTable reads it back
                // as row.Data to test targets and mark assignments.
                t.AddFileTableRow(
                    file.Index,
                    "",
                    file.DisplayName,
                    file.Version,
                    file.Description,
                    file.ReleaseNotesURL,
                    true, file);
            }

            gridFile.ClearSelection();
        }

        /// <summary> grid row -> DeviceInfo</summary>
        private DeviceInfo getDeviceInfo(DataGridViewRow row)
        {
            // Returns null when the row is not bound to a DataRowView, or when its Data is not a
            // DeviceInfo. A failed cast makes the indexer throw on null, and the catch turns that
            // into null.
            try { return (row.DataBoundItem as System.Data.DataRowView)["Data"] as DeviceInfo; }
            catch { return null; }
        }

        /// <summary> 画面更新</summary>
        private void updateView()
        {
            // The device columns are refreshed first. The file filter and the release notes come
            // next, and the button states come last because they depend on the current selections.
            updateDeviceTable();
            updateFileTable();
            updateReleaseNotes();
            updateButtons();
        }

        /// <summary> release notes 更新</summary>
        private void updateReleaseNotes()
        {
            if (selectedUpdateFile != null)
            {
                txtReleaseNotes.Text = selectedUpdateFile.ReleaseNotes;
            }
            else
            {
                txtReleaseNotes.Clear();
            }
        }

        /// <summary> ボタン状態更新</summary>
        private void updateButtons()
        {
            // Add needs both a camera and a file selected. Remove needs at least one selected
            // camera that already has a file. Example: with two cameras selected and only one of
            // them assigned, Remove is enabled.
            if (selectedDevices.Count == 0)
            {
                btnAddCamera.Enabled = false;
                btnRemoveCamera.Enabled = false;
            }
            else
            {
                btnAddCamera.Enabled = (selectedUpdateFile != null);
                btnRemoveCamera.Enabled = !selectedDevices.TrueForAll(d => d.SelectedUpdateFile == null);
            }

            // Execute does not depend on the current selection, only on whether any device has an
            // assignment in the model.
            btnExec.Enabled = model.CheckUpdateListExists();
        }

        /// <summary>
        /// デバイスリストテーブル更新
        /// </summary>
        private void updateDeviceTable()
        {
            // Copies each device's assigned file name and version into the UpdateFile and
            // VersionTo columns, or blanks them when nothing is assigned.
            foreach (var row in dataSet.DeviceTable)
            {
                var dev = row.Data as DeviceInfo;
                if (dev != null)
                {
                    var file = dev.SelectedUpdateFile;
                    if (file != null)
                    {
                        row.UpdateFile = file.DisplayName;
                        row.VersionTo = file.Version;
                    }
                    else
                    {
                        row.UpdateFile = "";
                        row.VersionTo = "";
                    }
                }
            }
        }

        /// <summary>
        /// ファイルリストテーブル更新
        /// </summary>
        private void updateFileTable()
        {
            // An empty filter shows every file row. With no camera selected, the Selected marks
            // are cleared and only the total count is shown.
            string filter = "";
            if (selectedDevices.Count == 0)
            {
                foreach (var row in dataSet.FileTable)
                {
                    row.Selected = "";
                }
                labNumFile.Text = string.Format("{0} files", model.UpdateFiles.Count);
            }
            else
            {
                // With a camera selected, a file stays visible only if every selected camera
                // accepts it through IsTarget. checkVer is passed so that same-version files can
                // be hidden.
                bool checkVer = chkVerCheck.Checked;
                int n = 0;

                foreach (var row in dataSet.FileTable)
                {
                    bool  matched = false;
                    var file = row.Data as UpdateFileInfo;
                    if (file != null)
                    {
                        matched = selectedDevices.TrueForAll(dev => dev.IsTarget(file, checkVer));
                    }

                    if (!matched)
                    {
                        row.Selected = "";
                        row.Visible = false;
                    }
                    else
                    {
                        // This is true when at least one selected camera has this exact
                        // UpdateFileInfo instance assigned. The match is by reference, not by
                        // name. Example: cameras A and B are selected and A holds F, so F's row
                        // shows "Selected".
                        bool selected = !selectedDevices.TrueForAll(dev => !ReferenceEquals(dev.SelectedUpdateFile, file));

                        row.Selected = selected ? "Selected" : "";
                        row.Visible = true;
                        n++;
                    }
                }
                // Example: 2 of 5 files match, giving "Match 2 files (Total 5)".
                labNumFile.Text = string.Format("Match {0} files (Total {1})", n, model.UpdateFiles.Count);
                // The filter expression keeps only the rows whose Visible column is true.
                filter = "Visible";
            }

            //BindingSource.Filterがスローすることあるのでエラー回避
            try { fileTableBindingSource.Filter = filter; }
            catch { }
        }

        /// <summary> デバイスとファイルの対応更新</summary>
        private void updateTargetMap()
        {
            // Recomputes which files suit which cameras after either list changes. The callback
            // reports progress to the status bar.
            model.UpdateTargetMap(percent =>
            {
                form.ShowStatusFormat("Matching camera and update file ({0}%) ...", percent);
                form.ShowPercent(percent);
            });
        }

        /// <summary> デバイスサーチ</summary>
        public async Task SearchDevices()
        {
            form.ShowStatus("Seaching camera..");
            form.ShowPercent(-1);

            await form.DoBackground(() =>
            {
                // Search and matching run inside DoBackground. The table rebuild after the await
                // resumes in the caller's context, where the grids are touched.
                model.SearchDevices();
                updateTargetMap();
            });

            createDeviceTable();
            updateView();
            gridDevice.AutoResizeColumns();
        }

        /// <summary> ファイルサーチ</summary>
        public async Task SearchUpdateFiles(string path)
        {
            form.ShowPercent(-1);
            // t0 is the time of the last status update and is shared with the directory callback
            // below, so status text changes at most about every 500 ms.
            int t0 = System.Environment.TickCount;
            form.ShowAbort();

            await form.DoBackground(() =>
            {
                string statmsg = "Searching update files..";
                form.ShowStatus(statmsg);

                int count = 0;
                model.SearchUpdateFiles(path, (f) =>
                {
                    // Counts the files found. Returning false stops the search once the form
                    // reports a cancel request.
                    count++;
                    return !form.CancelRequest;
                }, (dir) =>
                {
                    // 時々、ステータスメッセージに検索ディレクトリを表示
                    int t = System.Environment.TickCount;
                    if (t - t0 >= 500)
                    {
                        t0 = t;
                        // Long paths keep only their last 64 characters. Example: a 100-character
                        // directory shows "..." plus Substring(36, 64).
                        int n = dir.Length;
                        if (n < 64)
                        {
                            form.ShowStatusFormat("{0} (found {1}) : {2}", statmsg, count, dir);
                        }
                        else
                        {
                            form.ShowStatusFormat("{0} (found {1}) : ...{2}", statmsg, count, dir.Substring(n-64, 64));
                        }
                    }
                    return !form.CancelRequest;
                });

                // The abort button is hidden before matching starts, so matching itself cannot be
                // cancelled from here.
                form.HideAbort();
                updateTargetMap();
            });

            // The file table is rebuilt from model.UpdateFiles. Any previously selected file row
            // goes away, and the grid selection is cleared.
            createFileTable();
            updateView();
            gridFile.AutoResizeColumns();

        }


        /// <summary>
        /// Open Transport(プロデューサ)ボタン 
        /// </summary>
        private void btnOpenProd_Click(object sender, EventArgs e)
        {
            // Each button that rebuilds the device or file list asks the form first and does
            // nothing when the form returns false.
            if (!form.CheckForClearUpdateList())
            {
                return;
            }

            try
            {
                // An invalid or empty stored path makes these setters or GetDirectoryName fail.
                // The error is ignored so the dialog still opens with its defaults.
                dlgOpenProd.InitialDirectory = Path.GetDirectoryName(model.TransportFile);
                dlgOpenProd.FileName = model.TransportFile;
            }
            catch { }

            // Cancelling the dialog leaves the current producer and tables untouched.
            if (dlgOpenProd.ShowDialog() != DialogResult.OK) return;

            OpenTransport(dlgOpenProd.FileName);
        }

        /// <summary>
        /// デバイスサーチボタン
        /// </summary>
        private async void btnSearchCamera_Click(object sender, EventArgs e)
        {
            if (!form.CheckForClearUpdateList())
            {
                return;
            }

            await SearchDevices();
        }

        /// <summary>
        /// ファイル検索ボタン
        /// </summary>
        private async void btnSelectFile_Click(object sender, EventArgs e)
        {
            if (!form.CheckForClearUpdateList())
            {
                return;
            }

            string path;
            // The folder picker is disposed before the search starts; only the chosen path is
            // kept.
            using (var dlg = new CommonOpenFileDialog())
            {
                try { dlg.InitialDirectory = model.UpdateFileDir; }
                catch { }
                dlg.IsFolderPicker = true;
                if (dlg.ShowDialog() != CommonFileDialogResult.Ok) return;
                path = dlg.FileName;
            }

            await SearchUpdateFiles(path);
            // Saved after the search so that the folder used is remembered.
            form.SaveSettings();
        }


        /// <summary> カメラをアップデートリストに追加ボタン</summary>
        private void btnAddCamera_Click(object sender, EventArgs e)
        {
            // Every selected camera gets the same UpdateFileInfo instance. updateFileTable relies
            // on this when it marks the file as "Selected".
            if (selectedDevices.Count > 0)
            {
                if (selectedUpdateFile != null)
                {
                    foreach(var dev in selectedDevices)
                    {
                        dev.SelectedUpdateFile = selectedUpdateFile;
                    }
                    updateView();
                }
            }
        }

        /// <summary>  カメラをアップデートリストから削除ボタン </summary>
        private void btnRemoveCamera_Click(object sender, EventArgs e)
        {
            if (selectedDevices.Count > 0)
            {
                foreach (var dev in selectedDevices)
                {
                    // Clears the assignment on every selected camera, including those that had
                    // none.
                    dev.SelectedUpdateFile = null;
                }
                updateView();
            }
        }

        private void btnExec_Click(object sender, EventArgs e)
        {
            // Repeats the check behind btnExec.Enabled in case the list changed since the buttons
            // were last refreshed.
            if (!model.CheckUpdateListExists()) return;

            form.PushPanel(form.UpdatePanel);
        }

        /// <summary>
        /// 選択されたデバイスリスト更新
        /// </summary>
        private void gridCamera_SelectionChanged(object sender, EventArgs e)
        {
            // Rebuilt from scratch on every selection change. Devices whose IsOK is false are
            // skipped, so selecting only error rows behaves like selecting nothing.
            selectedDevices.Clear();
            var rows = gridDevice.SelectedRows;
            for (int i = 0; i < rows.Count; i++)
            {
                var row = rows[i];
                var dev = getDeviceInfo(row);
                if (dev != null && dev.IsOK)
                {
                    selectedDevices.Add(dev);
                }
            }

            updateView();
        }

        /// <summary>
        /// 選択されたファイル更新
        /// </summary>
        private void gridFile_SelectionChanged(object sender, EventArgs e)
        {
            // The grid allows one row at most. The field is reset first so that an empty selection
            // or a failed cast leaves no file selected. Only the release notes and buttons are
            // refreshed, because the file choice does not change the filtering.
            selectedUpdateFile = null;
            var rows = gridFile.SelectedRows;
            if (rows.Count > 0)
            {
                try { selectedUpdateFile = (rows[0].DataBoundItem as System.Data.DataRowView)["Data"] as UpdateFileInfo; }
                catch { }
            }
            updateReleaseNotes();
            updateButtons();
        }

        /// <summary>
        /// 選択解除ボタン
        /// </summary>
        private void btnUnselect_Click(object sender, EventArgs e)
        {
            // Clearing the selection raises gridCamera_SelectionChanged, which empties
            // selectedDevices and refreshes the view.
            gridDevice.ClearSelection();
        }

        private void chkVerCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox changes the checkVer argument, so the file list is
            // re-filtered.
            updateView();
        }

        /// <summary> grid cell selected</summary>
        private void gridFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicking a header gives a RowIndex of -1, which makes the Rows indexer throw.
                // The outer catch turns that click into a no-op.
                var cell = gridFile.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell is DataGridViewLinkCell)
                {
                    string url = cell.Value as string;
                    if (!string.IsNullOrEmpty(url))
                    {
                        if (chkExtBrowser.Checked)
                        {
                            // 外部ブラウザで開く
                            if (System.Text.RegularExpressions.Regex.IsMatch(url, @"^https?://"))
                            {
                                // In external-browser mode, only http and https URLs are handed to
                                // the shell; any other value is ignored.
                                System.Diagnostics.Process.Start(url);
                            }

                        }
                        else
                        {
                            // internal browser
                            web.OpenURL(url);
                            // Turning TopMost on and then off brings the web window to the front
                            // without keeping it above other windows.
                            web.Show();
                            web.TopMost = true;
                            web.TopMost = false;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary> Settingsボタン </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            form.PushPanel(form.SettingPanel);
        }

        /// <summary> grid row color</summary>
        private void gridDevice_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The handler only acts on column 0 so that the row style is set once per row rather
            // than once per cell. Rows of devices that are not OK get the red error style.
            if (e.ColumnIndex != 0) return;
            DataGridViewRow row = gridDevice.Rows[e.RowIndex];
            var dev = getDeviceInfo(row);
            if (dev != null)
            {
                if (!dev.IsOK)
                {
                    row.DefaultCellStyle = errorCellStyle;
                }
            }
        }
    }
}
