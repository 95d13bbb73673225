/*
 * Dialog that reads a printer's ID and SN and, in dealer mode, writes edited values back. IsDealer
 * has no field of its own: it is stored as the Write button's enabled state, which also decides
 * whether the text boxes are editable. Both buttons go through DoAction, which catches any error
 * and shows it in a message box.
 */
using System;
using System.Windows.Forms;
using BRITETO.Printer;
using BRITETO.ProvideBase;

namespace ZaldeVia.DealerFunctionImpl
{
    /// <summary>
    /// 经销商设置打印机的 ID 和 SN
    /// </summary>
    public class FormSetingIDSN_Dealer : Form
    {
        public enum Action { Read, Write }

        private BasePrinter printer;

        public FormSetingIDSN_Dealer()
        {
            InitializeComponent();
            // Starts in read-only mode; the caller sets IsDealer to true to allow edits.
            this.IsDealer = false;
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        /// <summary>
        /// 只有经销商可以修改和写入
        /// </summary>
        public bool IsDealer
        {
            get { return this.btnWrite.Enabled; }
            set
            {
                this.btnWrite.Enabled = value;
                this.txtID.ReadOnly = !value;
                this.txtSN.ReadOnly = !value;
            }
        }

        public void DoAction(Action action)
        {
            try
            {
                if (action == Action.Read)
                {
                    // Each query waits up to the printer's ReadTimeout, and NUL characters in the
                    // reply are removed before display.
                    this.txtID.Text = this.printer.GetPrinterAnyInfo(Command.TSC_GetID).Replace("\0", "");
                    this.txtSN.Text = this.printer.GetPrinterAnyInfo(Command.TSC_GetSN).Replace("\0", "");
                }
                else if (this.IsDealer)
                {
                    // The value is appended directly, so ZZZSETID plus 1234 sends "ZZZSETID1234".
                    // ID is sent before SN, and an error on the first write skips the second.
                    this.printer.WriteCommand(Command.TSC_SetID + this.txtID.Text);
                    this.printer.WriteCommand(Command.TSC_SetSN + this.txtSN.Text);
                }
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            this.DoAction(Action.Read);
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            this.DoAction(Action.Write);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 代码隐藏区域
        private Label lblID;
        private Label lblSN;
        private TextBox txtID;
        private TextBox txtSN;
        private Button btnRead;
        private Button btnWrite;
        private Button btnClose;

        private void InitializeComponent()
        {
            this.lblID = new Label();
            this.lblSN = new Label();
            this.txtID = new TextBox();
            this.txtSN = new TextBox();
            this.btnRead = new Button();
            this.btnWrite = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblID.Location = new System.Drawing.Point(12, 15);
            this.lblID.Size = new System.Drawing.Size(40, 20);
            this.lblID.Text = "ID:";
            this.txtID.Location = new System.Drawing.Point(60, 12);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(228, 20);
            this.lblSN.Location = new System.Drawing.Point(12, 45);
            this.lblSN.Size = new System.Drawing.Size(40, 20);
            this.lblSN.Text = "SN:";
            this.txtSN.Location = new System.Drawing.Point(60, 42);
            this.txtSN.Name = "txtSN";
            this.txtSN.Size = new System.Drawing.Size(228, 20);
            this.btnRead.Location = new System.Drawing.Point(18, 80);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(85, 28);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new EventHandler(this.btnRead_Click);
            this.btnWrite.Location = new System.Drawing.Point(110, 80);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(85, 28);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            this.btnClose.Location = new System.Drawing.Point(203, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Controls.AddRange(new Control[] { this.lblID, this.txtID, this.lblSN, this.txtSN, this.btnRead, this.btnWrite, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetingIDSN_Dealer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ID/SN Setting";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
