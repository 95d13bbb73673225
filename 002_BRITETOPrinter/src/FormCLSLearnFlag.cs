/*
 * Dialog that sends the clear-learn-flag command to the printer given through SetPrinter, which
 * must be set before Clear is pressed.
 */
using System;
using System.Windows.Forms;
using BRITETO.Printer;
using BRITETO.ProvideBase;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// 清除学习标志
    /// </summary>
    public class FormCLSLearnFlag : Form
    {
        private BasePrinter printer;

        public FormCLSLearnFlag()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog closes only after the write succeeds. On failure the error is shown
                // and the dialog stays open for a retry.
                this.printer.WriteCommand(Command.TSC_CLSLearnFlag);
                this.Close();
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
        }

        #region 代码隐藏区域
        private Label lblInfo;
        private Button btnClear;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.btnClear = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Size = new System.Drawing.Size(276, 50);
            this.lblInfo.Text = "After the learn flag is cleared, the printer learns the paper again.";
            this.btnClear.Location = new System.Drawing.Point(108, 70);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(85, 28);
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(203, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.Text = "Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 110);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.btnClear, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCLSLearnFlag";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Clear Learn Flag";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
