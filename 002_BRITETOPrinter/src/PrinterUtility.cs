/*
 * Creates a BasePrinter for a model name, passing the name through unchanged with no lookup or
 * check here.
 */
using BRITETO.ProvideBase;

namespace BRITETO.Printer
{
    public static class PrinterUtility
    {
        /// <summary>
        /// 按打印机列表中的型号名创建打印机对象
        /// </summary>
        public static BasePrinter CreatePrinterObject(string printerType)
        {
            return new BasePrinter(printerType);
        }
    }
}
