using System;
using System.Reflection;
using System.Windows.Forms;

namespace BRITETO.Printer.FunctionSimple
{
    /// <summary>
    /// 关于：产品名、版本和版权
    /// </summary>
    public class FormPrinterTestAbout : Form
    {
        public FormPrinterTestAbout()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.lblProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            this.lblVersion.Text = "Version " + assembly.GetName().Version;
            this.lblCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
        }

        #region 代码隐藏区域
        private Label lblProduct;
        private Label lblVersion;
        private Label lblCopyright;
        private Button btnOK;

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.lblCopyright = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.lblProduct.Location = new System.Drawing.Point(12, 15);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(276, 20);
            this.lblVersion.Location = new System.Drawing.Point(12, 40);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(276, 20);
            this.lblCopyright.Location = new System.Drawing.Point(12, 65);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(276, 20);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(203, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 28);
            this.btnOK.Text = "OK";
            this.btnOK.Click += (sender, e) => this.Close();
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(300, 135);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblVersion, this.lblCopyright, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrinterTestAbout";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
