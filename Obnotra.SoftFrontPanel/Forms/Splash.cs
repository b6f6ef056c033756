/*
 * Shows a borderless, topmost splash window on a separate background STA thread while the caller
 * keeps working. StartSplashScreen starts that thread, which builds the form, stores it in the
 * static screen field and runs ShowDialog. The caller waits on the shown event until the form's
 * Load handler sets it. SetStatus and StopSplashScreen reach the form only through Invoke, so the
 * status text and Close run on the splash thread; closing ends ShowDialog, and the using block
 * there disposes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Obnotra.SoftFrontPanel.Forms
{
    public delegate void CloseSplashDelegate();
    public delegate void StateSplashDelegate(string status);

    /// <summary>
    /// The splash runs on its own STA thread, held in one static instance. Other threads reach it
    /// through Invoke.
    /// </summary>
    public class SplashScreen : Form
    {
        private static SplashScreen screen;
        /// <summary>
        /// Set once the splash has its window, so that StopSplashScreen always finds one to close.
        /// </summary>
        private static readonly ManualResetEvent shown = new ManualResetEvent(false);
        /// <summary>
        /// Bound in the constructor and passed to Invoke by the static methods, so their targets
        /// run on the splash thread.
        /// </summary>
        CloseSplashDelegate close;
        StateSplashDelegate state;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private PictureBox pbLogo;
        private Panel pnlBottom;
        private Label lblVersion;
        private Label lblProduct;
        private Label lblSplashScreenCopyRight;
        private Obnotra.SoftFrontPanel.Utility.PiProgressBar piProgressBar;

        /// <summary>
        /// Runs on the splash thread. Close hides the splash, which ends ShowDialog and lets
        /// that thread dispose it and finish; disposing it here would keep ShowDialog running.
        /// </summary>
        void InternalCloseSplash()
        {
            this.Close();
        }

        void InternalState(string status)
        {
            SplashScreen.screen.piProgressBar.StatusInfo = status;
        }

        /// <summary>
        /// ShowDialog runs the splash message loop on this thread until the form closes.
        /// </summary>
        private static void DoSplash()
        {
            // The static field is set before ShowDialog, so SetStatus and StopSplashScreen can
            // find the form once shown is set.
            using (SplashScreen splash = SplashScreen.screen = new SplashScreen())
            {
                splash.TopMost = true;
                splash.ShowDialog();
            }
        }

        public SplashScreen()
        {
            InitializeComponent();
            // Matches the form width to the logo bitmap.
            this.Width = this.pbLogo.Image.Width;
            close = new CloseSplashDelegate(InternalCloseSplash);
            state = new StateSplashDelegate(InternalState);
            this.lblProduct.Text = Application.ProductName;
            this.lblVersion.Text = "Version: " + Application.ProductVersion;
            DateTime current = DateTime.Now;

            if (current.Year == 2008)
                this.lblSplashScreenCopyRight.Text = @"(c) 2008 Example Instruments Inc.";
            else
                this.lblSplashScreenCopyRight.Text = @"(c) 2008 - " + DateTime.Now.Year.ToString() + @" Example Instruments Inc.";
        }

        /// <summary>
        /// Load comes after the window handle exists, so Invoke from other threads works once shown
        /// is set.
        /// </summary>
        private void SplashScreen_Load(object sender, EventArgs e)
        {
            this.piProgressBar.StartProgress();
            shown.Set();
        }

        /// <summary>
        /// Stops the progress timer as the form closes.
        /// </summary>
        private void SplashScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.piProgressBar.StopProgress();
        }

        public static void StartSplashScreen()
        {
            Application.DoEvents();
            // WinForms windows need an STA thread. A background thread does not keep the process
            // alive after the main window exits.
            Thread thread = new Thread(new ThreadStart(DoSplash));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            // Reset before the thread starts, so WaitOne waits for this splash's Load and not an
            // earlier one.
            shown.Reset();
            thread.Start();
            shown.WaitOne();
            Application.DoEvents();
        }

        public static void StopSplashScreen()
        {
            Application.DoEvents();
            // Taken once, so that two threads stopping it at the same time close it only once.
            SplashScreen splash = Interlocked.Exchange(ref SplashScreen.screen, null);
            if (splash != null)
                splash.Invoke(splash.close);
            Application.DoEvents();
        }

        /// <summary>
        /// Does nothing when no splash is showing.
        /// </summary>
        public static void SetStatus(string newStatus)
        {
            if (SplashScreen.screen != null)
                SplashScreen.screen.Invoke(SplashScreen.screen.state, newStatus);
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
        /// The logo fills the space above the 60-pixel bottom strip holding the labels and the
        /// progress ring.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.pbLogo = new PictureBox();
            this.pnlBottom = new Panel();
            this.lblVersion = new Label();
            this.lblProduct = new Label();
            this.lblSplashScreenCopyRight = new Label();
            this.piProgressBar = new Obnotra.SoftFrontPanel.Utility.PiProgressBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pbLogo);
            this.panel1.Controls.Add(this.pnlBottom);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(500, 214);
            this.panel1.TabIndex = 0;
            // 
            // pbLogo
            // 
            this.pbLogo.Dock = DockStyle.Fill;
            this.pbLogo.Image = Obnotra.SoftFrontPanel.Properties.Resources.LogoSplash;
            this.pbLogo.InitialImage = null;
            this.pbLogo.Location = new Point(0, 0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(498, 152);
            this.pbLogo.TabIndex = 4;
            this.pbLogo.TabStop = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.Beige;
            this.pnlBottom.Controls.Add(this.piProgressBar);
            this.pnlBottom.Controls.Add(this.lblVersion);
            this.pnlBottom.Controls.Add(this.lblProduct);
            this.pnlBottom.Controls.Add(this.lblSplashScreenCopyRight);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 152);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(498, 60);
            this.pnlBottom.TabIndex = 3;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(3, 25);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(96, 13);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "XXX_Version_XXX";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblProduct.ForeColor = Color.RoyalBlue;
            this.lblProduct.Location = new Point(2, 3);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(209, 20);
            this.lblProduct.TabIndex = 1;
            this.lblProduct.Text = "XXX_ProductName_XXX";
            // 
            // lblSplashScreenCopyRight
            // 
            this.lblSplashScreenCopyRight.AutoSize = true;
            this.lblSplashScreenCopyRight.Location = new Point(3, 40);
            this.lblSplashScreenCopyRight.Name = "lblSplashScreenCopyRight";
            this.lblSplashScreenCopyRight.Size = new Size(124, 13);
            this.lblSplashScreenCopyRight.TabIndex = 0;
            this.lblSplashScreenCopyRight.Text = "XXX_Manufacturer_XXX";
            // 
            // piProgressBar
            // 
            this.piProgressBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.piProgressBar.Location = new Point(443, 3);
            this.piProgressBar.Name = "piProgressBar";
            this.piProgressBar.ProgressBarColor = Color.RoyalBlue;
            this.piProgressBar.Radius = 15;
            this.piProgressBar.Size = new Size(52, 52);
            this.piProgressBar.StatusInfo = "";
            this.piProgressBar.StepRadius = 5F;
            this.piProgressBar.TabIndex = 3;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(500, 214);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TransparencyKey = SystemColors.Control;
            this.Load += new EventHandler(this.SplashScreen_Load);
            this.FormClosed += new FormClosedEventHandler(this.SplashScreen_FormClosed);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
