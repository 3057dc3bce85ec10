/*
 * Parses a curve string made of three ';'-separated sections into curve points and peak points,
 * and renders them as encoded image bytes. ExtractPoints ignores the first section. It reads the
 * second as '|'-separated integer heights placed at x = 1, 2, 3…, and the third as '|'-separated
 * "x,y" peaks. The extension methods pass both arrays to ElphoDrawer.CreateImage and save the
 * image, as PNG unless a format is given. They return the bytes or their Base64 text.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class HsElpho
    {
        public const string ID = "HSELPHO";

        /// <summary>
        /// Example: "H;10|20|30;2,15" gives points (1,10), (2,20), (3,30) and one peak (2,15). Null
        /// input, or any section count other than three, gives two empty arrays.
        /// </summary>
        public (PointF[] Points, PointF[] Peaks) ExtractPoints(string input)
        {
            var emptyPoints = (Array.Empty<PointF>(), Array.Empty<PointF>());

            // Input may be null
            var values = input?.Split(';');

            // The input has to consists of three sections.
            if (values == null || values.Length != 3)
            {
                return emptyPoints;
            }

            // Extract the main points of the curve.
            var points = this.GetValues(values[1])
                .Select(this.ParseInt)
                .Select((x, i) => x == int.MinValue ? PointF.Empty : new PointF(i + 1, x))
                .ToArray();

            // If they are invalid ignore the whole input string.
            if (points.Any(x => x.IsEmpty)) 
            {
                return emptyPoints;
            }

            // Extract the peaks of the curve.
            var peaks = this.GetValues(values[2])
                .Select(this.ParsePoint)
                .ToArray();
            return (points, peaks);
        }

        private string[] GetValues(string value)
        {
            // Outer pipes are trimmed, so "|1|2|" gives two items. An empty section gives one
            // empty string, which fails parsing and empties the whole result.
            return value.Trim('|').Split('|');
        }

        private int ParseInt(string value)
        {
            return int.TryParse(value ?? string.Empty, out var result) ? result : int.MinValue;
        }

        private PointF ParsePoint(string value)
        {
            var values = value?.Split(',');
            // Anything other than exactly one comma gives PointF.Empty. A coordinate that fails to
            // parse becomes int.MinValue, and peaks are not checked afterwards.
            if (values == null || values.Length != 2)
            {
                return PointF.Empty;
            }

            return new PointF(this.ParseInt(values[0]), this.ParseInt(values[1]));
        }
    }

    public static class HsElphoExtensions
    {
        public static string GetBase64(this HsElpho elpho, string input, ImageFormat format = null)
        {
            if (elpho == null)
            {
                throw new ArgumentNullException(nameof(elpho));
            }
            return Convert.ToBase64String(elpho.GetBytes(input, format));
        }

        public static byte[] GetBytes(this HsElpho elpho, string input, ImageFormat format = null)
        {
            if (elpho == null)
            {
                throw new ArgumentNullException(nameof(elpho));
            }

            var (points, peaks) = elpho.ExtractPoints(input);

            // Use a simple image builder to create an image based on the given points.
            using var image = new ElphoDrawer().CreateImage(points, peaks);

            using var memory = new MemoryStream();
            image?.Save(memory, format ?? ImageFormat.Png);
            return memory.ToArray();
        }
    }
}
