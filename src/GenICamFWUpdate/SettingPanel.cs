/*
 * Edits the search timeouts and the log level. OnExpose loads the current values each time the
 * panel is shown. Apply writes the values to the model and to the saved settings, then returns to
 * the previous panel; Back returns without changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GenICamFWUpdate.Properties;
using RalreRen;

namespace GenICamFWUpdate
{
    public partial class SettingPanel : UserControl, ISubPanel
    {
        /// <summary> 親Form </summary>
        Form1 form;

        /// <summary> データモデル </summary>
        FirmUpdate model;

        public SettingPanel(Form1 parent)
        {
            form = parent;
            model = form.Model;

            InitializeComponent();

            // The enum values are boxed into the list, so setting SelectedItem to a LogLevel later
            // finds its matching item.
            cmbLogLevel.Items.AddRange(Enum.GetValues(typeof(LogLevel)).Cast<object>().ToArray());
        }

        /// <summary> 現在の設定を表示 </summary>
        public void OnExpose()
        {
            numInterfaceTimeout.Value = model.SearchInterfaceTimeout;
            numDeviceTimeout.Value = model.SearchDeviceTimeout;
            cmbLogLevel.SelectedItem = Settings.Default.LogLevel;
        }

        public void SetEnable(bool enable)
        {
            this.Enabled = enable;
        }

        /// <summary> Applyボタン: モデルに設定して保存し、戻る </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The decimal values are truncated to int; both controls allow 0 to 3600.
            model.SearchInterfaceTimeout = (int)numInterfaceTimeout.Value;
            model.SearchDeviceTimeout = (int)numDeviceTimeout.Value;
            var level = (LogLevel)cmbLogLevel.SelectedItem;
            model.SetLogLevel(level);
            // This is set before SaveSettings, whose Settings.Save call then stores the level too.
            Settings.Default.LogLevel = level;
            form.SaveSettings();
            form.PopPanel();
        }

        /// <summary> Backボタン: 設定を変えずに戻る </summary>
        private void btnSettingBack_Click(object sender, EventArgs e)
        {
            form.PopPanel();
        }
    }
}
