/*
 * Shows a fixed-size information dialog for one card type. The label gets the type through a
 * resource format string. The read-only box gets the description of the first card definition
 * whose type matches. The search stops at the first match, so with duplicate types only the
 * earliest shows. With no match the box stays empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obnotra.SoftFrontPanel.Data;
using Obnotra.SoftFrontPanel.Properties;

namespace Obnotra.SoftFrontPanel.Forms
{
    /// <summary>
    /// Modal information box: the card type and the description its definition holds. A type
    /// that no definition holds is shown without a description.
    /// </summary>
    public class SfpDescription : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblCardType;
        private TextBox txtDescription;
        private Button btnOK;

        public SfpDescription(Configuration config, string cardType, Icon icon)
        {
            InitializeComponent();

            Icon = icon;
            lblCardType.Text = string.Format(Resources.CardDetailString, cardType);
            // String == compares ordinally and case-sensitively, so "abc" does not match "ABC".
            foreach (CardInfo card in config.CardsDefinition)
            {
                if (card.CardType == cardType)
                {
                    txtDescription.Text = card.Description;
                    break;
                }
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
            this.lblCardType = new Label();
            this.txtDescription = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblCardType
            // 
            this.lblCardType.AutoSize = true;
            this.lblCardType.Location = new Point(12, 9);
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.TabIndex = 0;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(15, 28);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(365, 150);
            this.txtDescription.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(160, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // SfpDescription
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 225);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblCardType);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SfpDescription";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
