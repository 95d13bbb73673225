/*
 * Hosts a Windows Forms printer utility with two tabs: one of action buttons that send raw
 * commands to the selected printer or open setting dialogs, and one that reads back driver
 * version, production date, printed length and firmware version. The printer list control supplies
 * the selected model and port settings, and the portChanged flag makes handlers rebuild the
 * BasePrinter and IPort objects lazily on the next action after the selection changes. Model names
 * are normalised into strPrinterName with a trailing comma and searched for in comma-terminated
 * model lists, which decide which protocol probe or command applies. Each handler that talks to
 * the printer opens the port as needed and closes it in a finally block.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using Microsoft.Win32;
using CurrentProvider;
using BRITETO.Printer;
using BRITETO.ControlsInfo;
using BRITETO.ControlsInfo.Res;
using BRITETO.ProvideBase;
using BRITETO.EntLib;
using BRITETO.EntLib.Ports;
using BRITETO.PrintData;
using BRITETO.Printer.FunctionSimple;
using BRITETO.PrinterSetting;
using ZaldeVia;
using ZaldeVia.DealerFunctionImpl;

namespace BRITETO.Printer.FunctionSimple
{
    /// <summary>
    /// 打印机通用工具
    /// </summary>
    public partial class FormFunctionTest : Form
    {
        private int intBtnHight = 46;//按钮的高 
        private int intTop = 10;//第一个按钮的TOP
        private int intLeft = 27;//第一列的LEFT
        private int intTwoLeft = 240;//第二列的LEFT
        /// <summary>
        /// Protocol found by CapESC for the selected model: -1 when the model is not in
        /// HaveTwoProtocol, otherwise whatever IsESCProtocol reports; the value 1 picks the first
        /// command sequence for printing configuration info, and the value is also handed to the
        /// print-text dialog.
        /// </summary>
        public int IsESC=-1;//记录当前打印机的协议

        /// <summary>
        /// Replaced by SetCurrentPrinter whenever portChanged is true and null until the first
        /// action, so handlers call SetCurrentPrinter before touching it.
        /// </summary>
        private BasePrinter printer ;
        private int intBtnTestIdx = 0;//测试的按钮总数
        private int intBtnSettingIdx = 0;//设置功能按钮总数
        /// <summary>
        /// Holds the model part of the list text plus a trailing comma, e.g. "ABC | COM1" becomes
        /// "ABC,", so it can be searched for in the comma-terminated lists below.
        /// </summary>
        private string strPrinterName = "";//打印机名字
        private bool isCustomer = true;
        /// <summary>
        /// Starts true so the first action builds the printer and port; PrinterListChanged sets it
        /// again and SetCurrentPort clears it.
        /// </summary>
        private bool portChanged = true;

        /// <summary>
        /// isFactory and isDealer are derived from Program.ProgramType in the argument constructor
        /// and decide which restricted buttons the Load handler shows.
        /// </summary>
        private bool isFactory = false;
        private bool isDealer = false;
        private bool isTechnical = false;
        private bool isRAD = false;
        private bool isSupportBidi = false;

        /// <summary>
        /// A second port object built from the same settings as the printer; it carries the error
        /// handler and receive buffer, and Do closes it and turns off asynchronous receiving in its
        /// finally block.
        /// </summary>
        private IPort currentPort;
        /// <summary>
        /// Accumulated by DataReceivedAction and reset to null whenever a new port is created.
        /// </summary>
        private byte[] dataReceived;

        //支持2种协议
        private string HaveTwoProtocol = "LPQ58,LPQ80,LP58B,L-2,L-3,";
        /// <summary>
        /// Models that are sent the ASCII DFU-mode command before the update tool is launched.
        /// </summary>
        private string TSC_DFU_Command = "HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-118,KM-100S,SP2430,L-5,TP-44,ELP-108ES,HTP-108K,";
        /// <summary>
        /// Models queried for printed length on the info tab.
        /// </summary>
        private string TSC_GetJourney_Command = "HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-118,KM-100S,SP2430,L-5,TP-44,ELP-108ES,HTP-108K,";
        /// <summary>
        /// Models queried for firmware version on the info tab.
        /// </summary>
        private string TSC_GetVersion_Command = "HLP106A,HLP106B,HLP106D,HLP106E,LW-888,QR-580,KM-100,KM-118,KM-100S,SP2430,L-5,TP-44,ELP-108ES,HTP-108K,";

        #region 功能初始化
        /// <summary>
        /// Subscribes to selection changes, resets Program.isRun to false, and appends the
        /// executing assembly's version to the title loaded from resources.
        /// </summary>
        public FormFunctionTest()
        {
            InitializeComponent();
            this.ucPrinterListWithConfigure1.PrinterListChanged += new EventHandler(PrinterListChanged);
            Program.isRun = false;
            this.Text += System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Role flags are only derived when arguments were passed; the comparison reads
        /// Program.ProgramType rather than args itself, so both flags stay false otherwise.
        /// </summary>
        public FormFunctionTest(string[] args)
            : this()
        {
            if (args != null && args.Length > 0)
            {
                this.isFactory = (Program.ProgramType == "-Factory");
                this.isDealer = (Program.ProgramType == "-Dealer");
            }
        }

        #endregion

        /// <summary>
        /// 所有按键的处理总入口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Do(object sender, EventArgs e)
        {
            // Shared click handler for the six tab buttons wired to it in InitializeComponent: it
            // checks the selection, rebuilds the printer if the list changed, checks the port and
            // protocol, then branches on which button raised the event. Exceptions go to
            // ExceptionHandler, and the finally block closes both the printer port and
            // currentPort, also after an early return.
            try
            {
                if (!this.ucPrinterListWithConfigure1.SelectedPrinter())
                {
                    MessageBox.Show(MyResources.choicePrinter);
                    return;
                }

                // Rebuilds only when the selection changed since the last action; this also
                // replaces currentPort.
                if (this.portChanged)
                {
                    this.SetCurrentPrinter();
                }

                string printerid = this.ucPrinterListWithConfigure1.lstPrinter.SelectedValue.ToString().Trim();
                // Finds the selected row by ID, doubling single quotes so the value stays a valid
                // DataTable filter literal; indexing [0] throws when no row matches, which the
                // catch reports.
                DataRow drPrinter = this.ucPrinterListWithConfigure1.dtPrinters.Select("ID='" + printerid.Replace("'", "''") + "'")[0];
                this.isSupportBidi = this.printer.SupportBidi;

                // Stops before anything is sent when the configured port cannot be claimed; the
                // finally block still runs.
                if (!this.printer.CanClaimPort)
                {
                    MessageBox.Show(MyResources.choiceCom);
                    return;
                }
                // Must follow SetCurrentPrinter because dual-protocol models are probed on the
                // printer object; the result chooses the byte sequence below.
                this.CapESC();

                if (sender == this.btnPrintConfigInfo) //打印配置信息
                {
                    if (!this.printer.IsPortOpen)
                        this.printer.OpenPort();
                    byte[] data;
                    // IsESC of 1 selects the 7-byte sequence; any other value, including -1 for
                    // single-protocol models, selects the 10-byte sequence.
                    if (IsESC == 1)
                        data = new byte[7] { 0x1d, 0x28, 0x41, 0x02, 0x00, 0x00, 0x02 };
                    else
                        data = new byte[10] { 0x53, 0x45, 0x4C, 0x46, 0x54, 0x45, 0x53, 0x54, 0x0d, 0x0a };
                    this.printer.WriteData(data, data.Length);
                }
                else if (sender == this.btnIDSN)
                {
                    // The ID/SN dialog needs two-way communication, so printers without
                    // bidirectional support are refused with a message.
                    if (!this.isSupportBidi)
                    {
                        MessageBox.Show(MyResources.JustSupportComPort);
                        return;
                    }
                    FormSetingIDSN_Dealer formSetIDSN = new FormSetingIDSN_Dealer();
                    formSetIDSN.SetPrinter(this.printer);
                    // Any elevated role, including isRAD, opens the dialog in dealer mode; it
                    // reads the current values before being shown.
                    formSetIDSN.IsDealer = (this.isDealer || this.isFactory || this.isRAD);
                    formSetIDSN.DoAction(FormSetingIDSN_Dealer.Action.Read);
                    formSetIDSN.ShowDialog();
                }
                else if (sender == this.btnPrintText)
                {
                    FormPrintTextTest formPT = new FormPrintTextTest();
                    // Hands over the protocol found by CapESC together with the printer.
                    formPT.IsESC = this.IsESC;
                    formPT.SetPrinter(this.printer);
                    formPT.ShowDialog();
                }
                else if (sender == btnCLSLearnFlag)
                {
                    FormCLSLearnFlag formCLSF = new FormCLSLearnFlag();
                    formCLSF.SetPrinter(this.printer);
                    formCLSF.ShowDialog();
                }
                else if (sender == this.btnStartLearn)
                {
                    // Opens the port only if needed and writes a fixed 10-byte command; the
                    // finally block closes it again.
                    if (!this.printer.IsPortOpen)
                        this.printer.OpenPort();
                    byte[] data = new byte[] { 0x5a, 0x5a, 0x5a, 0x4C, 0x45, 0x41, 0x52, 0x4E, 0x0d, 0x0a };
                    this.printer.WriteData(data, data.Length);                
                }
                else if (sender == this.btnParameterSetting)
                {
                    // Matches the raw list text, not strPrinterName, against these model
                    // substrings; a match here wins over the single-model check below, and any
                    // model matching neither gets the generic settings form.
                    if (ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("KM-100") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("KM-100S") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("HLP106A") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("HLP106B") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("HLP106D") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("HLP106E") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("LW-888") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("QR-580") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("SP2430") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("L-5") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("TP-44") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("HTP-108K") != -1 || ucPrinterListWithConfigure1.lstPrinter.Text.IndexOf("ELP-108ES") != -1)
                    {
                        BRITETO.PrinterSetting.FormSetting_106B formS1 = new BRITETO.PrinterSetting.FormSetting_106B();
                        formS1.IsFactory = this.isFactory;
                        // The two model-specific forms also get the printer's TSC_Protocol and the
                        // factory flag; the generic form gets only the printer.
                        formS1.WhichProtocol = this.printer.TSC_Protocol;
                        formS1.SetPrinter(this.printer);
                        formS1.ShowDialog();
                    }
                    else if (strPrinterName.IndexOf("KM-118") != -1)
                    {
                        BRITETO.PrinterSetting.FormSetting_118 formS1 = new BRITETO.PrinterSetting.FormSetting_118();
                        formS1.WhichProtocol = this.printer.TSC_Protocol;
                        formS1.IsFactory = this.isFactory;
                        formS1.SetPrinter(this.printer);
                        formS1.ShowDialog();
                    }
                    else
                    {
                        BRITETO.PrinterSetting.FormSetting formS1 = new BRITETO.PrinterSetting.FormSetting();
                        formS1.SetPrinter(printer);
                        formS1.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Routes any failure raised in the branches above, including a missing row, to the
                // shared handler.
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
            finally
            {
                // Closes whatever port a branch opened, so no action leaves it open.
                if (this.printer != null && this.printer.IsPortOpen)
                    this.printer.ClosePort();

                if (this.currentPort != null)
                {
                    if (this.currentPort.IsOpen)
                        this.currentPort.ClosePort();
                    // Turns asynchronous receiving off again after every action.
                    this.currentPort.ReceiveDataAsync = false;
                }
            }
        }

        private void SetButtonStatus(bool enabled)
        {
            // Enables or disables the whole tab control, and with it every button on both pages.
            this.tabPrinter.Enabled = enabled;
        }

        private void SetCurrentPort()
        {
            // Builds currentPort from the list's current settings, clears the receive buffer and
            // hooks port errors; clearing portChanged here marks both objects current, which is
            // why SetCurrentPrinter calls this after building the printer.
            IPortSettings settings = ucPrinterListWithConfigure1.GetCurrentPortSettings();
            currentPort = PortUtility.CreatePortObjectFromPortSettins(settings);
            dataReceived = null;

            this.currentPort.Error += new EventHandler(port_ErrorReceived);

            this.portChanged = false;
        }

        private void PrinterListChanged(object sender, EventArgs e)
        {
            try
            {
                // Only marks the objects stale; they are rebuilt on the next action, not here.
                portChanged = true;
                // Split('|')[0] keeps the text before the first bar; with no bar the whole text is
                // used.
                strPrinterName = this.ucPrinterListWithConfigure1.lstPrinter.Text.Split('|')[0].Trim()+",";
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessException(this, ex);
            }
        }

        private void SetCurrentPrinter()
        {
            // Creates the printer for the selected type, gives it the port settings and a
            // ReadTimeout of 300, then builds the matching currentPort.
            printer = PrinterUtility.CreatePrinterObject(this.ucPrinterListWithConfigure1.GetCurrentPrinterType());
            printer.SetPortsettings(this.ucPrinterListWithConfigure1.GetCurrentPortSettings());
            printer.ReadTimeout = 300;
            this.SetCurrentPort();
        }

        private void printerDataReceived(BRITETO.EntLib.Ports.DataReceivedEventArgs args)
        {
            // Invoke runs DataReceivedAction on the thread that owns btnQuit and waits for it, so
            // the buffer is only changed there.
            btnQuit.Invoke((MethodInvoker)(() =>
            {
                this.DataReceivedAction(args.BytesReceived);
            }
            ));
        }

        private void DataReceivedAction(byte[] data)
        {
            // When the event carried no bytes, reads up to 16 from currentPort and trims to the
            // count actually read, e.g. a read of 5 yields a 5-byte array.
            byte[] bytesReceived = new byte[16];
            if (data == null || data.Length == 0)
            {
                int c = currentPort.ReadData(bytesReceived, 0, 16);

                data = new byte[c];
                for (int i = 0; i < c; i++)
                {
                    data[i] = bytesReceived[i];
                }
            }

            // The first chunk becomes the buffer as is; later chunks are appended by copying both
            // into a new array, e.g. 3 buffered plus 5 new bytes give 8 bytes with the new ones
            // from index 3.
            if (dataReceived == null)
            {
                dataReceived = data;
            }
            else
            {
                byte[] temp = new byte[dataReceived.Length + data.Length];
                for (int i = 0; i < dataReceived.Length; i++)
                {
                    temp[i] = dataReceived[i];
                }
                for (int i = 0; i < data.Length; i++)
                {
                    temp[dataReceived.Length + i] = data[i];
                }
                dataReceived = temp;
            }
        }

        private void port_ErrorReceived(object sender, EventArgs e)
        {
            // Moves the port's Error event onto the thread that owns the form's controls before
            // reporting it.
            btnQuit.Invoke((MethodInvoker)(() =>
            {
                this.portErrorAction(e);
            }
            ));
        }

        private void portErrorAction(EventArgs e)
        {
            // Wraps a new Exception with the communication message plus the event arguments' text
            // and asks the handler to throw it wrapped.
            ExceptionHandler.ProcessException(this, new ExceptionData(new Exception(), MyResources.communicate
                + e.ToString(), ExceptionAction.ThrowWrappedException));
        }

        #region ESC设置
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 切换语言
        /// <summary>
        /// 设置语言
        /// </summary>
        /// <param name="culture"></param>
        private void CurrentCulture(string culture)
        {
            // Sets both the formatting and UI culture of the current thread, so resource lookups
            // afterwards use the new language; the form then closes with Program.isRun left true,
            // while the constructor resets it to false.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            this.Refresh();
            Program.isRun = true;
            this.Close();
        }
        #endregion

        #region 菜单的响应事件
        //英文
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CurrentCulture("en-US");
        }

        //中文
        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CurrentCulture("zh-CN");
        }

        //文档帮助
        private void helpDocumentationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the current UI culture name, e.g. zh-CN, to pick Help\zh-CN.txt, falling back
            // to en-US.txt when that file does not exist.
            string language = Thread.CurrentThread.CurrentUICulture.Name;
            string helpDir = AppDomain.CurrentDomain.BaseDirectory + "\\Help\\";
            if (!System.IO.File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", language + ".txt")))
                language = "en-US";
            // Opens the file with the Open verb, resolved against helpDir as working directory;
            // show command 1 displays the window normally.
            ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(language + ".txt"), new StringBuilder(""), new StringBuilder(helpDir), 1);
        }

        //关于
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modeless, unlike the setting dialogs, so the main form stays usable.
            FormPrinterTestAbout formAboutBox = new FormPrinterTestAbout();
            formAboutBox.Show();
        }
        #endregion

        #region IDSN 设置

        private void FormFunctionTest_Load(object sender, EventArgs e)
        {
            // Factory mode shows the learn-flag button and dealer mode the ID/SN button;
            // strPrinterName is set here from the initial list text, before any selection change.
            this.btnCLSLearnFlag.Visible = this.isFactory;
            this.btnIDSN.Visible = this.isDealer;
            this.strPrinterName = this.ucPrinterListWithConfigure1.lstPrinter.Text.Split('|')[0].Trim() + ",";
        }

        #endregion

        [DllImport("kernel32.dll")]
        public static extern int WinExec(String exeName, int operType);


        /// <summary>
        /// P/Invoke for ShellExecute passing each string argument as a StringBuilder; returns the
        /// call's int result.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern   int   ShellExecute(IntPtr   hwnd, StringBuilder lpszOp, StringBuilder lpszFile,StringBuilder lpszParams, StringBuilder lpszDir, int  FsShowCmd);

        private void btnFWUpdate_Click(object sender, EventArgs e)
        {
            // Rebuilds the printer if needed and refuses printers without two-way support before
            // anything is sent.
            try
            {
                if (this.portChanged)
                {
                    this.SetCurrentPrinter();
                }

                this.isSupportBidi = this.printer.SupportBidi;

                if (!this.isSupportBidi)
                {
                    MessageBox.Show(MyResources.JustSupportComPort);
                    return;
                }


                byte[] dfuBytesOut = null;

                // Models in the DFU list first get the ASCII text ZZZDFUMODE followed by newline
                // and carriage return; then, as for every other model, the update tool is launched
                // from the FWUpdate folder under the process working directory, not the
                // executable's folder.
                if (this.TSC_DFU_Command.IndexOf(strPrinterName) != -1)
                {
                    dfuBytesOut = Encoding.GetEncoding("ASCII").GetBytes("ZZZDFUMODE\n\r");
                        this.printer.OpenPort();
                        this.printer.WriteData(dfuBytesOut, dfuBytesOut.Length);
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder("Dfu Update Tool"), new StringBuilder(""), new StringBuilder(System.Environment.CurrentDirectory + "\\FWUpdate\\"), 1);
                }
                else
                {
                        ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder("Dfu Update Tool"), new StringBuilder(""), new StringBuilder(System.Environment.CurrentDirectory + "\\FWUpdate\\"), 1);
                }
 
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessException(this, ex);
            }
            finally
            {
                // Closes the port opened for the DFU command; for other models this handler never
                // opens it.
                if (this.printer != null && this.printer.IsPortOpen)
                    this.printer.ClosePort();
            }
        }

        private int CapESC()
        {
            // Only dual-protocol models are probed; others get -1 without any query, and the
            // result is stored in IsESC as well as returned.
            if (this.HaveTwoProtocol.IndexOf(strPrinterName) != -1)
                this.IsESC = printer.IsESCProtocol();
            else
                this.IsESC = -1;
            return this.IsESC;
        }


        private void tabPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears stale values and puts each value label just right of its caption, so the
                // layout follows the caption's actual width.
                lblPrintLength.Text = "";
                lblDriverVer.Text = "";
                lblFirmwareVer.Text = "";
                // The logo shows for any model name containing the letters KM.
                picLogo.Visible = strPrinterName.Contains("KM");
                lblPrintLength.Left = lblPrintLengthText.Left + lblPrintLengthText.Width;
                lblDriverVer.Left = lblDriverVerText.Left + lblDriverVerText.Width;
                lblFirmwareVer.Left = lblFirmwareVerText.Left + lblFirmwareVerText.Width;

                // Index 1 is tabPInfo, the second page added in InitializeComponent; selecting the
                // settings tab does no I/O.
                if (this.tabPrinter.SelectedIndex == 1)
                {
                    // Get the PC driver version.
                    lblDriverVer.Text = MyResources.ReciveDataError;
                    // Reads the Version value of a fixed key under HKLM\SOFTWARE; the label keeps
                    // the error text set above when the key is absent.
                    RegistryKey Software = Registry.LocalMachine.OpenSubKey("SOFTWARE");
                    RegistryKey driverKey = Software.OpenSubKey("ZALVERIX-108K");
                    Software.Close();
                    if (driverKey != null)
                    {
                        lblDriverVer.Text = driverKey.GetValue("Version").ToString();
                        driverKey.Close();
                    }
                    // Get the printer parameter.
                    if (this.portChanged)
                    {
                        this.SetCurrentPrinter();
                    }

                    this.isSupportBidi = this.printer.SupportBidi;

                    if (!this.printer.CanClaimPort)
                    {
                        MessageBox.Show(MyResources.choiceCom);
                        return;
                    }

                    if (!this.isSupportBidi)
                    {
                        MessageBox.Show(MyResources.JustSupportComPort);
                        return;
                    }

                    // Get Produce Date.
                    lblProduceDate.Text = this.GetProduceDate();

                    byte[] bytesOut = null;
                    // Get the printer length and return value first four byte.
                    if (this.TSC_GetJourney_Command.IndexOf(strPrinterName) != -1)
                    {
                        // Sends ZZZGETJOURNEY as ASCII, waits 20 ms for the reply, then reads up
                        // to 4 bytes.
                        bytesOut = Encoding.GetEncoding("ASCII").GetBytes("ZZZGETJOURNEY\n\r");
                        this.printer.OpenPort();
                        this.printer.WriteData(bytesOut, bytesOut.Length);
                        Thread.Sleep(20);
                        byte[] readData = new byte[4];
                        if (printer.ReadData(ref readData, 0, 4) > 0)      // Receive data OK, one to four bytes.
                        {
                            // Treats the four bytes as a big-endian count, divides by 10 with
                            // integer truncation, multiplies by 3, and shows the result divided by
                            // 100; e.g. bytes 0,0,0x27,0x10 give 10000, then 1000, then 3000,
                            // shown as 30 with the unit label placed after it.
                            long printLength = readData[0] * 256 * 256 * 256 + readData[1] * 256 * 256 + readData[2] * 256 + readData[3];
                            printLength = printLength / 10 * 3;
                            lblPrintLength.Text = (printLength/100.0f).ToString();
                            lblM.Visible = true;
                            lblM.Left = lblPrintLength.Left + lblPrintLength.Width;
                        }
                        else
                        {
                            lblM.Visible = false;
                            lblPrintLength.Text = MyResources.ReciveDataError;
                        }
                    }

                    byte[] bytesOut2 = null;
                    // Get the printer Firmware version.
                    if (this.TSC_GetVersion_Command.IndexOf(strPrinterName) != -1)
                    {
                        // Same send, wait and read pattern with ZZZGETVERSION.
                        bytesOut2 = Encoding.GetEncoding("ASCII").GetBytes("ZZZGETVERSION\n\r");
                        this.printer.OpenPort();
                        this.printer.WriteData(bytesOut2, bytesOut2.Length);
                        Thread.Sleep(20);
                        byte[] readData = new byte[4];
                        int len = printer.ReadData(ref readData, 0, 4);   // Receive data OK, three or four bytes.
                        // Three bytes are shown as three dotted numbers, e.g. 1,2,3 gives V 1.2.3;
                        // a fourth nonzero byte appends a suffix, and any other count shows the
                        // error text.
                        if (len == 3)
                        {
                            lblFirmwareVer.Text = "V " + readData[0] + "." + readData[1] + "." + readData[2];
                        }
                        else if (len == 4)
                        {
                            lblFirmwareVer.Text = "V " + readData[0] + "." + readData[1] + "." + readData[2];
                            if (readData[3] != 0)
                            {
                                lblFirmwareVer.Text += " Bate";
                            }
                        }
                        else
                        {
                            lblFirmwareVer.Text = MyResources.ReciveDataError;
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ProcessException(this, ex);
            }
            finally
            {
                // Closes the port opened by either query, also after the early returns above.
                if (this.printer != null && this.printer.IsPortOpen)
                    this.printer.ClosePort();       
            }
        }

        private string GetProduceDate()
        {
            // Strips NUL characters from the reply and needs at least 8 characters; only the last
            // 8 are used, whose first two digits give the year in 2000-2099 and next two the week
            // number. int.Parse throws on non-digits, which the caller's catch reports.
            string producedate = printer.GetPrinterAnyInfo(Command.TSC_GetProduceDate).Replace("\0","");

            if (producedate.Length < 8)
                return MyResources.ReciveDataError;

            producedate = producedate.Substring(producedate.Length - 8);

            string week = producedate.Substring(2, 2);
            string year = "20" + producedate.Substring(0, 2);

            // Week 1 is reported as January 1 whatever its weekday.
            if (int.Parse(week) == 1)
            {
                return year + "-01-01";
            }

            // Later weeks add (week-1)*7 days to January 1, e.g. week 10 adds 63 days, then the
            // switch below steps back to the Monday on or before that day, e.g. 6 days when it
            // lands on a Sunday.
            DateTime t = DateTime.Parse(year + "-01-01").AddDays((int.Parse(week) - 1) * 7);

            // DayOfWeek.ToString gives the enum's English names regardless of culture, so the
            // cases match in either language.
            string dayOfTheWeek = t.DayOfWeek.ToString();
            int lastnum = 0;
            switch (dayOfTheWeek)
            {
                case "Monday":
                    lastnum = 0;
                    break;
                case "Tuesday":
                    lastnum = 1;
                    break;
                case "Wednesday":
                    lastnum = 2;
                    break;
                case "Thursday":
                    lastnum = 3;
                    break;
                case "Friday":
                    lastnum = 4;
                    break;
                case "Saturday":
                    lastnum = 5;
                    break;
                case "Sunday":
                    lastnum = 6;
                    break;
            }
            t = t.AddDays(-lastnum);
            return t.ToString("yyyy-MM-dd");
        }

        #region 释放内存
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal of the components container before the base form is
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 代码隐藏区域
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem choiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chineseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Source of the selected printer, its type and port settings, and the PrinterListChanged
        /// event.
        /// </summary>
        private BRITETO.ControlsInfo.Res.ucPrinterListWithConfigure ucPrinterListWithConfigure1;
        private System.Windows.Forms.Button btnFWUpdate;
        private System.Windows.Forms.TabControl tabPrinter;
        private System.Windows.Forms.TabPage tabPSetting;
        private System.Windows.Forms.TabPage tabPInfo;
        private System.Windows.Forms.Button btnPrintText;
        private System.Windows.Forms.Button btnPrintConfigInfo;
        private System.Windows.Forms.Button btnParameterSetting;
        private System.Windows.Forms.PictureBox picLogo;
        private Label lblFirmwareVer;
        private Label lblDriverVer;
        private Label lblPrintLength;
        private Label lblFirmwareVerText;
        private Label lblDriverVerText;
        private Label lblPrintLengthText;
        private System.Windows.Forms.Label lblM;
        private System.Windows.Forms.Button btnCLSLearnFlag;
        private System.Windows.Forms.Button btnStartLearn;
        private System.Windows.Forms.Button btnIDSN;
        private Label lblProduceDate;
        private Label lblProduceDateText;

        /// <summary>
        /// Designer-built layout: the settings tab holds seven buttons, six wired to Do and the
        /// update button to its own handler; the info tab holds the caption and value labels, and
        /// the tab control's SelectedIndexChanged drives the info queries.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFunctionTest));
            this.btnQuit = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.choiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFWUpdate = new System.Windows.Forms.Button();
            this.tabPrinter = new System.Windows.Forms.TabControl();
            this.tabPSetting = new System.Windows.Forms.TabPage();
            this.btnIDSN = new System.Windows.Forms.Button();
            this.btnStartLearn = new System.Windows.Forms.Button();
            this.btnCLSLearnFlag = new System.Windows.Forms.Button();
            this.btnParameterSetting = new System.Windows.Forms.Button();
            this.btnPrintText = new System.Windows.Forms.Button();
            this.btnPrintConfigInfo = new System.Windows.Forms.Button();
            this.tabPInfo = new System.Windows.Forms.TabPage();
            this.lblProduceDate = new System.Windows.Forms.Label();
            this.lblProduceDateText = new System.Windows.Forms.Label();
            this.lblM = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblFirmwareVer = new System.Windows.Forms.Label();
            this.lblDriverVer = new System.Windows.Forms.Label();
            this.lblPrintLength = new System.Windows.Forms.Label();
            this.lblFirmwareVerText = new System.Windows.Forms.Label();
            this.lblDriverVerText = new System.Windows.Forms.Label();
            this.lblPrintLengthText = new System.Windows.Forms.Label();
            this.ucPrinterListWithConfigure1 = new BRITETO.ControlsInfo.Res.ucPrinterListWithConfigure();
            this.menuStrip1.SuspendLayout();
            this.tabPrinter.SuspendLayout();
            this.tabPSetting.SuspendLayout();
            this.tabPInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            resources.ApplyResources(this.btnQuit, "btnQuit");
            this.btnQuit.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.choiceToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // choiceToolStripMenuItem
            // 
            resources.ApplyResources(this.choiceToolStripMenuItem, "choiceToolStripMenuItem");
            this.choiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.chineseToolStripMenuItem});
            this.choiceToolStripMenuItem.Name = "choiceToolStripMenuItem";
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // chineseToolStripMenuItem
            // 
            resources.ApplyResources(this.chineseToolStripMenuItem, "chineseToolStripMenuItem");
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpDocumentationToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // helpDocumentationToolStripMenuItem
            // 
            resources.ApplyResources(this.helpDocumentationToolStripMenuItem, "helpDocumentationToolStripMenuItem");
            this.helpDocumentationToolStripMenuItem.Name = "helpDocumentationToolStripMenuItem";
            this.helpDocumentationToolStripMenuItem.Click += new System.EventHandler(this.helpDocumentationToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // btnFWUpdate
            // 
            resources.ApplyResources(this.btnFWUpdate, "btnFWUpdate");
            this.btnFWUpdate.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnFWUpdate.Name = "btnFWUpdate";
            this.btnFWUpdate.UseVisualStyleBackColor = true;
            this.btnFWUpdate.Click += new System.EventHandler(this.btnFWUpdate_Click);
            // 
            // tabPrinter
            // 
            resources.ApplyResources(this.tabPrinter, "tabPrinter");
            // Mono's TabPage.ImageKey setter reads the ImageList of its TabControl, so one must be set.
            this.tabPrinter.ImageList = new System.Windows.Forms.ImageList();
            this.tabPrinter.Controls.Add(this.tabPSetting);
            this.tabPrinter.Controls.Add(this.tabPInfo);
            this.tabPrinter.Name = "tabPrinter";
            this.tabPrinter.SelectedIndex = 0;
            this.tabPrinter.SelectedIndexChanged += new System.EventHandler(this.tabPrinter_SelectedIndexChanged);
            // 
            // tabPSetting
            // 
            resources.ApplyResources(this.tabPSetting, "tabPSetting");
            this.tabPSetting.Controls.Add(this.btnIDSN);
            this.tabPSetting.Controls.Add(this.btnStartLearn);
            this.tabPSetting.Controls.Add(this.btnCLSLearnFlag);
            this.tabPSetting.Controls.Add(this.btnParameterSetting);
            this.tabPSetting.Controls.Add(this.btnPrintText);
            this.tabPSetting.Controls.Add(this.btnPrintConfigInfo);
            this.tabPSetting.Controls.Add(this.btnFWUpdate);
            this.tabPSetting.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.tabPSetting.Name = "tabPSetting";
            this.tabPSetting.ToolTipText = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.tabPSetting.UseVisualStyleBackColor = true;
            // 
            // btnIDSN
            // 
            resources.ApplyResources(this.btnIDSN, "btnIDSN");
            this.btnIDSN.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnIDSN.Name = "btnIDSN";
            this.btnIDSN.UseVisualStyleBackColor = true;
            this.btnIDSN.Click += new System.EventHandler(this.Do);
            // 
            // btnStartLearn
            // 
            resources.ApplyResources(this.btnStartLearn, "btnStartLearn");
            this.btnStartLearn.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnStartLearn.Name = "btnStartLearn";
            this.btnStartLearn.UseVisualStyleBackColor = true;
            this.btnStartLearn.Click += new System.EventHandler(this.Do);
            // 
            // btnCLSLearnFlag
            // 
            resources.ApplyResources(this.btnCLSLearnFlag, "btnCLSLearnFlag");
            this.btnCLSLearnFlag.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnCLSLearnFlag.Name = "btnCLSLearnFlag";
            this.btnCLSLearnFlag.UseVisualStyleBackColor = true;
            this.btnCLSLearnFlag.Click += new System.EventHandler(this.Do);
            // 
            // btnParameterSetting
            // 
            resources.ApplyResources(this.btnParameterSetting, "btnParameterSetting");
            this.btnParameterSetting.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnParameterSetting.Name = "btnParameterSetting";
            this.btnParameterSetting.UseVisualStyleBackColor = true;
            this.btnParameterSetting.Click += new System.EventHandler(this.Do);
            // 
            // btnPrintText
            // 
            resources.ApplyResources(this.btnPrintText, "btnPrintText");
            this.btnPrintText.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnPrintText.Name = "btnPrintText";
            this.btnPrintText.UseVisualStyleBackColor = true;
            this.btnPrintText.Click += new System.EventHandler(this.Do);
            // 
            // btnPrintConfigInfo
            // 
            resources.ApplyResources(this.btnPrintConfigInfo, "btnPrintConfigInfo");
            this.btnPrintConfigInfo.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.btnPrintConfigInfo.Name = "btnPrintConfigInfo";
            this.btnPrintConfigInfo.UseVisualStyleBackColor = true;
            this.btnPrintConfigInfo.Click += new System.EventHandler(this.Do);
            // 
            // tabPInfo
            // 
            resources.ApplyResources(this.tabPInfo, "tabPInfo");
            this.tabPInfo.Controls.Add(this.lblProduceDate);
            this.tabPInfo.Controls.Add(this.lblProduceDateText);
            this.tabPInfo.Controls.Add(this.lblM);
            this.tabPInfo.Controls.Add(this.picLogo);
            this.tabPInfo.Controls.Add(this.lblFirmwareVer);
            this.tabPInfo.Controls.Add(this.lblDriverVer);
            this.tabPInfo.Controls.Add(this.lblPrintLength);
            this.tabPInfo.Controls.Add(this.lblFirmwareVerText);
            this.tabPInfo.Controls.Add(this.lblDriverVerText);
            this.tabPInfo.Controls.Add(this.lblPrintLengthText);
            this.tabPInfo.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.tabPInfo.Name = "tabPInfo";
            this.tabPInfo.ToolTipText = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.tabPInfo.UseVisualStyleBackColor = true;
            // 
            // lblProduceDate
            // 
            resources.ApplyResources(this.lblProduceDate, "lblProduceDate");
            this.lblProduceDate.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblProduceDate.Name = "lblProduceDate";
            // 
            // lblProduceDateText
            // 
            resources.ApplyResources(this.lblProduceDateText, "lblProduceDateText");
            this.lblProduceDateText.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblProduceDateText.Name = "lblProduceDateText";
            // 
            // lblM
            // 
            resources.ApplyResources(this.lblM, "lblM");
            this.lblM.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblM.Name = "lblM";
            // 
            // picLogo
            // 
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Image = global::BRITETO.Printer.FunctionSimple.Properties.Resources.km_logo;
            this.picLogo.Name = "picLogo";
            this.picLogo.TabStop = false;
            // 
            // lblFirmwareVer
            // 
            resources.ApplyResources(this.lblFirmwareVer, "lblFirmwareVer");
            this.lblFirmwareVer.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblFirmwareVer.Name = "lblFirmwareVer";
            // 
            // lblDriverVer
            // 
            resources.ApplyResources(this.lblDriverVer, "lblDriverVer");
            this.lblDriverVer.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblDriverVer.Name = "lblDriverVer";
            // 
            // lblPrintLength
            // 
            resources.ApplyResources(this.lblPrintLength, "lblPrintLength");
            this.lblPrintLength.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblPrintLength.Name = "lblPrintLength";
            // 
            // lblFirmwareVerText
            // 
            resources.ApplyResources(this.lblFirmwareVerText, "lblFirmwareVerText");
            this.lblFirmwareVerText.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblFirmwareVerText.Name = "lblFirmwareVerText";
            // 
            // lblDriverVerText
            // 
            resources.ApplyResources(this.lblDriverVerText, "lblDriverVerText");
            this.lblDriverVerText.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblDriverVerText.Name = "lblDriverVerText";
            // 
            // lblPrintLengthText
            // 
            resources.ApplyResources(this.lblPrintLengthText, "lblPrintLengthText");
            this.lblPrintLengthText.ImageKey = global::BRITETO.Printer.PrinterConfigure.ResourceMine.String1;
            this.lblPrintLengthText.Name = "lblPrintLengthText";
            // 
            // ucPrinterListWithConfigure1
            // 
            resources.ApplyResources(this.ucPrinterListWithConfigure1, "ucPrinterListWithConfigure1");
            this.ucPrinterListWithConfigure1.Name = "ucPrinterListWithConfigure1";
            // 
            // FormFunctionTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabPrinter);
            this.Controls.Add(this.ucPrinterListWithConfigure1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.btnQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFunctionTest";
            this.Load += new System.EventHandler(this.FormFunctionTest_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabPrinter.ResumeLayout(false);
            this.tabPSetting.ResumeLayout(false);
            this.tabPInfo.ResumeLayout(false);
            this.tabPInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
