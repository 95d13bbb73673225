/*
 * Keeps the user's printer list in a DataTable and binds it to a list box. The table is loaded
 * from Printers.xml next to the assembly and rewritten there on every add. Adding runs
 * FormPrinterConfigure, appends a row with a new GUID, selects that row and raises
 * PrinterListChanged; a change of selection raises the same event. GetCurrentPrinterType and
 * GetCurrentPortSettings read the selected row, so they need a selection first, which
 * SelectedPrinter reports.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using BRITETO.EntLib.Ports;
using BRITETO.Printer.PrinterConfigure;

namespace BRITETO.ControlsInfo.Res
{
    /// <summary>
    /// 打印机列表：保存在程序集旁的 Printers.xml 中
    /// </summary>
    public class ucPrinterListWithConfigure : UserControl
    {
        public DataTable dtPrinters;

        public event EventHandler PrinterListChanged;

        /// <summary>
        /// This field initializer runs before the constructor body, so the path is ready for
        /// ReadXml there.
        /// </summary>
        private string printersFile = Path.Combine(Path.GetDirectoryName(typeof(ucPrinterListWithConfigure).Assembly.Location), "Printers.xml");

        public ucPrinterListWithConfigure()
        {
            InitializeComponent();
            this.dtPrinters = new DataTable("Printer");
            this.dtPrinters.Columns.Add("ID", typeof(string));
            this.dtPrinters.Columns.Add("PrinterType", typeof(string));
            this.dtPrinters.Columns.Add("PortName", typeof(string));
            this.dtPrinters.Columns.Add("BaudRate", typeof(int));
            // An expression column computed per row and shown by the list box; for example, KM-118
            // on a port P at 19200 gives "KM-118 | P,19200".
            this.dtPrinters.Columns.Add("Text", typeof(string), "PrinterType + ' | ' + PortName + ',' + BaudRate");
            // The columns are defined before ReadXml so that loaded rows fill them; with no file
            // the list starts empty.
            if (File.Exists(this.printersFile))
                this.dtPrinters.ReadXml(this.printersFile);
            this.lstPrinter.DisplayMember = "Text";
            this.lstPrinter.ValueMember = "ID";
            this.lstPrinter.DataSource = this.dtPrinters;
        }

        public bool SelectedPrinter()
        {
            return this.lstPrinter.SelectedIndex != -1;
        }

        private DataRowView CurrentPrinter
        {
            // SelectedItem is null when nothing is selected, so the getters below throw unless
            // SelectedPrinter is true.
            get { return (DataRowView)this.lstPrinter.SelectedItem; }
        }

        public string GetCurrentPrinterType()
        {
            return this.CurrentPrinter["PrinterType"].ToString();
        }

        public IPortSettings GetCurrentPortSettings()
        {
            // BaudRate is unboxed as int, which matches the type of its column.
            return new ComPortSettings(this.CurrentPrinter["PortName"].ToString(), (int)this.CurrentPrinter["BaudRate"]);
        }

        private void OnPrinterListChanged()
        {
            if (this.PrinterListChanged != null)
                this.PrinterListChanged(this, EventArgs.Empty);
        }

        private void lstPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnPrinterListChanged();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (FormPrinterConfigure form = new FormPrinterConfigure())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                this.dtPrinters.Rows.Add(Guid.NewGuid().ToString(), form.PrinterType, form.PortName, form.BaudRate);
                // The whole table is rewritten with its schema, so a new control reads the same
                // columns back.
                this.dtPrinters.WriteXml(this.printersFile, XmlWriteMode.WriteSchema);
                // The new row is last, so Count - 1 selects it. That change fires
                // SelectedIndexChanged, so listeners can hear of the add twice.
                this.lstPrinter.SelectedIndex = this.dtPrinters.Rows.Count - 1;
                this.OnPrinterListChanged();
            }
        }

        #region 代码隐藏区域
        public ListBox lstPrinter;
        private Button btnAdd;

        private void InitializeComponent()
        {
            this.lstPrinter = new ListBox();
            this.btnAdd = new Button();
            this.SuspendLayout();
            this.lstPrinter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstPrinter.IntegralHeight = false;
            this.lstPrinter.Location = new System.Drawing.Point(0, 0);
            this.lstPrinter.Name = "lstPrinter";
            this.lstPrinter.Size = new System.Drawing.Size(320, 130);
            this.lstPrinter.SelectedIndexChanged += new EventHandler(this.lstPrinter_SelectedIndexChanged);
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Location = new System.Drawing.Point(328, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(112, 30);
            this.btnAdd.Text = "Add Printer...";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.lstPrinter);
            this.Controls.Add(this.btnAdd);
            this.Name = "ucPrinterListWithConfigure";
            this.Size = new System.Drawing.Size(440, 130);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
