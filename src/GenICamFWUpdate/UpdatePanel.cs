/*
 * Shows the cameras of the model's update list, one grid row each, and runs their firmware
 * updates. OnExpose rebuilds the grid and the rows map from model.GetUpdateList and clears the
 * updated flag. btnStart_Click sets that flag, runs model.ExecUpdate in the background and passes
 * each callback to the UI thread, where showProgress writes the row it finds through rows. After
 * an update, Back searches for cameras again through MainPanel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RalreRen;

namespace GenICamFWUpdate
{
    public partial class UpdatePanel : UserControl, ISubPanel
    {
        /// <summary> 親Form </summary>
        Form1 form;

        /// <summary> データモデル </summary>
        FirmUpdate model;

        /// <summary> 更新リストのカメラと表示行 </summary>
        Dictionary<DeviceInfo, DataGridViewRow> rows = new Dictionary<DeviceInfo, DataGridViewRow>();

        /// <summary> 更新を実行した </summary>
        bool updated;

        public UpdatePanel(Form1 parent)
        {
            form = parent;
            model = form.Model;

            InitializeComponent();
        }

        /// <summary> 更新リスト表示 </summary>
        public void OnExpose()
        {
            gridUpdate.Rows.Clear();
            rows.Clear();
            foreach (var dev in model.GetUpdateList())
            {
                var file = dev.SelectedUpdateFile;
                // The last three cells start blank; showProgress fills the state, message and
                // remaining-time columns during the update.
                int i = gridUpdate.Rows.Add(dev.ModelName, dev.Location, dev.SerialNumber, file.DisplayName, dev.Version, file.Version, "", "", "");
                // Callbacks name the camera, so its row is looked up by device; a device listed
                // twice would keep only its last row.
                rows[dev] = gridUpdate.Rows[i];
            }
            gridUpdate.ClearSelection();
            updated = false;
            SetEnable(true);
        }

        /// <summary> The update runs once; Back leads to MainPanel. </summary>
        public void SetEnable(bool enable)
        {
            // Start stays off once an update has run, until OnExpose clears updated. It also stays
            // off when there are no rows, which keeps total in btnStart_Click from being zero.
            btnStart.Enabled = enable && !updated && rows.Count > 0;
            btnUpdateBack.Enabled = enable;
        }

        /// <summary> 更新開始ボタン </summary>
        private async void btnStart_Click(object sender, EventArgs e)
        {
            // Set before the background run so that SetEnable keeps Start off while the update
            // runs and after it.
            updated = true;
            int total = rows.Count;
            int done = 0;
            form.ShowStatusFormat("Updating cameras ({0} / {1}) ...", done, total);
            form.ShowPercent(0);

            await form.DoBackground(() =>
            {
                // Called from several worker threads at once.
                model.ExecUpdate((dev, type, text, ms) =>
                {
                    dev.RemainTime = ms;
                    // Invoke waits for the UI thread, so the rows dictionary and the grid are
                    // touched only there.
                    Invoke((Action)(() => showProgress(dev, type, text)));
                    if (type == FWUpdateCallbackType.Success || type == FWUpdateCallbackType.Error)
                    {
                        // Cameras can finish on several threads at once, and Interlocked keeps the
                        // count exact. With total 2, the first finish shows 1 / 2 and 50 percent.
                        int n = Interlocked.Increment(ref done);
                        form.ShowStatusFormat("Updating cameras ({0} / {1}) ...", n, total);
                        form.ShowPercent(n * 100 / total);
                    }
                });
            });

            form.ShowStatusFormat("Update finished ({0} / {1} cameras)", done, total);
            form.ShowPercent(done * 100 / total);
        }

        /// <summary> カメラの進捗表示 </summary>
        private void showProgress(DeviceInfo dev, FWUpdateCallbackType type, string text)
        {
            var row = rows[dev];
            row.Cells[colState.Index].Value = type.ToString();
            row.Cells[colMessage.Index].Value = text;
            // Rounds the remaining milliseconds up to whole seconds: 1500 gives 2499 / 1000 = 2 s,
            // 1000 gives 1 s and 0 gives 0 s.
            row.Cells[colRemain.Index].Value = string.Format("{0} s", (dev.RemainTime + 999) / 1000);
            if (type == FWUpdateCallbackType.Error)
            {
                row.DefaultCellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// 戻るボタン: 更新後はカメラを再検索 (ExecUpdate がデバイスを閉じたため)
        /// </summary>
        private async void btnUpdateBack_Click(object sender, EventArgs e)
        {
            form.PopPanel();
            if (updated)
            {
                await form.MainPanel.SearchDevices();
            }
        }
    }
}
