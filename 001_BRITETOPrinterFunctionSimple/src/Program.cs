/*
 * Starts the WinForms application, keeps the first command-line argument in ProgramType and opens
 * the main window in a loop.
 */
using System;
using System.Windows.Forms;

namespace BRITETO.Printer.FunctionSimple
{
    public static class Program
    {
        /// <summary>
        /// 切换语言后重新打开主窗口
        /// </summary>
        public static bool isRun;

        /// <summary>
        /// 第一个参数：-Factory 或 -Dealer
        /// </summary>
        public static string ProgramType;

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0)
                ProgramType = args[0];
            // Each pass runs a new main window until it closes. While isRun is true a fresh one
            // opens, so isRun must be false for the process to exit.
            do
            {
                Application.Run(new FormFunctionTest(args));
            }
            while (isRun);
        }
    }
}
