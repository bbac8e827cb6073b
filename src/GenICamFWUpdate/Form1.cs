/*
 * Hosts the updater window: builds the FirmUpdate model from saved settings, creates the three
 * panels, and shows one panel at a time through a stack whose top is the visible panel.
 * DoBackground runs work on a pool thread with that panel disabled. The status methods can be
 * called from that thread because each change is marshalled to the UI thread. Abort only sets a
 * flag, which the worker reads through CancelRequest.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using GenICamFWUpdate.Properties;
using RalreRen;

namespace GenICamFWUpdate
{
    public partial class Form1 : Form
    {
        /// <summary> データモデル </summary>
        public FirmUpdate Model { get; private set; }

        public MainPanel MainPanel { get; private set; }
        public UpdatePanel UpdatePanel { get; private set; }
        public SettingPanel SettingPanel { get; private set; }

        /// <summary> Abortボタンで要求された中断 (worker threadから読む) </summary>
        public bool CancelRequest { get { return cancelRequest; } }
        /// <summary>
        /// volatile so that a write made on the UI thread is seen by a worker reading
        /// CancelRequest, without any locking.
        /// </summary>
        private volatile bool cancelRequest;

        /// <summary> 表示中のパネル (先頭) と戻り先 </summary>
        private readonly Stack<ISubPanel> panels = new Stack<ISubPanel>();

        public Form1()
        {
            InitializeComponent();

            // The model comes first: MainPanel reads it in its constructor.
            var settings = Settings.Default;
            Model = new FirmUpdate(settings.LogLevel);
            Model.TransportFile = settings.TransportFile;
            Model.UpdateFileDir = settings.UpdateFileDir;
            Model.SearchInterfaceTimeout = settings.SearchInterfaceTimeout;
            Model.SearchDeviceTimeout = settings.SearchDeviceTimeout;

            MainPanel = new MainPanel(this);
            UpdatePanel = new UpdatePanel(this);
            SettingPanel = new SettingPanel(this);
            // Every panel is docked to fill panelMain and starts hidden; only PushPanel makes one
            // visible, and it hides the previous top first, so just the top of the stack shows.
            foreach (UserControl panel in new UserControl[] { MainPanel, UpdatePanel, SettingPanel })
            {
                panel.Dock = DockStyle.Fill;
                panel.Visible = false;
                panelMain.Controls.Add(panel);
            }
            PushPanel(MainPanel);
        }

        /// <summary> 保存された設定の復元: producer, カメラ, 更新ファイル </summary>
        private async void Form1_Load(object sender, EventArgs e)
        {
            // The searches are awaited in turn, so the update-file search starts only after any
            // device search has ended.
            if (Model.TransportFile != "")
            {
                MainPanel.OpenTransport(Model.TransportFile);
                await MainPanel.SearchDevices();
            }
            if (Model.UpdateFileDir != "")
            {
                await MainPanel.SearchUpdateFiles(Model.UpdateFileDir);
            }
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
            Model.Dispose();
        }

        /// <summary> 設定保存 (log level は SettingPanel が Settings に置く) </summary>
        public void SaveSettings()
        {
            var settings = Settings.Default;
            settings.TransportFile = Model.TransportFile;
            settings.UpdateFileDir = Model.UpdateFileDir;
            settings.SearchInterfaceTimeout = Model.SearchInterfaceTimeout;
            settings.SearchDeviceTimeout = Model.SearchDeviceTimeout;
            settings.Save();
        }

        public void ShowError(string message, Result result)
        {
            MessageBox.Show(this, message + "\r\n" + result, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary> 更新リストがあれば、消してよいか尋ねる </summary>
        public bool CheckForClearUpdateList()
        {
            // With no update list there is nothing to lose, so the caller may go on without
            // asking.
            if (!Model.CheckUpdateListExists())
            {
                return true;
            }
            return MessageBox.Show(this, "The update list will be cleared. Continue?", Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #region Status (any thread)

        public void ShowStatus(string text)
        {
            onUIThread(() => labStatus.Text = text);
        }

        public void ShowStatusFormat(string format, params object[] args)
        {
            ShowStatus(string.Format(format, args));
        }

        /// <summary> -1 shows a running bar of unknown length. </summary>
        public void ShowPercent(int percent)
        {
            onUIThread(() =>
            {
                // Any negative value acts like -1 and sets Value to 0; for example, 40 gives
                // blocks filled to 40 of the bar's default 0 to 100 range.
                progress.Style = (percent < 0) ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
                progress.Value = Math.Max(percent, 0);
            });
        }

        public void ShowAbort()
        {
            // The flag is cleared before the button shows, so a click from an earlier job cannot
            // cancel the new one.
            cancelRequest = false;
            onUIThread(() => btnAbort.Visible = true);
        }

        public void HideAbort()
        {
            onUIThread(() => btnAbort.Visible = false);
        }

        /// <summary>
        /// A worker waits until the UI thread has shown it, so nothing it shows lands after what
        /// DoBackground shows at the end.
        /// </summary>
        private void onUIThread(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            cancelRequest = true;
        }

        #endregion

        /// <summary>
        /// Runs the action off the UI thread, with the shown panel disabled until it ends.
        /// </summary>
        public async Task DoBackground(Action action)
        {
            // The panel is taken before the await, so the same panel is re-enabled even if the
            // stack changes meanwhile.
            var panel = panels.Peek();
            panel.SetEnable(false);
            try
            {
                await Task.Run(action);
            }
            finally
            {
                // The finally block resets the panel, the status text and the bar whether the
                // action ends normally or throws; an exception then surfaces from the awaited
                // task.
                panel.SetEnable(true);
                ShowStatus("Ready");
                ShowPercent(0);
            }
        }

        #region Panels

        public void PushPanel(ISubPanel panel)
        {
            if (panels.Count > 0)
            {
                panels.Peek().Visible = false;
            }
            panels.Push(panel);
            panel.Visible = true;
            // OnExpose runs on every show, so a panel can refresh its controls each time it comes
            // back.
            panel.OnExpose();
        }

        /// <summary> 前のパネルに戻る </summary>
        public void PopPanel()
        {
            // Needs at least two panels on the stack. Example: with [Setting, Main], Setting is
            // popped and hidden, then Main is popped and pushed again, so Main is shown and its
            // OnExpose runs again.
            panels.Pop().Visible = false;
            PushPanel(panels.Pop());
        }

        #endregion
    }
}
