/*
 * Extends the parameter dialog with label width, height and gap, plus a protocol choice that only
 * factory users can change.
 */
using System.Windows.Forms;
using BRITETO.Printer;

namespace BRITETO.PrinterSetting
{
    /// <summary>
    /// 标签机参数设置：再加上标签尺寸和协议（只有工厂用户能改协议）
    /// </summary>
    public class FormSetting_106B : FormSetting
    {
        /// <summary>
        /// The last protocol known to be on the printer, true for TSC. The caller sets it through
        /// WhichProtocol.
        /// </summary>
        private bool whichProtocol;

        public FormSetting_106B()
        {
            InitializeComponent();
        }

        public bool IsFactory
        {
            get { return this.cboProtocol.Enabled; }
            set { this.cboProtocol.Enabled = value; }
        }

        /// <summary>
        /// true = TSC，false = ESC
        /// </summary>
        public bool WhichProtocol
        {
            get { return this.whichProtocol; }
            set
            {
                this.whichProtocol = value;
                this.cboProtocol.SelectedIndex = value ? 0 : 1;
            }
        }

        protected override void SendSettings()
        {
            base.SendSettings();
            this.printer.WriteCommand(Command.TSC_SetLabel + this.numWidth.Value + "," + this.numHeight.Value + "," + this.numGap.Value);
            bool tsc = this.cboProtocol.SelectedIndex == 0;
            // The protocol is written only when the choice is enabled and differs from the known
            // one. With WhichProtocol true and ESC chosen, "ZZZSETPROTOCOL1" is sent once, and a
            // second Set sends nothing.
            if (this.IsFactory && tsc != this.whichProtocol)
            {
                this.printer.WriteCommand(Command.TSC_SetProtocol + (tsc ? "0" : "1"));
                this.whichProtocol = tsc;
            }
        }

        #region 代码隐藏区域
        private Label lblWidth;
        private Label lblHeight;
        private Label lblGap;
        private Label lblProtocol;
        protected NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private NumericUpDown numGap;
        private ComboBox cboProtocol;

        /// <summary>
        /// The base constructor has already built the speed and density controls and the buttons.
        /// This adds the label and protocol controls and moves the buttons below them.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWidth = new Label();
            this.lblHeight = new Label();
            this.lblGap = new Label();
            this.lblProtocol = new Label();
            this.numWidth = new NumericUpDown();
            this.numHeight = new NumericUpDown();
            this.numGap = new NumericUpDown();
            this.cboProtocol = new ComboBox();
            this.SuspendLayout();
            this.lblWidth.Location = new System.Drawing.Point(12, 75);
            this.lblWidth.Size = new System.Drawing.Size(110, 20);
            this.lblWidth.Text = "Label width (mm):";
            this.numWidth.Location = new System.Drawing.Point(130, 72);
            this.numWidth.Minimum = 20;
            this.numWidth.Maximum = 108;
            this.numWidth.Value = 60;
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(80, 20);
            this.lblHeight.Location = new System.Drawing.Point(12, 105);
            this.lblHeight.Size = new System.Drawing.Size(110, 20);
            this.lblHeight.Text = "Label height (mm):";
            this.numHeight.Location = new System.Drawing.Point(130, 102);
            this.numHeight.Minimum = 10;
            this.numHeight.Maximum = 300;
            this.numHeight.Value = 40;
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(80, 20);
            this.lblGap.Location = new System.Drawing.Point(12, 135);
            this.lblGap.Size = new System.Drawing.Size(110, 20);
            this.lblGap.Text = "Gap (mm):";
            this.numGap.Location = new System.Drawing.Point(130, 132);
            this.numGap.Minimum = 0;
            this.numGap.Maximum = 10;
            this.numGap.Value = 2;
            this.numGap.Name = "numGap";
            this.numGap.Size = new System.Drawing.Size(80, 20);
            this.lblProtocol.Location = new System.Drawing.Point(12, 165);
            this.lblProtocol.Size = new System.Drawing.Size(110, 20);
            this.lblProtocol.Text = "Protocol:";
            this.cboProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProtocol.Enabled = false;
            this.cboProtocol.Items.AddRange(new object[] { "TSC", "ESC" });
            this.cboProtocol.Location = new System.Drawing.Point(130, 162);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(80, 21);
            this.btnSet.Top = 200;
            this.btnClose.Top = 200;
            this.ClientSize = new System.Drawing.Size(260, 240);
            this.Controls.AddRange(new Control[] { this.lblWidth, this.numWidth, this.lblHeight, this.numHeight, this.lblGap, this.numGap, this.lblProtocol, this.cboProtocol });
            this.Name = "FormSetting_106B";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
