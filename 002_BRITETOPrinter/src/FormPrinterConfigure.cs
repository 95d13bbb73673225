/*
 * Add-printer dialog: the caller shows it and, after OK, reads PrinterType, PortName and BaudRate
 * from the selections.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BRITETO.Printer.PrinterConfigure
{
    /// <summary>
    /// 添加打印机：型号、串口、波特率
    /// </summary>
    public class FormPrinterConfigure : Form
    {
        public FormPrinterConfigure()
        {
            InitializeComponent();
            // GlobalConst.AllPrinter is split on commas with empty entries dropped. It must yield
            // at least one model, or the SelectedIndex assignment throws.
            this.cboPrinterType.Items.AddRange(GlobalConst.AllPrinter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            this.cboPrinterType.SelectedIndex = 0;
            // The port box is editable, so when no serial ports are found it starts empty and the
            // user can type a name.
            this.cboPort.Items.AddRange(SerialPort.GetPortNames());
            if (this.cboPort.Items.Count > 0)
                this.cboPort.SelectedIndex = 0;
            this.cboBaudRate.SelectedIndex = 0;
        }

        public string PrinterType
        {
            get { return this.cboPrinterType.Text; }
        }

        public string PortName
        {
            get { return this.cboPort.Text.Trim(); }
        }

        public int BaudRate
        {
            // The baud box is a drop-down list of five numbers, so parsing always succeeds.
            get { return int.Parse(this.cboBaudRate.Text); }
        }

        #region 代码隐藏区域
        private Label lblPrinterType;
        private Label lblPort;
        private Label lblBaudRate;
        private ComboBox cboPrinterType;
        private ComboBox cboPort;
        private ComboBox cboBaudRate;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblPrinterType = new Label();
            this.lblPort = new Label();
            this.lblBaudRate = new Label();
            this.cboPrinterType = new ComboBox();
            this.cboPort = new ComboBox();
            this.cboBaudRate = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblPrinterType.Location = new System.Drawing.Point(12, 15);
            this.lblPrinterType.Size = new System.Drawing.Size(80, 20);
            this.lblPrinterType.Text = "Model:";
            this.lblPort.Location = new System.Drawing.Point(12, 45);
            this.lblPort.Size = new System.Drawing.Size(80, 20);
            this.lblPort.Text = "Port:";
            this.lblBaudRate.Location = new System.Drawing.Point(12, 75);
            this.lblBaudRate.Size = new System.Drawing.Size(80, 20);
            this.lblBaudRate.Text = "Baud rate:";
            this.cboPrinterType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPrinterType.Location = new System.Drawing.Point(100, 12);
            this.cboPrinterType.Name = "cboPrinterType";
            this.cboPrinterType.Size = new System.Drawing.Size(200, 21);
            this.cboPort.Location = new System.Drawing.Point(100, 42);
            this.cboPort.Name = "cboPort";
            this.cboPort.Size = new System.Drawing.Size(200, 21);
            this.cboBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBaudRate.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            this.cboBaudRate.Location = new System.Drawing.Point(100, 72);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(200, 21);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(124, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(315, 150);
            this.Controls.AddRange(new Control[] { this.lblPrinterType, this.lblPort, this.lblBaudRate, this.cboPrinterType, this.cboPort, this.cboBaudRate, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrinterConfigure";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Printer";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
