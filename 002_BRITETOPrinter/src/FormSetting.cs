/*
 * Parameter dialog that sends print speed and density to the printer given through SetPrinter.
 * Subclasses override SendSettings to add their own commands, and btnSet and btnClose are
 * protected so subclasses can move them.
 */
using System;
using System.Windows.Forms;
using BRITETO.Printer;
using BRITETO.ProvideBase;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// 参数设置：打印速度和浓度
    /// </summary>
    public class FormSetting : Form
    {
        protected BasePrinter printer;

        public FormSetting()
        {
            InitializeComponent();
        }

        public void SetPrinter(BasePrinter printer)
        {
            this.printer = printer;
        }

        /// <summary>
        /// 发送设置；子类加上自己的设置
        /// </summary>
        protected virtual void SendSettings()
        {
            // The NumericUpDown values have no decimals here, so speed 4 sends "ZZZSETSPEED4".
            // Speed ranges from 1 to 6 and density from 0 to 15.
            this.printer.WriteCommand(Command.TSC_SetSpeed + this.numSpeed.Value);
            this.printer.WriteCommand(Command.TSC_SetDensity + this.numDensity.Value);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error, including one partway through the commands, is shown and the dialog
                // stays open.
                this.SendSettings();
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
        private Label lblSpeed;
        private Label lblDensity;
        private NumericUpDown numSpeed;
        private NumericUpDown numDensity;
        protected Button btnSet;
        protected Button btnClose;

        private void InitializeComponent()
        {
            this.lblSpeed = new Label();
            this.lblDensity = new Label();
            this.numSpeed = new NumericUpDown();
            this.numDensity = new NumericUpDown();
            this.btnSet = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblSpeed.Location = new System.Drawing.Point(12, 15);
            this.lblSpeed.Size = new System.Drawing.Size(110, 20);
            this.lblSpeed.Text = "Print speed:";
            this.numSpeed.Location = new System.Drawing.Point(130, 12);
            this.numSpeed.Minimum = 1;
            this.numSpeed.Maximum = 6;
            this.numSpeed.Value = 4;
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Size = new System.Drawing.Size(80, 20);
            this.lblDensity.Location = new System.Drawing.Point(12, 45);
            this.lblDensity.Size = new System.Drawing.Size(110, 20);
            this.lblDensity.Text = "Print density:";
            this.numDensity.Location = new System.Drawing.Point(130, 42);
            this.numDensity.Minimum = 0;
            this.numDensity.Maximum = 15;
            this.numDensity.Value = 8;
            this.numDensity.Name = "numDensity";
            this.numDensity.Size = new System.Drawing.Size(80, 20);
            this.btnSet.Location = new System.Drawing.Point(40, 80);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(85, 28);
            this.btnSet.Text = "Set";
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnClose.Location = new System.Drawing.Point(135, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(260, 120);
            this.Controls.AddRange(new Control[] { this.lblSpeed, this.numSpeed, this.lblDensity, this.numDensity, this.btnSet, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetting";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Parameter Settings";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
