/*
 * Modal dialog that asks the user to pick a card type from a sorted list and exposes the choice
 * through SelectedCardType after it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obnotra.SoftFrontPanel.Forms
{
    public class SFPCardType : Form
    {
        /// <summary>
        /// Stays null unless OK or a double-click sets it, for example when the dialog is closed
        /// from its title bar.
        /// </summary>
        private string selectedCard = null;

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ListBox lstCardTypes;
        private Button btnOK;

        public SFPCardType(List<string> cardTypes)
        {
            InitializeComponent();

            lstCardTypes.Items.Clear();
            lstCardTypes.DataSource = cardTypes;
            // Selecting index 0 of an empty list throws, so cardTypes needs at least one entry.
            lstCardTypes.SelectedIndex = 0;
        }

        public string SelectedCardType
        {
            get { return selectedCard; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Text gives the selected item's text. The button's DialogResult closes the dialog
            // once this handler returns.
            selectedCard = lstCardTypes.Text;
        }

        private void lstCardTypes_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
            this.DialogResult = DialogResult.OK;
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFPCardType));
            this.label1 = new Label();
            this.lstCardTypes = new ListBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(164, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please, specify correct card type:";
            // 
            // lstCardTypes
            // 
            this.lstCardTypes.FormattingEnabled = true;
            this.lstCardTypes.Location = new Point(15, 25);
            this.lstCardTypes.Name = "lstCardTypes";
            this.lstCardTypes.Size = new Size(265, 186);
            this.lstCardTypes.Sorted = true;
            this.lstCardTypes.TabIndex = 1;
            this.lstCardTypes.DoubleClick += new EventHandler(this.lstCardTypes_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(109, 231);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // SFPCardType
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 266);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstCardTypes);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SFPCardType";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Card Type";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
