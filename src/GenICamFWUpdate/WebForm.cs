using System;
using System.Windows.Forms;

namespace GenICamFWUpdate
{
    /// <summary> ウェブページ表示ウィンドウ (ReleaseNotesURL) </summary>
    public partial class WebForm : Form
    {
        public WebForm()
        {
            InitializeComponent();
        }

        public void OpenURL(string url)
        {
            Text = url;
            browser.Navigate(url);
        }

        /// <summary> Closing only hides the window, so that MainPanel can show it again. </summary>
        private void WebForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
