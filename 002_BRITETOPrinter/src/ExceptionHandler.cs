/*
 * Reports errors to the user in a message box owned by the given window.
 */
using System;
using System.Windows.Forms;
using BRITETO.EntLib;

namespace CurrentProvider
{
    /// <summary>
    /// 异常处理：把异常信息显示给用户
    /// </summary>
    public static class ExceptionHandler
    {
        public static void ProcessException(IWin32Window owner, Exception ex)
        {
            MessageBox.Show(owner, ex.Message);
        }

        public static void ProcessException(IWin32Window owner, ExceptionData data)
        {
            MessageBox.Show(owner, data.Message);
            // After the message box closes, ThrowWrappedException rethrows with the original as
            // InnerException, while ShowMessage simply returns.
            if (data.Action == ExceptionAction.ThrowWrappedException)
                throw new Exception(data.Message, data.Exception);
        }
    }
}
