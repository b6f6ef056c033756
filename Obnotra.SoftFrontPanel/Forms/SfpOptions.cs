/*
 * Shows the six global settings as text boxes built one per row and filled from config.Settings in
 * the constructor. OK validates the five numeric boxes top to bottom, then the broadcast address.
 * It stops at the first bad value, with an error message and focus on that box. Only when all pass
 * are the values written into config.Settings and the configuration saved to Sfp.config. A save
 * failure is reported, but the dialog still closes with OK.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Obnotra.SoftFrontPanel.Data;
using Obnotra.SoftFrontPanel.Properties;

namespace Obnotra.SoftFrontPanel.Forms
{
    /// <summary>
    /// Modal settings box for the global settings. OK checks every value before any is stored,
    /// then saves the configuration to Sfp.config; Cancel changes nothing.
    /// </summary>
    public class SfpOptions : Form
    {
        private readonly Configuration config;

        private System.ComponentModel.IContainer components = null;
        private TextBox txtBroadcastListenningPort;
        private TextBox txtBroadcastEchoTimeout;
        private TextBox txtBroadcastEchoPort;
        private TextBox txtBroadcastAddress;
        private TextBox txtDirectEchoTimeout;
        private TextBox txtDirectEchoPort;
        private Button btnOK;
        private Button btnCancel;

        public SfpOptions(Configuration config, Icon icon)
        {
            InitializeComponent();

            this.config = config;
            Icon = icon;
            txtBroadcastListenningPort.Text = config.Settings.BroadcastListenningPort.ToString();
            txtBroadcastEchoTimeout.Text = config.Settings.BroadcastEchoTimeout.ToString();
            txtBroadcastEchoPort.Text = config.Settings.BroadcastEchoPort.ToString();
            txtBroadcastAddress.Text = config.Settings.BroadcastAddress;
            txtDirectEchoTimeout.Text = config.Settings.DirectEchoTimeout.ToString();
            txtDirectEchoPort.Text = config.Settings.DirectEchoPort.ToString();
        }

        /// <summary>
        /// Shows the message and selects the box when its text is not a number in range.
        /// </summary>
        private bool IsValid(TextBox box, int minimum, int maximum, string message, out int value)
        {
            // Surrounding spaces are trimmed and both bounds are inclusive: for ports 0 and 65535
            // pass, while "70000" or "8o" fail. The out value is meaningful only when true is
            // returned.
            if (int.TryParse(box.Text.Trim(), out value) && value >= minimum && value <= maximum)
            {
                return true;
            }
            MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Focus moves to the offending box so the user can correct it directly.
            box.Focus();
            return false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int listenningPort, echoTimeout, echoPort, directTimeout, directPort;
            IPAddress address;

            // The || chain short-circuits, so only the first invalid box shows a message. Timeouts
            // must be at least 1 ms, so 0 is rejected there, while ports accept 0.
            if (!IsValid(txtBroadcastListenningPort, 0, 65535, Resources.ItIsNotAValidPort, out listenningPort)
                || !IsValid(txtBroadcastEchoTimeout, 1, int.MaxValue, Resources.ItIsNotAValidTimeout, out echoTimeout)
                || !IsValid(txtBroadcastEchoPort, 0, 65535, Resources.ItIsNotAValidPort, out echoPort)
                || !IsValid(txtDirectEchoTimeout, 1, int.MaxValue, Resources.ItIsNotAValidTimeout, out directTimeout)
                || !IsValid(txtDirectEchoPort, 0, 65535, Resources.ItIsNotAValidPort, out directPort))
            {
                return;
            }
            // An IPv4 address written in full, with its four parts.
            if (txtBroadcastAddress.Text.Trim().Split('.').Length != 4 || !IPAddress.TryParse(txtBroadcastAddress.Text.Trim(), out address))
            {
                MessageBox.Show(Resources.ItIsNotAValidBroadcastAddress, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtBroadcastAddress.Focus();
                return;
            }

            // These assignments run only after every check has passed, so a rejected OK leaves the
            // settings untouched.
            config.Settings.BroadcastListenningPort = listenningPort;
            config.Settings.BroadcastEchoTimeout = echoTimeout;
            config.Settings.BroadcastEchoPort = echoPort;
            // The address is stored as IPAddress formats it, not as raw box text, so surrounding
            // spaces are dropped.
            config.Settings.BroadcastAddress = address.ToString();
            config.Settings.DirectEchoTimeout = directTimeout;
            config.Settings.DirectEchoPort = directPort;
            try
            {
                // The whole configuration object is saved, not only the settings changed here.
                ConfigurationManager.SaveData("Sfp.config", typeof(Configuration), config);
            }
            catch
            {
                // Any exception from saving ends with this message; the new values stay in memory
                // and the dialog still closes with OK.
                MessageBox.Show(Resources.SaveError, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // btnOK has no DialogResult in the designer, so the form closes only here, after
            // validation has passed.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds one captioned text box per row.
        /// </summary>
        private TextBox AddSetting(string name, string caption, int row)
        {
            var label = new Label();
            label.AutoSize = true;
            // Rows are 26 pixels apart, and each label sits 3 pixels lower than its box to line up
            // with the box's text. Row 3, for example, puts the label at y 93 and the box at y 90.
            label.Location = new Point(12, 15 + row * 26);
            label.Text = caption;
            var box = new TextBox();
            box.Location = new Point(180, 12 + row * 26);
            box.Name = name;
            box.Size = new Size(120, 20);
            // TabIndex equals the row, so tabbing follows the rows 0 to 5, and the buttons take 6
            // and 7 after them.
            box.TabIndex = row;
            this.Controls.Add(label);
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txtBroadcastListenningPort = AddSetting("txtBroadcastListenningPort", "Broadcast listening port:", 0);
            this.txtBroadcastEchoTimeout = AddSetting("txtBroadcastEchoTimeout", "Broadcast echo timeout (ms):", 1);
            this.txtBroadcastEchoPort = AddSetting("txtBroadcastEchoPort", "Broadcast echo port:", 2);
            this.txtBroadcastAddress = AddSetting("txtBroadcastAddress", "Broadcast address:", 3);
            this.txtDirectEchoTimeout = AddSetting("txtDirectEchoTimeout", "Direct echo timeout (ms):", 4);
            this.txtDirectEchoPort = AddSetting("txtDirectEchoPort", "Direct echo port:", 5);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(144, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(225, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SfpOptions
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(314, 205);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SfpOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
