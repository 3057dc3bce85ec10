/*
 * Builds the text of an HL7 v2 message from a JSON report and a scheme of rows, each row giving a
 * segment, a field, a conversion type and its content. convertToHL7 groups the rows by segment,
 * and for each segment getFields gathers the row values from getValue per field number, then
 * getSegment joins them. Segments before OBX are built once; OBX and the segments after it are
 * built once per result. Lookups go through the shared JSONToLDT_convert, and MSH-18 decides the
 * code page that is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodeler.Conversions.JSONToConversion.LDTConversion;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodeler.Conversions.JSONToHL7.HL7Conversion
{
    /// <summary>
    /// Builds an HL7 v2 message from a JSON report by a scheme, reading the JSON the way the LDT
    /// export does: MSH and the order segments once, OBX and its NTE once per result.
    /// </summary>
    public class JSONToHL7_convert
    {
        private readonly JSONToLDT_convert ldtConv = new JSONToLDT_convert();
        private readonly Converters hl7Convert = new Converters();

        public string convertToHL7(JSON_fulldata jFull, ConversionHL7_fulldata convScheme, SubLabClass subLab, out int fileEncrypt, byte[] pdfFile = null, string writePath = "")
        {
            // Set before any lookup, so the content and standard values read through ldtConv use
            // this sub-lab.
            ldtConv.int_SubClass = subLab;
            bool writeFile = pdfFile != null && !string.IsNullOrEmpty(writePath);
            // Written first, so a FILEPATH row names a file that exists; without it the path
            // passed on is empty.
            if (writeFile) File.WriteAllBytes(writePath, pdfFile);

            // Ordering by the HL7RowTypes value sets the segment order; a scheme without rows
            // gives an empty message.
            List<KumulatedDatas> segments = (convScheme.HL7RowDatas ?? new List<ConversionHL7_RowData>())
                .GroupBy(x => x.HL7RowType).OrderBy(x => x.Key)
                .Select(x => new KumulatedDatas { hl7RowType = x.Key, hl7RowData = x.ToList() }).ToList();

            StringBuilder message = new StringBuilder();
            Dictionary<int, string> msh = null;
            foreach (KumulatedDatas segment in segments.Where(x => x.hl7RowType < HL7RowTypes.OBX))
            {
                Dictionary<int, string> fields = getFields(jFull, null, null, segment, pdfFile, writeFile ? writePath : "");
                if (segment.hl7RowType == HL7RowTypes.MSH) msh = fields;
                message.Append(getSegment(segment.hl7RowType, fields));
            }

            int setID = 0;
            foreach (JSON_snglcontent result in jFull.full_singlecont ?? new List<JSON_snglcontent>())
            {
                // With no sample whose sample_Index equals scont_prbindx, sample is null.
                JSON_samples sample = jFull.full_samples?.FirstOrDefault(x => x.sample_Index == result.scont_prbindx);
                foreach (KumulatedDatas segment in segments.Where(x => x.hl7RowType >= HL7RowTypes.OBX))
                {
                    Dictionary<int, string> fields = getFields(jFull, result, sample, segment, pdfFile, writeFile ? writePath : "");
                    // Only an OBX with some value gets a set ID, and getSegment drops the rest, so
                    // the written OBX are numbered 1, 2, 3 without gaps: three results with the
                    // second one empty give 1 and 2. This replaces any value the scheme gave for
                    // OBX-1.
                    if (segment.hl7RowType == HL7RowTypes.OBX && fields.Values.Any(x => x != "")) fields[1] = (++setID).ToString();
                    message.Append(getSegment(segment.hl7RowType, fields));
                }
            }

            // With no MSH, or no field 18, the default code page is returned.
            string codePage = msh != null && msh.TryGetValue(18, out string mshCode) ? mshCode : "";
            fileEncrypt = codePage switch
            {
                "8859/1" => 28591,
                "8859/15" => 28605,
                "UNICODE UTF-8" => 65001,
                _ => Encoding.Default.CodePage,
            };
            return message.ToString();
        }

        /// <summary>
        /// A segment whose rows all give "" is left out. MSH-1 is the field separator itself, so
        /// MSH's fields start with MSH-2.
        /// </summary>
        private static string getSegment(HL7RowTypes rowType, Dictionary<int, string> fields)
        {
            // This also keeps Max below from running on an empty dictionary.
            if (fields.Values.All(x => x == "")) return "";
            int first = rowType == HL7RowTypes.MSH ? 2 : 1;
            // Missing fields up to the highest number are written empty: a segment with fields 2 =
            // x and 5 = y gives its enum member's name, then ||x|||y and a carriage return.
            IEnumerable<string> values = Enumerable.Range(first, Math.Max(fields.Keys.Max() - first + 1, 0)).Select(x => fields.GetValueOrDefault(x, ""));
            return rowType + "|" + string.Join("|", values) + "\r";
        }

        private Dictionary<int, string> getFields(JSON_fulldata jFull, JSON_snglcontent jSngl, JSON_samples jSample, KumulatedDatas segment, byte[] pdfFile, string filePath)
        {
            Dictionary<int, string> fields = new Dictionary<int, string>();
            foreach (ConversionHL7_RowData row in segment.hl7RowData)
            {
                string value;
                try
                {
                    value = getValue(jFull, jSngl, jSample, row, pdfFile, filePath);
                }
                catch
                {
                    // A failing row becomes empty instead of stopping the whole message.
                    value = "";
                }
                // Rows for one field are joined in scheme order, so the values x, ^ and y give
                // x^y.
                fields[row.HL7Field] = fields.GetValueOrDefault(row.HL7Field, "") + (hl7Convert.FilterType(row.HL7ContentInfo, value) ?? "");
            }
            return fields;
        }

        private string getValue(JSON_fulldata jFull, JSON_snglcontent jSngl, JSON_samples jSample, ConversionHL7_RowData row, byte[] pdfFile, string filePath)
        {
            switch (row.HL7ConvType)
            {
                case LDTConversionTypes.Copy:
                    // A part starting with "$" is literal text, such as a "^" between components.
                    string value = string.Concat(row.HL7Content.Split("|").Select(x => x.StartsWith("$") ? x[1..] : Escape(string.Format("{0}", ldtConv.GetContent(jFull, jSngl, jSample, x)))));
                    // A whole number in HL7ContentInfo cuts the already escaped value: with 10, a
                    // 14-character value keeps its first 10 characters.
                    return int.TryParse(row.HL7ContentInfo, out int maxLength) && value.Length > maxLength ? value[..maxLength] : value;
                case LDTConversionTypes.Static:
                    // Static and DateTime values are not escaped, so they can carry separators.
                    return row.HL7Content;
                case LDTConversionTypes.DateTime:
                    return ldtConv.DateTimeToString(DateTime.Now, row.HL7Content);
                case LDTConversionTypes.Dynamic:
                    // A date uses HL7ContentInfo as its format, or yyyyMMddHHmmss when that is
                    // empty; null gives an empty string.
                    return Escape(ldtConv.GetContent(jFull, jSngl, jSample, row.HL7Content) switch
                    {
                        DateTime time => ldtConv.DateTimeToString(time, row.HL7ContentInfo == "" ? "yyyyMMddHHmmss" : row.HL7ContentInfo),
                        jobStatus status => hl7Convert.ConvertJobStatus(status),
                        parameterStatus status => hl7Convert.GetTestStatus(status),
                        jobAccountingType accType => hl7Convert.GetAccountingType(accType),
                        object other => other.ToString(),
                        null => "",
                    });
                case LDTConversionTypes.Filebase64:
                    // Base64 text holds none of the HL7 separators, so it isn't escaped.
                    return pdfFile == null ? "" : Convert.ToBase64String(pdfFile);
                case LDTConversionTypes.Standard:
                    return row.HL7Content == "FILEPATH" ? Escape(filePath) : Escape(ldtConv.getStandard(row.HL7Content, jFull, row.HL7Content));
                default:
                    return "";
            }
        }

        /// <summary>
        /// Escapes the HL7 separators in a value: \ ^ & ~ | become \E\ \S\ \T\ \R\ \F\, and a line
        /// break, which would end the segment, becomes \.br\.
        /// </summary>
        private static string Escape(string value)
        {
            // The backslash is replaced first, so the backslashes added by the later replacements
            // stay single: a|b becomes a\F\b. \r\n is replaced before \r and \n, so it gives one
            // \.br\, not two.
            return value.Replace("\\", "\\E\\").Replace("|", "\\F\\").Replace("^", "\\S\\").Replace("~", "\\R\\").Replace("&", "\\T\\")
                .Replace("\r\n", "\\.br\\").Replace("\n", "\\.br\\").Replace("\r", "\\.br\\");
        }
    }
}
