/*
 * Sends the text box contents to the printer as one print job, choosing plain text or a TSC label
 * script by IsESC.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BRITETO.ProvideBase;

namespace BRITETO.PrintData
{
    /// <summary>
    /// 打印文本：ESC 协议直接发送文本，否则用 TSC 的 TEXT 命令
    /// </summary>
    public class FormPrintTextTest : Form
    {
        /// <summary>
        /// Stays -1 unless the caller sets it, and every value other than 1 takes the TSC path.
        /// </summary>
        public int IsESC = -1;
        private BasePrinter printer;

        public FormPrintTextTest()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // For the text abc the TSC branch sends CLS, then TEXT
                // 10,10,"TSS24.BF2",0,1,1,"abc", then PRINT 1, each line ended with "\r\n".
                string text = this.IsESC == 1 ? this.txtText.Text + "\n"
                    : "CLS\r\nTEXT 10,10,\"TSS24.BF2\",0,1,1,\"" + this.txtText.Text + "\"\r\nPRINT 1\r\n";
                // Code page 936 is the Simplified Chinese encoding, so Chinese text reaches the
                // printer as multibyte characters. WriteData is called directly, so no "\n\r" is
                // appended.
                byte[] data = Encoding.GetEncoding(936).GetBytes(text);
                this.printer.OpenPort();
                this.printer.WriteData(data, data.Length);
            }
            catch (Exception ex)
            {
                CurrentProvider.ExceptionHandler.ProcessException(this, ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 代码隐藏区域
        private TextBox txtText;
        private Button btnPrint;
        private Button btnClose;

        private void InitializeComponent()
        {
            this.txtText = new TextBox();
            this.btnPrint = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.txtText.Location = new System.Drawing.Point(12, 12);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(336, 120);
            this.btnPrint.Location = new System.Drawing.Point(168, 142);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(85, 28);
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnClose.Location = new System.Drawing.Point(263, 142);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(360, 180);
            this.Controls.AddRange(new Control[] { this.txtText, this.btnPrint, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintTextTest";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print Text";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
