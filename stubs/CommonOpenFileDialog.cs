// Stand-in for CommonOpenFileDialog of the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs),
// which no registry here serves and which calls the Windows shell. It picks folders through
// Windows Forms' FolderBrowserDialog, with the members that MainPanel calls.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonOpenFileDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string InitialDirectory
        {
            get { return dialog.SelectedPath; }
            set { dialog.SelectedPath = value; }
        }

        /// <summary>This stand-in only picks folders.</summary>
        public bool IsFolderPicker { get; set; }

        public string FileName { get { return dialog.SelectedPath; } }

        public CommonFileDialogResult ShowDialog()
        {
            return dialog.ShowDialog() == DialogResult.OK ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
