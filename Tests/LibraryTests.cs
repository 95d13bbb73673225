/*
 * NUnit tests of the library parts against the printer on the port that StandIn.Port names. They
 * cover reading replies in full and short, switching protocol, claiming ports, showing wrapped
 * exceptions and keeping added printers in the list file. Tests that open a printer close its port
 * in finally, so a failed assertion doesn't leave the serial port held for the next test.
 * RequiresSTA is there because the tests create Windows Forms controls and wait on modal dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BRITETO.ControlsInfo.Res;
using BRITETO.EntLib;
using BRITETO.EntLib.Ports;
using BRITETO.Printer;
using BRITETO.Printer.PrinterConfigure;
using BRITETO.ProvideBase;
using NUnit.Framework;

namespace BRITETO.Tests
{
    [TestFixture, RequiresSTA]
    public class LibraryTests
    {
        [Test]
        public void RepliesAreReadBackInFullAndShort()
        {
            BasePrinter printer = StandIn.Printer("KM-100");
            try
            {
                // Any NUL characters in the reply are removed, so only its text is matched against
                // the expected ending.
                StringAssert.EndsWith("17050123", printer.GetPrinterAnyInfo(Command.TSC_GetProduceDate).Replace("\0", ""));
                byte[] buffer = new byte[4];
                printer.WriteCommand("ZZZGETJOURNEY");
                // A 4-byte reply read into a 4-byte buffer comes back whole.
                Assert.AreEqual(4, printer.ReadData(ref buffer, 0, 4));
                printer.WriteCommand("ZZZGETVERSION");
                // The version reply has 3 bytes, so asking for 4 returns the 3 that arrived
                // instead of waiting for a fourth.
                Assert.AreEqual(3, printer.ReadData(ref buffer, 0, 4));
                CollectionAssert.AreEqual(new byte[] { 1, 2, 3 }, new[] { buffer[0], buffer[1], buffer[2] });
                // With nothing left, ReadData gives 0 rather than throwing, which matches
                // ComPort.ReadData turning a timeout into 0.
                Assert.AreEqual(0, printer.ReadData(ref buffer, 0, 4));
            }
            finally
            {
                printer.ClosePort();
            }
        }

        [Test]
        public void ProtocolQueryFollowsThePrinter()
        {
            BasePrinter printer = StandIn.Printer("LPQ58");
            try
            {
                printer.WriteCommand(Command.TSC_SetProtocol + "1");
                // After the printer is switched to protocol 1, IsESCProtocol reports 1 and
                // TSC_Protocol is false; protocol 0 gives the opposite.
                Assert.AreEqual(1, printer.IsESCProtocol());
                Assert.IsFalse(printer.TSC_Protocol);
                printer.WriteCommand(Command.TSC_SetProtocol + "0");
                Assert.AreEqual(0, printer.IsESCProtocol());
                Assert.IsTrue(printer.TSC_Protocol);
            }
            finally
            {
                printer.ClosePort();
            }
        }

        [Test]
        public void PortThatCannotBeOpenedIsNotClaimed()
        {
            BasePrinter missing = PrinterUtility.CreatePrinterObject("KM-100");
            missing.SetPortsettings(new ComPortSettings("/nonexistent/ttyS9", 9600));
            // CanClaimPort is false for a port that can't be opened.
            Assert.IsFalse(missing.CanClaimPort);
            BasePrinter printer = StandIn.Printer("KM-100");
            Assert.IsTrue(printer.CanClaimPort);
            // A port that can be claimed is still not left open by the check.
            Assert.IsFalse(printer.IsPortOpen);
        }

        [Test]
        public void WrappedExceptionIsShownThenThrown()
        {
            Exception thrown = null;
            string text = StandIn.Message(() =>
            {
                // ThrowWrappedException both shows the message and throws an exception that
                // carries it, with the original exception as InnerException.
                try { CurrentProvider.ExceptionHandler.ProcessException(null, new ExceptionData(new InvalidOperationException(), "Communication error: x", ExceptionAction.ThrowWrappedException)); }
                catch (Exception ex) { thrown = ex; }
            });
            Assert.AreEqual("Communication error: x", text);
            Assert.AreEqual("Communication error: x", thrown.Message);
            Assert.IsInstanceOf<InvalidOperationException>(thrown.InnerException);
        }

        [Test]
        public void AddedPrinterIsListedSelectedAndKept()
        {
            // Deleting the file first makes the control start with no saved printers.
            File.Delete(ProgramTests.PrintersFile);
            Form host = new Form();
            ucPrinterListWithConfigure list = new ucPrinterListWithConfigure();
            host.Controls.Add(list);
            // The control is hosted in a shown form so its bound list box is live and can report a
            // selection.
            host.Show();
            int changes = 0;
            list.PrinterListChanged += (sender, e) => changes++;
            // StandIn.Work clicks Add, then fills in and confirms the configure dialog from a
            // timer while ShowDialog is running.
            StandIn.Work<FormPrinterConfigure>(() => StandIn.Click(list, "btnAdd"), form =>
            {
                StandIn.Find<ComboBox>(form, "cboPrinterType").SelectedItem = "KM-118";
                StandIn.Find<ComboBox>(form, "cboPort").Text = StandIn.Port;
                StandIn.Find<ComboBox>(form, "cboBaudRate").SelectedItem = "19200";
                StandIn.Click(form, "btnOK");
            });
            // The list box shows the Text column of the new row, which is selected.
            Assert.AreEqual("KM-118 | " + StandIn.Port + ",19200", list.lstPrinter.Text);
            Assert.IsTrue(list.SelectedPrinter());
            Assert.AreEqual("KM-118", list.GetCurrentPrinterType());
            Assert.Greater(changes, 0);
            host.Close();

            // A new control reads Printers.xml again and selects its first item, so seeing the
            // same row here proves the add was saved.
            host = new Form();
            list = new ucPrinterListWithConfigure();
            host.Controls.Add(list);
            host.Show();
            Assert.AreEqual("KM-118 | " + StandIn.Port + ",19200", list.lstPrinter.Text);
            // The port name also comes back through GetCurrentPortSettings from the reloaded row.
            Assert.AreEqual(StandIn.Port, ((ComPortSettings)list.GetCurrentPortSettings()).PortName);
            host.Close();
        }
    }
}
