/*
 * Busy indicator made of a ring of ten fading discs around a centred status label. The timer
 * lights one disc after another and forces a repaint on every tick. Every paint dims all discs, so
 * a fading trail runs around the ring, and the fade speed follows the number of paints.
 * ChangeDiscs rebuilds the ring when the size, colour, radius or disc size changes. Each access to
 * the disc list takes a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Obnotra.SoftFrontPanel.Utility
{
    public class PiProgressBar : UserControl
    {
        private IList<MyDisc> ellipses = new List<MyDisc>();
        private const double k = Math.PI / 180; // radian per degree
        private int radius = 15;
        private const int steps = 10;
        /// <summary>
        /// 360 / steps is integer division: 10 steps give exactly 36 degrees, while a count that
        /// does not divide 360, such as 7, would truncate to 51.
        /// </summary>
        private const double beta = 360 / steps * k;

        private Color baseColor = Color.RoyalBlue;
        private string statusInfo = String.Empty;

        private int ticks = 0;
        private int activeDisc = 0;

        private float stepRadius = 5.0f;
        PointF center;

        private System.ComponentModel.IContainer components = null;
        private Timer timer;
        private Label lblStatus;

        public PiProgressBar()
        {
            InitializeComponent();
            this.lblStatus.Text = this.statusInfo;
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
            this.components = new System.ComponentModel.Container();
            this.timer = new Timer(this.components);
            this.lblStatus = new Label();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(58, 69);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(22, 13);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "X%";
            // 
            // PiProgressBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lblStatus);
            this.Name = "PiProgressBar";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ChangeDiscs()
        {
            // lock and translate coordinates to client from center
            lock (this.ellipses)
            {
                // Rebuilt discs start at alpha 0, so any fading trail restarts.
                this.ellipses.Clear();

                // The top-left corner of disc i sits on the circle at 36·i degrees. y is
                // subtracted because screen y grows downward, which makes the ring run
                // counter-clockwise. stepRadius is used as both width and height. For example,
                // centre (50,50), radius 15 and i=0 give a 5×5 rectangle at (65,50).
                for (int i = 0; i < steps; i++)
                    this.ellipses.Add(new MyDisc(
                        new RectangleF(center.X + (float)(radius * Math.Cos(beta * i)), center.Y - (float)(radius * Math.Sin(beta * i)), stepRadius, stepRadius), baseColor));
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Touch each disc to light.
            if ((ticks++) % 5 == 0)
            {
                // Only every fifth tick lights a disc, starting with disc 0 on the first tick.
                // With the timer's default 100 ms interval, that is a new disc every half second.
                // The list must already be filled by ChangeDiscs, or indexing it throws.
                lock (ellipses)
                    ellipses[activeDisc++].TouchMe();
            }

            // activeDisc has just been moved past the last disc, so it wraps to 0 before the next
            // lookup.
            if (this.activeDisc == steps)
                this.activeDisc = 0;

            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            lock (ellipses)
            {
                foreach (MyDisc disc in ellipses)
                    disc.PaintMe(e.Graphics);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // These are integer halves: a width of 101 puts the centre at x 50.
            center = new PointF(this.Size.Width / 2, this.Size.Height / 2);
            ChangeDiscs();
        }

        public void StartProgress()
        {
            this.timer.Enabled = true;
        }

        public void StopProgress()
        {
            this.timer.Enabled = false;
        }

        public string StatusInfo
        {
            set
            {
                this.statusInfo = value;
                this.lblStatus.Text = value;
                // Centers the label in the ring, wherever it stood before.
                this.lblStatus.Left = (int)center.X - this.lblStatus.Size.Width / 2;
                this.lblStatus.Top = (int)center.Y - this.lblStatus.Size.Height / 2;
            }
            get { return this.statusInfo; }
        }

        public Color ProgressBarColor
        {
            get { return this.baseColor; }
            set
            {
                this.baseColor = value;
                ChangeDiscs();
            }
        }

        public int Radius
        {
            get { return this.radius; }
            set 
            { 
                this.radius = value;
                ChangeDiscs();
            }
        }

        public float StepRadius
        {
            get { return this.stepRadius; }
            set
            {
                this.stepRadius = value;
                ChangeDiscs();
            }
        }
    }
}
