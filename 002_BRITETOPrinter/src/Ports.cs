/*
 * Wraps a System.IO.Ports.SerialPort behind IPort, opened with the name and baud rate carried by
 * ComPortSettings. PortUtility turns an IPortSettings into a ComPort by casting it, so anything
 * other than a ComPortSettings makes that cast throw. ComPort passes open, close, write, IsOpen
 * and ReadTimeout straight through to its SerialPort. It re-raises the serial port's ErrorReceived
 * as its own Error event, with the ComPort as sender. A read that times out comes back as 0 bytes
 * instead of an exception.
 */
using System;
using System.IO.Ports;

namespace BRITETO.EntLib.Ports
{
    public interface IPortSettings
    {
    }

    /// <summary>
    /// 串口设置：端口名和波特率
    /// </summary>
    public class ComPortSettings : IPortSettings
    {
        public string PortName { get; private set; }
        public int BaudRate { get; private set; }

        public ComPortSettings(string portName, int baudRate)
        {
            this.PortName = portName;
            this.BaudRate = baudRate;
        }
    }

    public interface IPort
    {
        bool IsOpen { get; }
        int ReadTimeout { get; set; }
        bool ReceiveDataAsync { get; set; }
        event EventHandler Error;
        void OpenPort();
        void ClosePort();
        void WriteData(byte[] data, int length);
        int ReadData(byte[] buffer, int offset, int count);
    }

    public class DataReceivedEventArgs : EventArgs
    {
        public byte[] BytesReceived { get; private set; }

        public DataReceivedEventArgs(byte[] bytesReceived)
        {
            this.BytesReceived = bytesReceived;
        }
    }

    /// <summary>
    /// 串口
    /// </summary>
    public class ComPort : IPort
    {
        private SerialPort serialPort;

        public event EventHandler Error;

        public bool ReceiveDataAsync { get; set; }

        public ComPort(ComPortSettings settings)
        {
            this.serialPort = new SerialPort(settings.PortName, settings.BaudRate);
            this.serialPort.ErrorReceived += (sender, e) =>
            {
                // The null check means a serial error with no subscriber is dropped rather than
                // throwing.
                if (this.Error != null)
                    this.Error(this, e);
            };
        }

        public bool IsOpen
        {
            get { return this.serialPort.IsOpen; }
        }

        public int ReadTimeout
        {
            get { return this.serialPort.ReadTimeout; }
            set { this.serialPort.ReadTimeout = value; }
        }

        public void OpenPort()
        {
            this.serialPort.Open();
        }

        public void ClosePort()
        {
            this.serialPort.Close();
        }

        public void WriteData(byte[] data, int length)
        {
            // Writes always start at offset 0, so length must not exceed data.Length or
            // SerialPort.Write throws.
            this.serialPort.Write(data, 0, length);
        }

        /// <summary>
        /// 读取数据，返回收到的字节数；ReadTimeout 内没有数据时返回 0
        /// </summary>
        public int ReadData(byte[] buffer, int offset, int count)
        {
            try
            {
                // SerialPort.Read blocks until at least one byte is available, so any non-zero
                // result is a real count of bytes read.
                return this.serialPort.Read(buffer, offset, count);
            }
            catch (TimeoutException)
            {
                // A timeout becomes 0, so a caller sees "nothing arrived within ReadTimeout" as an
                // empty read; with count 0 the result is also 0.
                return 0;
            }
        }
    }

    public static class PortUtility
    {
        public static IPort CreatePortObjectFromPortSettins(IPortSettings settings)
        {
            // The cast ties this factory to ComPortSettings; the constructor then reads PortName
            // and BaudRate from it.
            return new ComPort((ComPortSettings)settings);
        }
    }
}
