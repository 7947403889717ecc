/*
 * Lists the printers installed on this PC and then its serial port names, in a two-column list
 * filled when the window loads. The list is built once per opening, so devices added later only
 * show when the window is opened again.
 */
using System;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;

using SdlBase;

namespace WelroVex
{
    /// <summary>
    /// The devices this PC can use: its printers and its serial (COM) ports.
    /// </summary>
    public class SulDevices : FormTemplate
    {
        private ListView DevicesListView;
        private Button CloseButton;

        public SulDevices()
        {
            DevicesListView = new ListView { Name = "DevicesListView", View = View.Details, FullRowSelect = true, Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(460, 200) };
            DevicesListView.Columns.Add("Type", 120);
            DevicesListView.Columns.Add("Device", 320);
            CloseButton = new Button { Name = "CloseButton", Text = "Close", Location = new System.Drawing.Point(397, 222), Size = new System.Drawing.Size(75, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { DevicesListView, CloseButton });
            ClientSize = new System.Drawing.Size(484, 259);
            CancelButton = CloseButton;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Devices";
            Load += new EventHandler(SulDevices_Load);
        }

        private void SulDevices_Load(object sender, EventArgs e)
        {
            // Printers come first, each as a row of type and name, then serial ports in the order
            // the system returns them.
            foreach (string printer in PrinterSettings.InstalledPrinters)
                DevicesListView.Items.Add(new ListViewItem(new string[] { "Printer", printer }));
            foreach (string port in SerialPort.GetPortNames())
                DevicesListView.Items.Add(new ListViewItem(new string[] { "Serial port", port }));
            // With neither printers nor ports, one placeholder row with an empty type column says
            // so, so the list is never left blank.
            if (DevicesListView.Items.Count == 0)
                DevicesListView.Items.Add(new ListViewItem(new string[] { "", "No devices found" }));
        }
    }
}
