/*
 * Checks JSONToHL7_main.getHL7FromJSON against a small scheme in which each row puts one value
 * into a numbered field of a segment type. The rows are listed out of order, with OBX first, yet
 * the output starts with MSH, so segment order comes from the converter. Report builds two results
 * whose names, results and texts contain HL7 delimiters and a line break, which shows the
 * escaping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodeler.Conversions.JSONToHL7;
using Xunit;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;

namespace BOXTests
{
    public class Hl7ExportTests
    {
        /// <summary>
        /// info carries the format for a Dynamic row, such as the pattern for the birth date.
        /// </summary>
        private static ConversionHL7_RowData Row(HL7RowTypes type, int field, LDTConversionTypes conv, string content, string info = "")
        {
            return new ConversionHL7_RowData { HL7RowType = type, HL7Field = field, HL7ConvType = conv, HL7Content = content, HL7ContentInfo = info };
        }

        internal static ConversionHL7_fulldata Scheme()
        {
            return new ConversionHL7_fulldata
            {
                HL7RowDatas = new List<ConversionHL7_RowData> {
                    Row(HL7RowTypes.OBX, 3, LDTConversionTypes.Copy, "JSON_snglcontent.scont_krzl|$^^|JSON_snglcontent.scont_clrName"),
                    Row(HL7RowTypes.MSH, 2, LDTConversionTypes.Static, "^~\\&"),
                    Row(HL7RowTypes.MSH, 9, LDTConversionTypes.Static, "ORU^R01"),
                    Row(HL7RowTypes.MSH, 18, LDTConversionTypes.Static, "8859/1"),
                    Row(HL7RowTypes.PID, 5, LDTConversionTypes.Copy, "main_patient.pat_lastname|$^|main_patient.pat_firstname"),
                    Row(HL7RowTypes.PID, 7, LDTConversionTypes.Dynamic, "JSON_patient.pat_birthdate", "yyyyMMdd"),
                    Row(HL7RowTypes.ORC, 1, LDTConversionTypes.Static, "RE"),
                    Row(HL7RowTypes.OBR, 3, LDTConversionTypes.Copy, "JSON_maindetail.main_AuftragsID"),
                    Row(HL7RowTypes.OBR, 25, LDTConversionTypes.Dynamic, "JSON_maindetail.main_jobStatus"),
                    Row(HL7RowTypes.OBX, 5, LDTConversionTypes.Copy, "JSON_snglcontent.scont_result"),
                    Row(HL7RowTypes.OBX, 11, LDTConversionTypes.Dynamic, "JSON_snglcontent.scont_status"),
                    Row(HL7RowTypes.NTE, 3, LDTConversionTypes.Copy, "JSON_snglcontent.scont_text"),
                },
            };
        }

        private static JSONContent Report()
        {
            JSONContent doc = new JSONContent();
            doc.SetNewData(null);
            doc.SetHeadData(DocumentTests.Head());
            doc.SetContData(new List<JSON_snglcontent> {
                new JSON_snglcontent { scont_krzl = "GLU", scont_clrName = "Glukose", scont_result = "95", scont_status = BOXBasics.JSONDefinition.JSON_enums.parameterStatus.reported, scont_text = "nüchtern\r\nbitte wiederholen" },
                new JSON_snglcontent { scont_krzl = "HB", scont_clrName = "Hb|Hämoglobin", scont_result = "<5^x&y", scont_status = BOXBasics.JSONDefinition.JSON_enums.parameterStatus.unreported },
            });
            return doc;
        }

        [Fact]
        public void Hl7Export_WritesSegmentsWithSetIDsCodesAndEscapes()
        {
            string hl7 = new JSONToHL7_main().getHL7FromJSON(Report(), conversionType.JSON_To_HL7_Standard, Scheme(), null, out int fileEncrypt);

            Assert.Equal(28591, fileEncrypt);
            // The message ends in a carriage return, and dropping empty entries removes the empty
            // piece after it.
            string[] segments = hl7.Split('\r', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "MSH", "PID", "ORC", "OBR", "OBX", "NTE", "OBX" }, segments.Select(x => x[..3]));
            Assert.Equal("MSH|^~\\&|||||||ORU^R01|||||||||8859/1", segments[0]);
            Assert.Equal("PID|||||Muster^Erika||19800517", segments[1]);
            // A12 fills OBR-3, and 22 more bars reach field 25, which holds E.
            Assert.Equal("OBR|||A12" + new string('|', 22) + "E", segments[3]);
            // OBX set IDs count results from 1, and each NTE comes right after its own OBX.
            Assert.Equal("OBX|1||GLU^^Glukose||95||||||F", segments[4]);
            // The CR LF inside the text becomes \.br\.
            Assert.Equal("NTE|||nüchtern\\.br\\bitte wiederholen", segments[5]);
            // In content, a bar becomes \F\, a caret becomes \S\ and an ampersand becomes \T\.
            Assert.Equal("OBX|2||HB^^Hb\\F\\Hämoglobin||<5\\S\\x\\T\\y||||||K", segments[6]);
            Assert.EndsWith("\r", hl7);
        }

        [Fact]
        public void Hl7Export_CarriesThePdf_AndWritesItWhereAsked()
        {
            ConversionHL7_fulldata scheme = Scheme();
            // The Filebase64 row puts the passed bytes, base64-encoded, into OBX-6 of every
            // result. The FILEPATH row puts the passed path into OBR-20, and the bytes are written
            // to that path.
            scheme.HL7RowDatas.Add(Row(HL7RowTypes.OBX, 6, LDTConversionTypes.Filebase64, ""));
            scheme.HL7RowDatas.Add(Row(HL7RowTypes.OBR, 20, LDTConversionTypes.Standard, "FILEPATH"));
            byte[] pdf = { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31 };
            // A fresh Guid name keeps parallel runs from sharing the file, which is deleted at the
            // end.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");

            string hl7 = new JSONToHL7_main().getHL7FromJSON(Report(), conversionType.JSON_To_HL7_Nordabex, scheme, null, out _, pdf, path);

            string[] segments = hl7.Split('\r', StringSplitOptions.RemoveEmptyEntries);
            Assert.All(segments.Where(x => x.StartsWith("OBX")), x => Assert.Equal(Convert.ToBase64String(pdf), x.Split('|')[6]));
            Assert.Equal(path, segments.Single(x => x.StartsWith("OBR")).Split('|')[20]);
            Assert.Equal(pdf, File.ReadAllBytes(path));
            File.Delete(path);
        }

        [Fact]
        public void Hl7Export_OtherSubLabGivesEmpty_OtherTypeGivesNull()
        {
            JSONContent doc = Report();
            doc.setLabSubID(Guid.NewGuid().ToString());
            ConversionHL7_fulldata otherLab = Scheme();
            otherLab.subLabs = new List<Guid> { Guid.NewGuid() };
            List<SubLabClass> labs = new List<SubLabClass> { new SubLabClass() };

            // The scheme is limited to a sub-lab other than the report's, so the output is empty.
            // A conversion type that is not HL7 gives null.
            Assert.Equal("", new JSONToHL7_main().getHL7FromJSON(doc, conversionType.JSON_To_HL7_Standard, otherLab, labs, out _));
            Assert.Null(new JSONToHL7_main().getHL7FromJSON(doc, conversionType.LDT3, Scheme(), labs, out _));
        }
    }
}
