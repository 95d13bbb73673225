using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BRITETO.EntLib.Ports;
using BRITETO.Printer;
using BRITETO.ProvideBase;
using NUnit.Framework;

namespace BRITETO.Tests
{
    /// <summary>
    /// The stand-in printer that Tests/run starts, and ways to work the windows as a person does.
    /// </summary>
    static class StandIn
    {
        public static string Port
        {
            get { return Environment.GetEnvironmentVariable("PRINTER_PORT"); }
        }

        public static BasePrinter Printer(string model)
        {
            BasePrinter printer = PrinterUtility.CreatePrinterObject(model);
            printer.SetPortsettings(new ComPortSettings(Port, 9600));
            return printer;
        }

        /// <summary>Switches the stand-in's protocol through a printer of our own: 1 = ESC.</summary>
        public static void SetProtocol(int protocol)
        {
            BasePrinter printer = Printer("LPQ58");
            printer.WriteCommand(Command.TSC_SetProtocol + protocol);
            Thread.Sleep(100);
            printer.ClosePort();
        }

        /// <summary>How many lines the stand-in's log has now.</summary>
        public static int Mark()
        {
            return Log(0).Length;
        }

        /// <summary>The lines the stand-in logged after mark.</summary>
        public static string[] Log(int mark)
        {
            Thread.Sleep(200);
            string path = Environment.GetEnvironmentVariable("PRINTER_LOG");
            return File.Exists(path) ? File.ReadAllLines(path).Skip(mark).ToArray() : new string[0];
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>
        /// Runs open, which shows a modal form; a timer started before finds the form, works it
        /// and closes it. Whatever the work throws is thrown here.
        /// </summary>
        public static void Work(Action open, Func<Form, bool> which, Action<Form> work)
        {
            Exception error = null;
            bool done = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && which(f));
                if (form == null)
                    return;
                timer.Stop();
                done = true;
                try { work(form); }
                catch (Exception ex) { error = ex; }
                if (!form.IsDisposed)
                    form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            if (!done)
                Assert.Fail("no form opened");
        }

        public static void Work<T>(Action open, Action<T> work) where T : Form
        {
            Work(open, f => f is T, f => work((T)f));
        }

        /// <summary>The text of the message box that open shows.</summary>
        public static string Message(Action open)
        {
            string text = null;
            Work(open, f => f.GetType().Name == "MessageBoxForm",
                f => text = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
            return text;
        }

        [DllImport("libc")]
        static extern int dup(int fd);

        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        [DllImport("libc")]
        static extern int close(int fd);

        /// <summary>
        /// What the native side (the shell32 stand-in and programs it starts) writes to standard
        /// output while action runs, waiting up to 3 s for expected.
        /// </summary>
        public static string Stdout(Action action, string expected)
        {
            string path = Path.GetTempFileName();
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                int saved = dup(1);
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    action();
                    for (int i = 0; i < 30 && !File.ReadAllText(path).Contains(expected); i++)
                        Thread.Sleep(100);
                }
                finally
                {
                    dup2(saved, 1);
                    close(saved);
                }
            }
            return File.ReadAllText(path);
        }
    }
}
