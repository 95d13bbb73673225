/*
 * Wraps one printer port and speaks a line-based command protocol over it: commands go out as
 * ASCII text, and replies are collected until a byte count is reached or ReadTimeout runs out.
 * SetPortsettings must run before any other port member, since all of them use the port it
 * creates. GetPrinterAnyInfo chains WriteCommand and ReadData, and IsESCProtocol builds on it to
 * tell the two command sets apart.
 */
using System;
using System.Text;
using BRITETO.EntLib.Ports;
using BRITETO.Printer;

namespace BRITETO.ProvideBase
{
    /// <summary>
    /// 打印机：型号名和它的端口
    /// </summary>
    public class BasePrinter
    {
        private IPort port;

        public string PrinterType { get; private set; }

        /// <summary>
        /// 读数据时最多等待的毫秒数
        /// </summary>
        public int ReadTimeout { get; set; }

        public BasePrinter(string printerType)
        {
            this.PrinterType = printerType;
            this.ReadTimeout = 300;
        }

        public void SetPortsettings(IPortSettings settings)
        {
            this.port = PortUtility.CreatePortObjectFromPortSettins(settings);
        }

        /// <summary>
        /// 串口可以双向通讯
        /// </summary>
        public bool SupportBidi
        {
            get { return this.port is ComPort; }
        }

        /// <summary>
        /// 端口能否打开；端口保持原来的状态
        /// </summary>
        public bool CanClaimPort
        {
            get
            {
                // An already open port counts as claimable and stays open. Otherwise it is opened
                // and closed again as a probe, and any exception means false.
                if (this.port.IsOpen)
                    return true;
                try
                {
                    this.port.OpenPort();
                    this.port.ClosePort();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public bool IsPortOpen
        {
            get { return this.port.IsOpen; }
        }

        public void OpenPort()
        {
            if (!this.port.IsOpen)
                this.port.OpenPort();
        }

        public void ClosePort()
        {
            this.port.ClosePort();
        }

        public void WriteData(byte[] data, int length)
        {
            this.port.WriteData(data, length);
        }

        /// <summary>
        /// 发送命令文本（含参数），后接 "\n\r"
        /// </summary>
        public void WriteCommand(string command)
        {
            this.OpenPort();
            // "ZZZSETSPEED4" goes out as those twelve bytes plus "\n\r"; non-ASCII characters
            // become '?'.
            byte[] data = Encoding.ASCII.GetBytes(command + "\n\r");
            this.WriteData(data, data.Length);
        }

        /// <summary>
        /// 在 ReadTimeout 内等待 count 个字节，返回收到的字节数，没有收到时返回 0
        /// </summary>
        public int ReadData(ref byte[] buffer, int offset, int count)
        {
            int received = 0;
            // One deadline covers all reads: with ReadTimeout 300, if the first read returns 100
            // bytes after 120 ms, the next read gets about 180 ms.
            DateTime end = DateTime.Now.AddMilliseconds(this.ReadTimeout);
            while (received < count)
            {
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                if (left <= 0)
                    break;
                this.port.ReadTimeout = left;
                int c = this.port.ReadData(buffer, offset + received, count - received);
                if (c == 0)
                    break;
                received += c;
            }
            return received;
        }

        /// <summary>
        /// 发送命令，返回 ReadTimeout 内收到的全部数据（ASCII）
        /// </summary>
        public string GetPrinterAnyInfo(string command)
        {
            this.WriteCommand(command);
            // Asking for 1024 bytes means the call usually waits the whole ReadTimeout, stopping
            // early only when the buffer fills or a read returns 0.
            byte[] buffer = new byte[1024];
            int c = this.ReadData(ref buffer, 0, buffer.Length);
            return Encoding.ASCII.GetString(buffer, 0, c);
        }

        /// <summary>
        /// 1 = ESC，0 = TSC，-1 = 没有回应
        /// </summary>
        public int IsESCProtocol()
        {
            string reply = this.GetPrinterAnyInfo(Command.TSC_GetProtocol);
            if (reply.Length == 0)
                return -1;
            return reply[0] == (char)1 ? 1 : 0;
        }

        /// <summary>
        /// 打印机使用 TSC 命令
        /// </summary>
        public bool TSC_Protocol
        {
            // No reply (-1) counts as TSC too, and each read of this property sends the query
            // again.
            get { return this.IsESCProtocol() != 1; }
        }
    }
}
