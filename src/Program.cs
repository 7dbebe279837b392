/*
 * Starts the application: enables visual styles, sets the default text rendering and runs
 * TrimingForm until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Triming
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
            Application.Run(new TrimingForm());
        }
    }
}
