/*
 * End-to-end tests of the main window, FormFunctionTest, driven through its buttons, menus and
 * modal dialogs. Before opening the window, the tests write Printers.xml with at most one printer
 * and set Program.ProgramType from the first argument. StandIn.Mark and StandIn.Log then pick out
 * only the commands the printer on StandIn.Port logged during one action. TearDown closes every
 * open form, restores the UI culture and switches the printer back to protocol 0. This way no test
 * inherits another test's windows, language or protocol.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRITETO.ControlsInfo.Res;
using BRITETO.PrintData;
using BRITETO.Printer.FunctionSimple;
using BRITETO.PrinterSetting;
using BRITETO.ProvideBase;
using NUnit.Framework;
using ZaldeVia.DealerFunctionImpl;

namespace BRITETO.Tests
{
    /// <summary>
    /// The main window's jobs, through FormFunctionTest as Program makes it, against the stand-ins.
    /// </summary>
    [TestFixture, RequiresSTA]
    public class ProgramTests
    {
        /// <summary>
        /// This is the same formula the list control uses for its file, so tests can rewrite the
        /// very file it reads.
        /// </summary>
        public static readonly string PrintersFile = Path.Combine(Path.GetDirectoryName(typeof(ucPrinterListWithConfigure).Assembly.Location), "Printers.xml");

        private FormFunctionTest form;
        private CultureInfo culture;

        [SetUp]
        public void SaveCulture()
        {
            // Saved per test because HelpOpensThePageOfTheLanguage switches the thread to zh-CN.
            this.culture = Thread.CurrentThread.CurrentUICulture;
        }

        [TearDown]
        public void CloseAll()
        {
            // ToArray copies the collection first, because closing a form removes it from
            // Application.OpenForms while the loop walks it.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                open.Close();
            Thread.CurrentThread.CurrentUICulture = this.culture;
            // Protocol 0 is the state the other tests assume; tests that switch to 1 rely on this
            // to switch back.
            StandIn.SetProtocol(0);
        }

        private static void WritePrinterList(string model, string port)
        {
            ucPrinterListWithConfigure list = new ucPrinterListWithConfigure();
            // The constructor may already have loaded the old file, so its rows are cleared before
            // writing; a null model writes an empty list.
            list.dtPrinters.Rows.Clear();
            if (model != null)
                list.dtPrinters.Rows.Add("1", model, port, 9600);
            list.dtPrinters.WriteXml(PrintersFile, XmlWriteMode.WriteSchema);
        }

        private FormFunctionTest OpenAt(string model, string port, params string[] args)
        {
            // Only one main window is kept open at a time.
            if (this.form != null)
                this.form.Close();
            WritePrinterList(model, port);
            // ProgramType is set before the form is built: to the first argument, or to null when
            // there is none.
            Program.ProgramType = args.Length > 0 ? args[0] : null;
            this.form = new FormFunctionTest(args);
            this.form.Show();
            // DoEvents lets the new window finish its pending start-up messages before the test
            // works it.
            Application.DoEvents();
            return this.form;
        }

        private FormFunctionTest Open(string model, params string[] args)
        {
            return this.OpenAt(model, StandIn.Port, args);
        }

        private static void Menu(Form window, string name)
        {
            // Only the drop-down items of the top-level menus are searched. The first item with
            // the name is clicked, and a name that isn't found does nothing.
            foreach (ToolStripMenuItem menu in window.MainMenuStrip.Items)
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Name == name)
                    {
                        item.PerformClick();
                        return;
                    }
        }

        private string[] ClickAndLog(string button)
        {
            // The log length is taken before the click, so only lines caused by this click come
            // back.
            int mark = StandIn.Mark();
            StandIn.Click(this.form, button);
            return StandIn.Log(mark);
        }

        private void AssertModeButtons(bool learnFlag, bool idsn, params string[] args)
        {
            this.Open("KM-100", args);
            // The arguments serve as the assertion message, so a failure shows which case broke.
            Assert.AreEqual(learnFlag, StandIn.Find<Button>(this.form, "btnCLSLearnFlag").Visible, string.Join(" ", args));
            Assert.AreEqual(idsn, StandIn.Find<Button>(this.form, "btnIDSN").Visible, string.Join(" ", args));
        }

        [Test]
        public void ModeArgumentsShowTheirButtons()
        {
            this.AssertModeButtons(false, false);
            this.AssertModeButtons(true, false, "-Factory");
            this.AssertModeButtons(false, true, "-Dealer");
            // Lower-case -factory shows neither button, because the argument match is
            // case-sensitive.
            this.AssertModeButtons(false, false, "-factory");
        }

        [Test]
        public void PrintConfigurationSendsTheSelfTestOfTheProtocol()
        {
            this.Open("TP801");
            // In protocol 0 the configuration print logs SELFTEST; once the printer is in protocol
            // 1, an LPQ58 logs ESC SELFTEST instead.
            CollectionAssert.Contains(this.ClickAndLog("btnPrintConfigInfo"), "SELFTEST");
            StandIn.SetProtocol(1);
            this.Open("LPQ58");
            CollectionAssert.Contains(this.ClickAndLog("btnPrintConfigInfo"), "ESC SELFTEST");
        }

        private string[] PrintText(string text)
        {
            // Opens Print Text, fills in the modal FormPrintTextTest from a timer and prints,
            // returning what the printer logged in the meantime.
            int mark = StandIn.Mark();
            StandIn.Work<FormPrintTextTest>(() => StandIn.Click(this.form, "btnPrintText"), f =>
            {
                StandIn.Find<TextBox>(f, "txtText").Text = text;
                StandIn.Click(f, "btnPrint");
            });
            return StandIn.Log(mark);
        }

        [Test]
        public void PrintTextSendsEscOrTscForm()
        {
            StandIn.SetProtocol(1);
            this.Open("LPQ58");
            CollectionAssert.Contains(this.PrintText("你好"), "ESC TEXT 你好");
            StandIn.SetProtocol(0);
            this.Open("KM-100");
            string[] log = this.PrintText("标签");
            // In TSC mode the text goes out in a TEXT line with its layout, followed by a separate
            // PRINT 1; in ESC mode a single ESC TEXT line is enough.
            CollectionAssert.Contains(log, "TEXT 10,10,\"TSS24.BF2\",0,1,1,\"标签\"");
            CollectionAssert.Contains(log, "PRINT 1");
        }

        private string[] Settings(string model, Type expected, Action<FormSetting> work, params string[] args)
        {
            // Opens the window for the model, opens the parameter form, runs work on it and clicks
            // Set, then returns the logged commands.
            this.Open(model, args);
            int mark = StandIn.Mark();
            StandIn.Work<FormSetting>(() => StandIn.Click(this.form, "btnParameterSetting"), f =>
            {
                // The type comparison is exact, so a FormSetting_118 doesn't pass where
                // FormSetting_106B is expected.
                Assert.AreEqual(expected, f.GetType(), model);
                work(f);
                StandIn.Click(f, "btnSet");
            });
            return StandIn.Log(mark);
        }

        [Test]
        public void ParameterSettingsFormFollowsTheModelAndSendsTheValues()
        {
            string[] log = this.Settings("TP801", typeof(FormSetting), f =>
            {
                StandIn.Find<NumericUpDown>(f, "numSpeed").Value = 6;
                StandIn.Find<NumericUpDown>(f, "numDensity").Value = 12;
            });
            CollectionAssert.IsSubsetOf(new[] { "ZZZSETSPEED6", "ZZZSETDENSITY12" }, log);
            log = this.Settings("KM-100", typeof(FormSetting_106B), f => { });
            // The KM-100 form is left unchanged, so these are the values it sends by default.
            CollectionAssert.IsSubsetOf(new[] { "ZZZSETSPEED4", "ZZZSETDENSITY8", "ZZZSETLABEL60,40,2" }, log);
            // 118 can be entered only because FormSetting_118 raises numWidth's maximum; the value
            // then appears in the label command.
            log = this.Settings("KM-118", typeof(FormSetting_118), f => StandIn.Find<NumericUpDown>(f, "numWidth").Value = 118);
            CollectionAssert.Contains(log, "ZZZSETLABEL118,40,2");
        }

        [Test]
        public void OnlyTheFactoryChangesTheProtocol()
        {
            // With -Factory the protocol box is usable, and index 1 sends ZZZSETPROTOCOL1, which
            // switches the printer.
            string[] log = this.Settings("KM-100", typeof(FormSetting_106B), f => StandIn.Find<ComboBox>(f, "cboProtocol").SelectedIndex = 1, "-Factory");
            CollectionAssert.Contains(log, "ZZZSETPROTOCOL1");
            // Switching the printer back first makes the second window start under protocol 0.
            StandIn.SetProtocol(0);
            log = this.Settings("KM-100", typeof(FormSetting_106B), f =>
            {
                // Without -Factory the box is disabled; setting its index in code still works, yet
                // no protocol command is sent.
                Assert.IsFalse(StandIn.Find<ComboBox>(f, "cboProtocol").Enabled);
                StandIn.Find<ComboBox>(f, "cboProtocol").SelectedIndex = 1;
            });
            Assert.IsFalse(log.Any(line => line.StartsWith("ZZZSETPROTOCOL")));
        }

        [Test]
        public void StartPaperLearningSendsLearn()
        {
            this.Open("KM-100");
            CollectionAssert.Contains(this.ClickAndLog("btnStartLearn"), "ZZZLEARN");
        }

        [Test]
        public void ClearLearnFlagSendsClear()
        {
            this.Open("KM-100", "-Factory");
            int mark = StandIn.Mark();
            // The Clear Learn Flag button is visible only with -Factory, and PerformClick does
            // nothing on a hidden button, so the window is opened with that argument.
            StandIn.Work<FormCLSLearnFlag>(() => StandIn.Click(this.form, "btnCLSLearnFlag"), f => StandIn.Click(f, "btnClear"));
            CollectionAssert.Contains(StandIn.Log(mark), "ZZZCLSLEARN");
        }

        [Test]
        public void DealerWritesIdAndSnAndOthersCannot()
        {
            this.Open("KM-100", "-Dealer");
            string id = null, sn = null;
            StandIn.Work<FormSetingIDSN_Dealer>(() => StandIn.Click(this.form, "btnIDSN"), f =>
            {
                // The dealer form fills in txtID as it opens.
                Assert.IsNotEmpty(StandIn.Find<TextBox>(f, "txtID").Text);
                StandIn.Find<TextBox>(f, "txtID").Text = "ID7788";
                StandIn.Find<TextBox>(f, "txtSN").Text = "SN7788";
                StandIn.Click(f, "btnWrite");
                // txtID is emptied before Read, so the value checked afterwards comes from the
                // printer and not from the box.
                StandIn.Find<TextBox>(f, "txtID").Text = "";
                StandIn.Click(f, "btnRead");
                id = StandIn.Find<TextBox>(f, "txtID").Text;
                sn = StandIn.Find<TextBox>(f, "txtSN").Text;
            });
            Assert.AreEqual("ID7788", id);
            Assert.AreEqual("SN7788", sn);

            // A FormSetingIDSN_Dealer built directly, rather than through the window's IDSN
            // button, sends nothing on Write.
            FormSetingIDSN_Dealer customer = new FormSetingIDSN_Dealer();
            customer.SetPrinter(StandIn.Printer("KM-100"));
            int mark = StandIn.Mark();
            customer.DoAction(FormSetingIDSN_Dealer.Action.Write);
            CollectionAssert.IsEmpty(StandIn.Log(mark));
        }

        [Test]
        public void FirmwareUpdateEntersDfuModeAndStartsTheUpdater()
        {
            this.Open("KM-100");
            // The program looks for the updater under its current directory; its start runs from stubs/.
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs");
            int mark = StandIn.Mark();
            // The click logs ZZZDFUMODE to the printer and then starts the updater, whose start
            // message is caught on standard output.
            string output = StandIn.Stdout(() => StandIn.Click(this.form, "btnFWUpdate"), "Dfu Update Tool started");
            CollectionAssert.Contains(StandIn.Log(mark), "ZZZDFUMODE");
            StringAssert.Contains("Dfu Update Tool started", output);
        }

        [Test]
        public void PrinterInfoShowsWhatThePrinterAndDriverTell()
        {
            // The journey counter is read directly first, because the window shows a figure
            // derived from it.
            BasePrinter printer = StandIn.Printer("KM-100");
            printer.WriteCommand("ZZZGETJOURNEY");
            byte[] counter = new byte[4];
            printer.ReadData(ref counter, 0, 4);
            printer.ClosePort();
            // The four bytes are combined most significant first; for example, 0,0,1,0 gives 256.
            long journey = counter[0] << 24 | counter[1] << 16 | counter[2] << 8 | counter[3];

            this.Open("KM-100");
            StandIn.Find<TabControl>(this.form, "tabPrinter").SelectedIndex = 1;
            Application.DoEvents();
            // The label shows journey * 3 / 1000 with up to two decimals; for example, 256 gives
            // 0.768, which is shown as "0.77".
            Assert.AreEqual((journey * 3 / 1000m).ToString("0.##"), StandIn.Find<Label>(this.form, "lblPrintLength").Text);
            Assert.AreEqual("2.1.0.3", StandIn.Find<Label>(this.form, "lblDriverVer").Text);
            Assert.AreEqual("V 1.2.3", StandIn.Find<Label>(this.form, "lblFirmwareVer").Text);
            Assert.AreEqual("2017-01-23", StandIn.Find<Label>(this.form, "lblProduceDate").Text);
        }

        [Test]
        public void ChineseReopensTheWindowInChinese()
        {
            WritePrinterList("KM-100", StandIn.Port);
            FormFunctionTest first = null;
            string title = null, button = null;
            int ticks = 0;
            // The timer is started before Program.Main, so its ticks run while Main is pumping
            // messages. It finds the visible main window and picks Chinese from the menu. It then
            // waits for a different FormFunctionTest and reads that window's title and button.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                FormFunctionTest shown = Application.OpenForms.OfType<FormFunctionTest>().FirstOrDefault(f => f.Visible);
                // After 50 ticks, about 10 s at 200 ms, any visible window is closed, so a window
                // that never reopens still lets Main return.
                if (++ticks > 50 && shown != null)
                    shown.Close();
                if (shown == null)
                    return;
                if (first == null)
                {
                    first = shown;
                    Menu(first, "chineseToolStripMenuItem");
                }
                else if (shown != first)
                {
                    timer.Stop();
                    title = shown.Text;
                    button = StandIn.Find<Button>(shown, "btnPrintConfigInfo").Text;
                    shown.Close();
                }
            };
            timer.Start();
            // The timer is disposed only after Main returns, that is, once its windows have
            // closed.
            Program.Main(new string[0]);
            timer.Dispose();
            Assert.AreEqual("打印机工具 V1.0.0.0", title);
            Assert.AreEqual("打印配置信息", button);
        }

        [Test]
        public void HelpOpensThePageOfTheLanguage()
        {
            this.Open("KM-100");
            // The help path follows CurrentUICulture: en-US under the test's starting culture and
            // zh-CN after the switch.
            StringAssert.Contains("/Help/en-US.txt", StandIn.Stdout(() => Menu(this.form, "helpDocumentationToolStripMenuItem"), "en-US.txt"));
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
            StringAssert.Contains("/Help/zh-CN.txt", StandIn.Stdout(() => Menu(this.form, "helpDocumentationToolStripMenuItem"), "zh-CN.txt"));
        }

        [Test]
        public void AboutShowsProductAndVersion()
        {
            this.Open("KM-100");
            Menu(this.form, "aboutToolStripMenuItem");
            // Single fails the test unless exactly one about form is open.
            FormPrinterTestAbout about = Application.OpenForms.OfType<FormPrinterTestAbout>().Single();
            Assert.AreEqual("Printer Utility", StandIn.Find<Label>(about, "lblProduct").Text);
            StringAssert.Contains("1.0.0.0", StandIn.Find<Label>(about, "lblVersion").Text);
        }

        [Test]
        public void NoPrinterOrBadPortIsReported()
        {
            // A null model writes an empty list, so no printer is selected and the first message
            // appears.
            this.Open(null);
            Assert.AreEqual("Please choose a printer.", StandIn.Message(() => StandIn.Click(this.form, "btnPrintConfigInfo")));
            // An unopenable path gives the port message instead.
            this.OpenAt("KM-100", "/nonexistent/ttyS9");
            Assert.AreEqual("The port cannot be opened. Please choose another port.", StandIn.Message(() => StandIn.Click(this.form, "btnPrintConfigInfo")));
        }
    }
}
