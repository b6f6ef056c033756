/*
 * Runs one device discovery when the dialog loads, using the broadcast settings of the shared
 * configuration, and lists each answering device as a row whose Tag holds its DeviceInfo. Sorting
 * reorders the devices array itself, then rebuilds the list from it, so rows and array share one
 * order. OK, Enter or a double-click copy the selected row's host into IPStr and close with OK;
 * with nothing selected they do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obnotra.Lxi.Communication;
using Obnotra.SoftFrontPanel.Data;
using Obnotra.SoftFrontPanel.Utility;

namespace Obnotra.SoftFrontPanel.Forms
{
    /// <summary>
    /// Modal list of the LXI devices that answer a broadcast with the configured settings. A
    /// column click sorts by it, a second click reverses; OK or a double-click picks the device's
    /// host.
    /// </summary>
    public class SfpDiscover : Form
    {
        private readonly Configuration config;
        /// <summary>
        /// Starts empty rather than null, so sorting or refilling after a failed discovery works on
        /// an empty list.
        /// </summary>
        private DeviceInfo[] devices = new DeviceInfo[0];
        /// <summary>
        /// Null until the first column click; afterwards it holds the sorted property and
        /// direction.
        /// </summary>
        private PiDeviceComparer comparer;
        private string ipStr = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private ListView lstDevices;
        private Label lblStatus;
        private Button btnOK;
        private Button btnCancel;

        public SfpDiscover(Configuration config, Icon icon)
        {
            InitializeComponent();

            this.config = config;
            Icon = icon;
        }

        /// <summary>
        /// The host of the chosen device; empty until OK.
        /// </summary>
        public string IPStr
        {
            get { return ipStr; }
        }

        private void FillList()
        {
            // Clearing first keeps a refill after sorting from duplicating rows.
            lstDevices.Items.Clear();
            foreach (var device in devices)
            {
                // The cell order must match the column headers built in InitializeComponent; a new
                // column needs its cell at the same index here.
                var item = new ListViewItem(new[] { device.Name, device.Host, device.SerialNumber, device.Model,
                    device.Firmware, device.Description, device.LxiClass.ToString(), device.Version,
                    device.RpcPort.ToString(), device.EchoPort.ToString(), device.CardsCount.ToString(),
                    device.OpenedCardsCount.ToString(), device.ClientsCount.ToString() });
                // The Tag lets btnOK_Click read the device back from the selected row.
                item.Tag = device;
                lstDevices.Items.Add(item);
            }
        }

        private void SfpDiscover_Load(object sender, EventArgs e)
        {
            try
            {
                var settings = config.Settings;
                devices = Discovery.Discover(settings.BroadcastAddress, settings.BroadcastListenningPort,
                    settings.BroadcastEchoPort, settings.BroadcastEchoTimeout);
                FillList();
                lblStatus.Text = devices.Length == 0 ? "No LXI devices found." : devices.Length + " LXI device(s) found.";
            }
            catch (Exception exc)
            {
                // A failure leaves devices as it was, empty on first load, and shows the message
                // in place of the count.
                lblStatus.Text = exc.Message;
            }
        }

        private void lstDevices_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var property = (string)lstDevices.Columns[e.Column].Tag;
            // A second click on the sorted column only flips the direction. Any other column gets
            // a new comparer for its property.
            if (comparer != null && comparer.SortProperty == property)
            {
                comparer.SortAscDirection = !comparer.SortAscDirection;
            }
            else
            {
                comparer = new PiDeviceComparer(property);
            }
            Array.Sort(devices, comparer);
            FillList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected the click leaves the dialog open and IPStr unchanged.
            if (lstDevices.SelectedItems.Count > 0)
            {
                ipStr = ((DeviceInfo)lstDevices.SelectedItems[0].Tag).Host;
                // Setting DialogResult closes the modal form; btnOK has no DialogResult of its
                // own, so closing with OK happens only here.
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstDevices = new ListView();
            this.lblStatus = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lstDevices
            // 
            // Each column's tag is the property that PiDeviceComparer sorts it by.
            string[,] columns = { { "Name", "Name" }, { "Host", "Host" }, { "Serial number", "SerialNumber" },
                { "Model", "Model" }, { "Firmware", "FirmwareVersion" }, { "Description", "Description" },
                { "LXI class", "LxiClass" }, { "Version", "Version" }, { "RPC port", "RpcPort" },
                { "Echo port", "EchoPort" }, { "Cards", "CardsCount" }, { "Opened cards", "OpenedCardsCount" },
                { "Clients", "ClientsCount" } };
            for (var i = 0; i < columns.GetLength(0); i++)
            {
                this.lstDevices.Columns.Add(new ColumnHeader { Text = columns[i, 0], Tag = columns[i, 1], Width = 90 });
            }
            this.lstDevices.FullRowSelect = true;
            this.lstDevices.HideSelection = false;
            this.lstDevices.Location = new Point(12, 12);
            this.lstDevices.MultiSelect = false;
            this.lstDevices.Name = "lstDevices";
            this.lstDevices.Size = new Size(610, 220);
            this.lstDevices.TabIndex = 0;
            this.lstDevices.View = View.Details;
            this.lstDevices.ColumnClick += new ColumnClickEventHandler(this.lstDevices_ColumnClick);
            this.lstDevices.DoubleClick += new EventHandler(this.btnOK_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(12, 245);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(466, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(547, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SfpDiscover
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 275);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lstDevices);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SfpDiscover";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Discover LXI devices";
            this.Load += new EventHandler(this.SfpDiscover_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
