/*
 * One disc of the progress ring, which fades out: TouchMe lights it at full opacity, and each
 * PaintMe draws it and then dims it.
 */
using System.Drawing;

namespace Obnotra.SoftFrontPanel.Utility
{
    public class MyDisc
    {
        private RectangleF location;
        private int alpha;
        private Color fillColor;



        public MyDisc(RectangleF location, Color fillColor)
        {
            this.location = location;
            this.fillColor = fillColor;
        }

        public void TouchMe()
        {
            lock (this)
            {
                this.alpha = 255;
            }
        }

        public void PaintMe(Graphics g)
        {
            using (SolidBrush clr = new SolidBrush(Color.FromArgb(this.alpha, this.fillColor)))
            {
                g.FillEllipse(clr, location);
            }
            // Dims by 10 per paint, so a touched disc stays visible for 26 paints, from 255 down
            // to 5, before clamping at 0.
            this.alpha -= 10;

            if (alpha <= 0)
                alpha = 0;
        }


    }
}
