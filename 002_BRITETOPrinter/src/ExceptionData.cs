/*
 * Bundles a caught exception with the message to show and an ExceptionAction telling
 * ExceptionHandler whether to stop after showing it or also throw a wrapping exception.
 */
using System;

namespace BRITETO.EntLib
{
    public enum ExceptionAction
    {
        ShowMessage,
        ThrowWrappedException
    }

    /// <summary>
    /// 异常、要显示的信息和处理方式
    /// </summary>
    public class ExceptionData
    {
        public Exception Exception { get; private set; }
        public string Message { get; private set; }
        public ExceptionAction Action { get; private set; }

        public ExceptionData(Exception exception, string message, ExceptionAction action)
        {
            this.Exception = exception;
            this.Message = message;
            this.Action = action;
        }
    }
}
