/*
 * Builds a fixed-size About dialog showing the product name and formatted version beside a bitmap
 * of the given icon, titled "About" plus the caption. The constructor runs InitializeComponent
 * first because that creates the controls it then fills. The OK button closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obnotra.SoftFrontPanel.Data;
using Obnotra.SoftFrontPanel.Properties;

namespace Obnotra.SoftFrontPanel.Forms
{
    /// <summary>
    /// Modal About box: the product's name and version under the main window's icon and caption.
    /// </summary>
    public class SfpAbout : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picIcon;
        private Label lblProduct;
        private Label lblVersion;
        private Button btnOK;

        public SfpAbout(Configuration config, Icon icon, string caption)
        {
            InitializeComponent();

            Icon = icon;
            Text = "About " + caption;
            // ToBitmap renders the icon into a bitmap for the 32 by 32 picture box, which centres
            // the image instead of stretching it.
            picIcon.Image = icon.ToBitmap();
            lblProduct.Text = Application.ProductName;
            // Resources.Version is a format string whose first placeholder takes the product
            // version.
            lblVersion.Text = string.Format(Resources.Version, Application.ProductVersion);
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
            this.picIcon = new PictureBox();
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new Point(12, 12);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(32, 32);
            this.picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.lblProduct.Location = new Point(56, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.TabIndex = 1;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(56, 38);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(137, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // SfpAbout
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(350, 107);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SfpAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
