/*
 * Starts the application with visual styles and GDI+ text rendering off, then runs the main form
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace UpdUUCS
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
