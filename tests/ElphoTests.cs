/*
 * Checks the electrophoresis curve path. SebiaElpho turns an instrument string into CTE2 text
 * through getOlympusFormat, HsElpho draws CTE2 text as PNG bytes, and
 * GraphicConversion.getImageStream picks the reader by GraphicType. Every drawn image is expected
 * to be 1750 by 1200 pixels, and unreadable input gives an empty byte array rather than an
 * exception.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using BOXRemodeler.Conversions.SharedFunctions;
using Xunit;

namespace BOXTests
{
    public class ElphoTests
    {
        private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        // Sebia layout: 4 chars, scale flag, 4-digit scale factor, four 8-char peak blocks, then
        // 4-char samples ("0" + hex height, "8" + hex height for a dip).
        internal static string SebiaCurve()
        {
            // Only the first peak block holds non-zero digits.
            StringBuilder data = new StringBuilder("ELPHA0100" + "00050015" + "00000000" + "00000000" + "00000000");
            for (int i = 0; i < 40; i++)
            {
                // Two bell curves are added together: height 1000 centred on sample 15 and height
                // 400 centred on sample 32. At sample 15 the second term is near zero, so the
                // sample is 1000, written as 3E8.
                int y = (int)(1000 * Math.Exp(-Math.Pow(i - 15, 2) / 30.0)) + (int)(400 * Math.Exp(-Math.Pow(i - 32, 2) / 10.0));
                data.Append((i == 25 ? "8" : "0") + y.ToString("X3"));
            }
            return data.ToString();
        }

        private static Image Decode(byte[] bytes)
        {
            return Image.FromStream(new MemoryStream(bytes));
        }

        [Fact]
        public void SebiaCurve_GivesCte2_ThatHsElphoDrawsAsPng()
        {
            string cte2 = new SebiaElpho(SebiaCurve()).getOlympusFormat();
            Assert.StartsWith("CTE2;255|", cte2);
            Assert.EndsWith(";27,255|", cte2);

            byte[] png = new HsElpho().GetBytes(cte2);

            // A PNG ends with the IEND chunk type and its 4-byte CRC, so the four bytes starting
            // eight from the end must read IEND.
            Assert.Equal(PngSignature, png.Take(8).ToArray());
            Assert.Equal("IEND", Encoding.ASCII.GetString(png, png.Length - 8, 4));
            using Image image = Decode(png);
            Assert.Equal(new Size(1750, 1200), image.Size);
        }

        [Fact]
        public void GraphicConversion_GivesAnImageForEachType_AndNoneForUnreadableInput()
        {
            GraphicConversion conversion = new GraphicConversion();
            string cte2 = new SebiaElpho(SebiaCurve()).getOlympusFormat();
            // The same curve in the MolisElpho form: comma-separated decimal heights, with F
            // marking the dip at sample 25.
            string molis = string.Join(",", Enumerable.Range(0, 40).Select(i => (i == 25 ? "F" : "") + (int)(1000 * Math.Exp(-Math.Pow(i - 15, 2) / 30.0))));

            foreach ((GraphicType type, string data) in new[] { (GraphicType.SebiaElpho, SebiaCurve()), (GraphicType.MolisElpho, molis), (GraphicType.HuSElpho, cte2) })
            {
                using Image image = Decode(conversion.getImageStream(type, data));
                Assert.Equal(new Size(1750, 1200), image.Size);
            }
            // A flat curve has no highest point to scale by, and is drawn in black on the baseline.
            using Image flat = Decode(conversion.getImageStream(GraphicType.SebiaElpho, "ELPHA0100" + new string('0', 32 + 4 * 40)));
            Assert.Equal(Color.Black.ToArgb(), ((Bitmap)flat).GetPixel(600, 888).ToArgb());
            // CTE2 text whose values cannot be read gives an empty array.
            Assert.Empty(conversion.getImageStream(GraphicType.HuSElpho, "CTE2;12|x|7;|"));
            Assert.Empty(new HsElpho().GetBytes("no curve"));
        }
    }
}
