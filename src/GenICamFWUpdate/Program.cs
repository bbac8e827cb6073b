/*
 * Starts the Windows Forms application with visual styles and runs Form1 as its main window on an
 * STA thread.
 */
using System;
using System.Windows.Forms;

namespace GenICamFWUpdate
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }

}
