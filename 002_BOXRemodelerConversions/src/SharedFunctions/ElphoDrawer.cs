using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    /// <summary>
    /// Draws a curve in the CTE2 form (heights counted down from 255 at the baseline) the way
    /// SebiaElpho draws its own: a filled curve over a baseline and a separator line at each peak.
    /// </summary>
    public class ElphoDrawer
    {
        private int width = 1750;
        private int height = 1200;

        /// <summary>
        /// Returns null when there are fewer than two curve points.
        /// </summary>
        public Bitmap CreateImage(PointF[] curve, PointF[] peaks)
        {
            if (curve == null || curve.Length < 2)
            {
                return null;
            }

            Bitmap bmp = new Bitmap(width, height);
            using Graphics g = Graphics.FromImage(bmp);
            g.PageUnit = GraphicsUnit.Pixel;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Color.White);

            float baseLine = (float)(height * 0.74);
            double wX = (width * .73) / curve.Max(x => x.X);
            double wP = (height * 0.73) / 255;
            PointF[] lPoints = curve.Select(x => new PointF((float)(x.X * wX), (float)(baseLine - (255 - x.Y) * wP))).ToArray();

            PointF[] lFill = new[] { new PointF(lPoints[0].X, baseLine) }.Concat(lPoints).Append(new PointF(lPoints[^1].X, baseLine)).ToArray();
            g.FillPolygon(Brushes.LightGray, lFill);
            g.DrawLine(Pens.Gray, lPoints[0].X, baseLine, lPoints[^1].X, baseLine);
            g.DrawLines(Pens.Black, lPoints);

            using Pen p = new Pen(Brushes.Gray, 2);
            foreach (PointF lPeak in peaks ?? Array.Empty<PointF>())
            {
                // Curve points count X from 1, so a peak at X stands over point X - 1.
                PointF lAt = lPoints[Math.Clamp((int)Math.Round(lPeak.X) - 1, 0, lPoints.Length - 1)];
                g.DrawLine(p, lAt.X, lAt.Y - 10, lAt.X, baseLine + 10);
            }
            return bmp;
        }
    }
}
