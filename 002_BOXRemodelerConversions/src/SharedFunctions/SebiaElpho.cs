/*
 * Reads a curve from one of three text layouts and renders it either as a compact text encoding or
 * as a bitmap. The constructors fill shared state: a list of curve heights that starts with an
 * origin point, the largest height, dip markers and, for one layout, peak ranges. getOlympusFormat
 * scales that state to a 0–255 text line. getSebiaElphoImg scales it to a 1750×1200 image, which
 * getSebiaElpho turns into bytes. Nothing changes the state after construction, so the output
 * methods can be called in any order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Linq;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class SebiaElpho
    {
        /// <summary>
        /// Each data point gets X = Count + 1, taken before it is added, so after the (0,0) origin
        /// the X values run 2, 3, 4…
        /// </summary>
        private List<PointF> curvePoints = new List<PointF>();
        private int scaleFactor = 0;
        private int maxPoint = 0;
        /// <summary>
        /// Dip markers. In the Sebia and Molis layouts, X equals the X of the flagged curve point;
        /// in the HuS layout, X comes from the input.
        /// </summary>
        private List<PointF> minPoints = new List<PointF>();
        private int width = 1750;
        private int height = 1200;
        private char scaleFlag;
        /// <summary>
        /// Peak ranges as offsets counted back from the end of the curve. Add throws on a repeated
        /// key, and nothing catches it.
        /// </summary>
        private Dictionary<int, int> peakDef = new Dictionary<int, int>();

        public enum InputValue
        {
            SebiaStandard,
            MolisStandard,
            HuSStandard
        }

        /// <summary>
        /// Layout: characters 0–3 are skipped, character 4 is the scale flag and 5–8 a decimal
        /// scale factor, followed by four 8-character peak blocks and then 4-character curve
        /// entries. Input too short for the header and blocks makes Substring throw out of the
        /// constructor.
        /// </summary>
        public SebiaElpho(string graphicData)
        {
            scaleFlag = Convert.ToChar(graphicData.Substring(4, 1));
            scaleFactor = Int32.Parse(graphicData.Substring(5, 4));
            graphicData = graphicData.Substring(9);
            for (int i = 0; i <= 3; i++)
            {
                // An all-zero block means no peak. Otherwise digits 1–3 are the key and 5–7 the
                // value, so "00450120" gives key 45 and value 120.
                if (graphicData.Substring(i * 8, 8) != "00000000")
                {
                    peakDef.Add(Convert.ToInt32(graphicData.Substring(i * 8 + 1, 3)), Convert.ToInt32(graphicData.Substring(i * 8 + 5, 3)));
                }
            }
            graphicData = graphicData.Substring(32);
            curvePoints.Add(new Point(0, 0));
            do
            {
                try
                {
                    if (graphicData.Substring(0, 1) == "8" || graphicData.Substring(0, 1) == "0")
                    {
                        // An entry is a flag character followed by three hex digits, so "80FA"
                        // adds height 0x0FA = 250. Entries with any other first character add
                        // nothing and don't advance X.
                        curvePoints.Add(new Point(curvePoints.Count + 1, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)));
                        if (maxPoint < Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)) { maxPoint = Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16); }
                        // Count after the add equals the new point's X, so only '8' entries from X
                        // 21 on become dips.
                        if (graphicData.Substring(0, 1) == "8" && curvePoints.Count > 20) { minPoints.Add(new Point(curvePoints.Count, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16))); }
                    }
                }
                catch
                { }
                // The cursor moves four characters even when the entry was skipped or failed to
                // parse. A remainder shorter than four ends the loop and is dropped.
                graphicData = graphicData.Substring(4);
            }
            while (graphicData.Length >= 4);
        }

        /// <summary>
        /// SebiaStandard repeats the single-argument constructor step for step. The other layouts
        /// skip the header and never set peak ranges.
        /// </summary>
        public SebiaElpho(string graphicData, InputValue inputVal)
        {
            switch (inputVal)
            {
                case InputValue.SebiaStandard:
                    {
                        scaleFlag = Convert.ToChar(graphicData.Substring(4, 1));
                        scaleFactor = Int32.Parse(graphicData.Substring(5, 4));
                        graphicData = graphicData.Substring(9);
                        for (int i = 0; i <= 3; i++)
                        {
                            if (graphicData.Substring(i * 8, 8) != "00000000")
                            {
                                peakDef.Add(Convert.ToInt32(graphicData.Substring(i * 8 + 1, 3)), Convert.ToInt32(graphicData.Substring(i * 8 + 5, 3)));
                            }
                        }
                        graphicData = graphicData.Substring(32);
                        curvePoints.Add(new Point(0, 0));
                        do
                        {
                            try
                            {
                                if (graphicData.Substring(0, 1) == "8" || graphicData.Substring(0, 1) == "0")
                                {
                                    curvePoints.Add(new Point(curvePoints.Count + 1, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)));
                                    if (maxPoint < Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)) { maxPoint = Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16); }
                                    if (graphicData.Substring(0, 1) == "8" && curvePoints.Count > 20) { minPoints.Add(new Point(curvePoints.Count, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16))); }
                                }
                            }
                            catch
                            { }
                            graphicData = graphicData.Substring(4);
                        }
                        while (graphicData.Length >= 4);
                    }
                    break;
                case InputValue.MolisStandard:
                    {
                        curvePoints.Add(new Point(0, 0));
                        try
                        {
                            // A trailing ",0,0,0" padding run within the last 30 chars is cut at
                            // the last ",0,". LastIndexOf returns -1 when nothing is found, so
                            // short inputs without the run skip this.
                            if (graphicData.LastIndexOf(",0,0,0") > Math.Max(-1, graphicData.Length - 30)) { graphicData = graphicData.Substring(0, graphicData.LastIndexOf(",0,")); }
                        }
                        catch { }
                        foreach (string pointValue in graphicData.Split(","))
                        {
                            try
                            {
                                // Values are decimal with any 'F' removed. A leading 'F' marks a
                                // dip once X passes 20: "F120" at X 25 adds height 120 and dip
                                // (25,120). A value that fails to parse throws before Add, so it
                                // takes no X.
                                curvePoints.Add(new Point(curvePoints.Count + 1, int.Parse(pointValue.Replace("F", ""))));
                                if (maxPoint < int.Parse(pointValue.Replace("F", ""))) { maxPoint = int.Parse(pointValue.Replace("F", "")); }
                                if (pointValue.StartsWith("F") && curvePoints.Count > 20) { minPoints.Add(new Point(curvePoints.Count, int.Parse(pointValue.Replace("F", "")))); }
                            }
                            catch { }
                        }
                    }
                    break;
                case InputValue.HuSStandard:
                    {
                        curvePoints.Add(new Point(0, 0));
                        string[] s = graphicData.Split(";");
                        // Without exactly three ';' sections, only the origin point remains.
                        if (s.Length != 3) { return; }
                        // Segments are not trimmed, so empty pieces from a leading or trailing '|'
                        // fail to parse and are skipped.
                        foreach (string pointValue in s[1].Split("|"))
                        {
                            try
                            {
                                curvePoints.Add(new Point(curvePoints.Count + 1, int.Parse(pointValue.Replace("F", ""))));
                                if (maxPoint < int.Parse(pointValue.Replace("F", ""))) { maxPoint = int.Parse(pointValue.Replace("F", "")); }
                            }
                            catch { }
                        }
                        foreach (string dipValue in s[2].Split("|"))
                        {
                            try
                            {
                                // Each "x,y" pair gives the dip's position and height.
                                minPoints.Add(new Point(int.Parse(dipValue.Split(",")[0]), int.Parse(dipValue.Split(",")[1])));
                            }
                            catch { }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Heights are scaled to 0-255 and inverted (255 - y). Example: maxPoint 2000 and y 1000
        /// give 255 - 127 = 128. With maxPoint 0 the scale is 0.
        /// </summary>
        public string getOlympusFormat()
        {
            // Heights follow "CTE2;", separated by '|'. Then come ';' and one "x,255" entry per
            // dip, and the string always ends in '|'. Curve points (0,0) and (2,100) with no dips
            // give "CTE2;255|0;|".
            var sRes = "CTE2;";
            double wP = maxPoint == 0 ? 0 : 255.0 / maxPoint;
            foreach (PointF lPoint in curvePoints)
            {
                sRes = sRes + (sRes.EndsWith(";") ? "" : "|") + (255 - ((int)(lPoint.Y * wP))).ToString();
            }

            sRes = sRes + ";";
            foreach (PointF lPoint in minPoints)
            {
                // Every dip is written with height 255 whatever its Y, and X is truncated to an
                // integer.
                sRes = sRes + (sRes.EndsWith(";") ? "" : "|") + ((int)lPoint.X).ToString() + ",255";
            }
            return sRes + "|";
        }

        public Bitmap getSebiaElphoImg()
        {
            // The caller owns the returned bitmap; getSebiaElpho disposes it after conversion.
            Bitmap bmp = new Bitmap(width, height);
            using Graphics g = Graphics.FromImage(bmp);
            g.PageUnit = GraphicsUnit.Pixel;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Color.White);
            List<PointF> lPoints = new List<PointF>();
            List<PointF> lImgCurve = new List<PointF>();
            List<List<PointF>> lImgPeaks = new List<List<PointF>>();
            List<List<PointF>> lImgPeakFills = new List<List<PointF>>();
            // The curve's highest point maps to 73% of the image height, and the baseline sits at
            // 74% (888 px of 1200), leaving space for peak labels above. A flat curve keeps scale 0.
            double wP = maxPoint == 0 ? 0 : (height * 0.73) / maxPoint;
            // Each constructor branch for the three defined layouts adds the origin, so Count is
            // at least 1. For example, 100 points give 1277.5 / 100 = 12.775 px per X unit.
            double wX = (width * .73) / curvePoints.Count;
            foreach (PointF lPoint in curvePoints)
            {
                // Screen Y grows downward, so heights are subtracted from the 888 px baseline.
                // With maxPoint 500, wP is 876 / 500 = 1.752, and a height of 250 lands at 888 −
                // 438 = 450.
                lPoints.Add(new PointF((float)(lPoint.X * wX), (float)(height * 0.74 - lPoint.Y * wP)));
                lImgCurve.Add(new PointF((float)(lPoint.X * wX), (float)(height * 0.74)));
            }
            if (peakDef.Count > 0)
            {
                foreach (KeyValuePair<int, int> lPeak in peakDef)
                {
                    PointF[] ar = lPoints.ToArray();
                    lImgPeaks.Add(new List<PointF>());
                    // Each range takes screen points from index Length − value to Length − key
                    // inclusive. For example, 100 points with key 45 and value 60 take indices 40
                    // to 55. A key below 1, or a value above Length, indexes outside the array and
                    // throws.
                    for (int i = ar.Length - lPeak.Value; i <= ar.Length - lPeak.Key; i++)
                    {
                        lImgPeaks[lImgPeaks.Count - 1].Add(ar[i]);
                    }
                }
            }
            using Pen p = new Pen(Brushes.Gray, 2);
            g.DrawCurve(Pens.Gray, lImgCurve.ToArray());
            g.FillClosedCurve(Brushes.LightGray, lPoints.ToArray());
            foreach (List<PointF> lPoi in lImgPeakFills)
            {
                if (lPoi.Count > 0)
                {
                    g.FillClosedCurve(Brushes.Gray, lPoi.ToArray());
                    List<PointF> lPc = new List<PointF>();
                    lPc.Add(new PointF(lPoi[0].X, (float)(height * 0.74)));
                    lPc.Add(new PointF(lPoi[0].X, lPoi[0].Y - 0.5F));
                    lPc.Add(new PointF(lPoi[lPoi.Count - 1].X, lPoi[lPoi.Count - 1].Y - 0.5F));
                    lPc.Add(new PointF(lPoi[lPoi.Count - 1].X, (float)(height * 0.74)));
                    g.FillPolygon(Brushes.Gray, lPc.ToArray());
                }
            }
            int PeakNumbers = 1;
            SortedDictionary<float, PointF> peakNumPositions = new SortedDictionary<float, PointF>();
            foreach (List<PointF> lPoi in lImgPeaks)
            {
                if (lPoi.Count > 0)
                {
                    // The dark fill covers the peak slice itself. The polygon from the baseline up
                    // to the slice's two ends fills the band beneath it.
                    g.FillClosedCurve(Brushes.DimGray, lPoi.ToArray());
                    List<PointF> lPc = new List<PointF>();
                    lPc.Add(new PointF(lPoi[0].X, (float)(height * 0.74)));
                    lPc.Add(new PointF(lPoi[0].X, lPoi[0].Y - 0.5F));
                    lPc.Add(new PointF(lPoi[lPoi.Count - 1].X, lPoi[lPoi.Count - 1].Y - 0.5F));
                    lPc.Add(new PointF(lPoi[lPoi.Count - 1].X, (float)(height * 0.74)));
                    g.FillPolygon(Brushes.Gray, lPc.ToArray());
                    float minHeight = 0;
                    foreach (PointF lPt in lPoi)
                    {
                        // minHeight ends as the smallest screen Y, which is the highest point of
                        // the peak; 0 doubles as the not-yet-set marker.
                        if (minHeight > lPt.Y || minHeight == 0) { minHeight = lPt.Y; }
                    }
                    float minX = lPoi[0].X < lPoi[lPoi.Count - 1].X ? lPoi[0].X : lPoi[lPoi.Count - 1].X;
                    float posX = minX + Math.Abs(lPoi[0].X - lPoi[lPoi.Count - 1].X) / 2;
                    // Labels sit at the slice's horizontal middle. Keys are the running peak
                    // number, so the sorted dictionary keeps them in peak order.
                    peakNumPositions.Add(PeakNumbers, new PointF(posX, minHeight));
                    PeakNumbers++;
                }
            }

            if (peakNumPositions.Count > 0)
            {
                using Font font = new Font("Courier New", 48, FontStyle.Bold);
                for (int lNum = 0; lNum < peakNumPositions.Count; lNum++)
                {
                    // Each label is shifted 15 px left and raised by its own text height plus 10
                    // px, so it sits above the peak's top.
                    g.DrawString((lNum + 1).ToString(), font, Brushes.DimGray, peakNumPositions.ElementAt(lNum).Value.X - 15, peakNumPositions.ElementAt(lNum).Value.Y - g.MeasureString((lNum + 1).ToString(), font).Height - 10);
                }
            }
            // The black outline is drawn after all fills so it stays on top. The two ticks that
            // follow mark the baseline's first and last X and are 20 px tall.
            g.DrawCurve(Pens.Black, lPoints.ToArray());
            g.DrawLine(p, lImgCurve[0].X, lImgCurve[0].Y - 10, lImgCurve[0].X, lImgCurve[0].Y + 10);
            g.DrawLine(Pens.Gray, lImgCurve[lImgCurve.Count - 1].X, lImgCurve[lImgCurve.Count - 1].Y - 10, lImgCurve[lImgCurve.Count - 1].X, lImgCurve[lImgCurve.Count - 1].Y + 10);
            foreach (PointF lPointf in minPoints)
            {
                // Dip lines reuse wX and wP so they line up with the curve. Each runs from 10 px
                // above the dip's scaled height to 10 px below the baseline.
                g.DrawLine(p, (float)(lPointf.X * wX), (float)((height * 0.74) - (float)(lPointf.Y * wP)) - 10, (float)(lPointf.X * wX), (float)((height * 0.74) + 10));
            }
            return bmp;
        }

        public byte[] getSebiaElpho()
        {
            using Bitmap b = getSebiaElphoImg();
            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(b, typeof(byte[]));
        }
    }
}
