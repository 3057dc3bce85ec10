/*
 * Exports a prepared report to LDT2 and LDT3 text through JSONToLDT_main with a scheme built here,
 * then reads the text back row by row to check the output. Report supplies two samples and three
 * results, two of which share the origin LIP. Scheme supplies the prim, head, sample, result and
 * end records, and its flag switches between LDT2 and LDT3. AssertLengths is the common check:
 * every row's three-digit prefix, every record's 8100 row and the 9202 total must match the actual
 * Latin-1 byte counts. Further tests cover lab filtering, merging extra rows into a finished
 * message, LdtTransmission totals and LdtEntryOrdering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodeler.Conversions.JSONToConversion;
using BOXRemodeler.Conversions.JSONToConversion.LDTConversion;
using Xunit;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXTests
{
    public class LdtExportTests
    {
        /// <summary>
        /// Byte counts are taken in Latin-1 because the length rows are checked against these
        /// encoded bytes, not against the number of characters.
        /// </summary>
        internal static readonly Encoding Latin1 = Encoding.Latin1;

        /// <summary>
        /// Builds one scheme row; the trailing chk fields go into LDTChkFields, and the 8421 unit
        /// row uses this to name the result it depends on.
        /// </summary>
        internal static ConversionLDT_snglData Row(string field, LDTConversionTypes type, string content, string info = null, params string[] chk)
        {
            return new ConversionLDT_snglData { LDTField = field, LDTConvType = type, LDTContent = content, LDTContentInfo = info, LDTChkFields = chk.ToList() };
        }

        /// <summary>
        /// The report is built fresh on each call because the tests change its fields; each call
        /// also gets a new main_OriginSubID.
        /// </summary>
        internal static JSONContent Report()
        {
            JSONContent doc = new JSONContent();
            doc.SetNewData(null);
            var head = DocumentTests.Head();
            head.main_OriginSubID = Guid.NewGuid().ToString();
            doc.SetHeadData(head);
            // P1 gets index 1 and P2 gets index 2, and results refer to their sample through
            // scont_prbindx.
            doc.SetPrbData(new List<JSON_samples> {
                new JSON_samples { sample_ID = "P1", sample_Index = "1", sample_matshort = "S" },
                new JSON_samples { sample_ID = "P2", sample_Index = "2", sample_matshort = "EB" },
            });
            // GLU's text carries a "~" split and a long second line, and it has two accounting
            // entries, one with count 2 and one with count 1; CHOL and TRIG share the LIP origin,
            // so the export should add a profile header before them.
            doc.SetContData(new List<JSON_snglcontent> {
                new JSON_snglcontent { scont_krzl = "GLU", scont_clrName = "Glukose", scont_prbindx = "1", scont_result = "95", scont_unit = "mg/dl", scont_reflow = "70", scont_refhigh = "99",
                    scont_status = parameterStatus.reported, scont_text = "Zeile eins~Zeile zwei ist länger als sechzig Zeichen und wird deshalb umbrochen, ab hier",
                    scont_accounting = new List<JSON_accounting> { new JSON_accounting { acc_ID = "32025", acc_IDCount = 2 }, new JSON_accounting { acc_ID = "32057", acc_IDCount = 1 } } },
                new JSON_snglcontent { scont_krzl = "CHOL", scont_clrName = "Cholesterin", scont_prbindx = "2", scont_result = "250", scont_LDTPatho = "H", scont_status = parameterStatus.reported,
                    scont_origin = new JSON_snglcontOrigin { scontOrigin_originShort = "LIP", scontOrigin_originName = "Lipidprofil" } },
                new JSON_snglcontent { scont_krzl = "TRIG", scont_clrName = "Triglyceride", scont_prbindx = "2", scont_result = "1,5", scont_status = parameterStatus.unreported,
                    scont_origin = new JSON_snglcontOrigin { scontOrigin_originShort = "LIP", scontOrigin_originName = "Lipidprofil" } },
            });
            return doc;
        }

        /// <summary>
        /// With ldt3 set, 9106 becomes "4" instead of "3" and the end record gains a 9300 HASH row;
        /// the rest of the scheme is the same for both versions.
        /// </summary>
        internal static ConversionLDT_fulldata Scheme(bool ldt3)
        {
            return new ConversionLDT_fulldata
            {
                LDTPrimSatz = new List<ConversionLDT_snglData> {
                    Row("8000", LDTConversionTypes.Static, "8220"), Row("8100", LDTConversionTypes.Static, "00000"),
                    Row("9106", LDTConversionTypes.Static, ldt3 ? "4" : "3"), Row("9103", LDTConversionTypes.DateTime, "NOWDATEOLD"),
                },
                LDTKopfSatz = new List<ConversionLDT_snglData> {
                    Row("8000", LDTConversionTypes.Standard, "LDT2SATZ"), Row("8100", LDTConversionTypes.Static, "00000"),
                    Row("8310", LDTConversionTypes.Copy, "JSON_maindetail.main_AuftragsID"),
                    Row("8401", LDTConversionTypes.Dynamic, "JSON_maindetail.main_jobStatus"),
                    Row("8609", LDTConversionTypes.Dynamic, "JSON_maindetail.main_AccType"),
                    Row("8403", LDTConversionTypes.Dynamic, "JSON_maindetail.main_AccType"),
                    Row("3101", LDTConversionTypes.Copy, "main_patient.pat_lastname|$, |main_patient.pat_firstname"),
                    Row("3103", LDTConversionTypes.Dynamic, "JSON_patient.pat_birthdate", "ddMMyyyy"),
                    Row("3110", LDTConversionTypes.Dynamic, "JSON_patient.pat_sex"),
                },
                LDTMatSatz = new List<ConversionLDT_snglData> {
                    Row("8428", LDTConversionTypes.Copy, "JSON_samples.sample_ID"), Row("8430", LDTConversionTypes.Copy, "full_samples.sample_matshort"),
                },
                LDTRowSatz = new List<ConversionLDT_snglData> {
                    Row("8410", LDTConversionTypes.Copy, "JSON_snglcontent.scont_krzl"),
                    Row("8411", LDTConversionTypes.Copy, "JSON_snglcontent.scont_clrName"),
                    Row("8418", LDTConversionTypes.Dynamic, "JSON_snglcontent.scont_status"),
                    Row("8420", LDTConversionTypes.Copy, "JSON_snglcontent.scont_result"),
                    Row("8421", LDTConversionTypes.Copy, "JSON_snglcontent.scont_unit", null, "JSON_snglcontent.scont_result"),
                    Row("8460", LDTConversionTypes.Dynamic, "REFCOMBINE", "JSON_snglcontent.scont_reflow|JSON_snglcontent.scont_refhigh"),
                    Row("8422", LDTConversionTypes.Dynamic, "JSON_snglcontent.scont_LDTPatho", "IF^H^+^"),
                    Row("5001", LDTConversionTypes.Copy, "scont_accounting.acc_ID"),
                    Row("5005", LDTConversionTypes.Copy, "scont_accounting.acc_IDCount"),
                    Row("8480", LDTConversionTypes.Copy, "JSON_snglcontent.scont_text"),
                },
                LDTEndSatz = new List<ConversionLDT_snglData> {
                    Row("8000", LDTConversionTypes.Static, "8221"), Row("8100", LDTConversionTypes.Static, "00000"),
                    Row("9202", LDTConversionTypes.Standard, "GESAMTLAENG"),
                }.Concat(ldt3 ? new[] { Row("9300", LDTConversionTypes.Standard, "HASH") } : new ConversionLDT_snglData[0]).ToList(),
            };
        }

        /// <summary>
        /// Splits on CRLF and drops empty entries, so the trailing CRLF does not yield an empty
        /// last line.
        /// </summary>
        internal static List<string> Lines(string ldt)
        {
            return ldt.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        internal static void AssertLengths(string ldt)
        {
            // Each line is expected to look like three length digits, a four-digit field and then
            // the content.
            List<string> lines = Lines(ldt);
            foreach (string line in lines)
            {
                // The prefix counts the whole row including its own digits and the CRLF; for
                // example "0118410NA" has 9 characters plus 2, which gives 11.
                Assert.Equal(Latin1.GetByteCount(line + "\r\n"), int.Parse(line[..3]));
            }
            // Each record runs from its 8000 row to the next; its 8100 row holds its byte length.
            List<int> starts = lines.Select((l, i) => (l, i)).Where(x => x.l.Substring(3, 4) == "8000").Select(x => x.i).Append(lines.Count).ToList();
            // starts ends with lines.Count, so the last record runs to the end of the text.
            for (int r = 0; r + 1 < starts.Count; r++)
            {
                List<string> record = lines.GetRange(starts[r], starts[r + 1] - starts[r]);
                // Single fails if a record has no 8100 row or has more than one.
                Assert.Equal(record.Sum(l => Latin1.GetByteCount(l + "\r\n")), int.Parse(record.Single(l => l.Substring(3, 4) == "8100")[7..]));
            }
            // 9202 must equal the byte count of the entire output, including its own row.
            Assert.Equal(Latin1.GetByteCount(ldt), int.Parse(lines.Single(l => l.Substring(3, 4) == "9202")[7..]));
        }

        [Fact]
        public void Ldt2Export_WritesRecordsWithLengthsCodesAccountingAndProfileHeader()
        {
            JSONContent doc = Report();
            // The order ID is set but is not asserted below.
            doc.getFullData().full_maindetail.main_AuftragsID = "2601380005";
            // The leading "¿¿" is expected to be gone from the 3101 row asserted further down,
            // which should read "Muster, Erika".
            doc.getFullData().full_maindetail.main_patient.pat_lastname = "¿¿Muster";
            ConversionLDT_fulldata scheme = Scheme(false);
            // The last argument reports the file encoding chosen for the output.
            string ldt = new JSONToLDT_main().getLDTFromJSON(doc, conversionType.LDT2, scheme, null, out int fileEncrypt);

            AssertLengths(ldt);
            // The encoding value reported for LDT2, where 9106 is "3".
            Assert.Equal(28591, fileEncrypt);
            // Cuts off the three-digit length prefix so that each entry reads as field plus
            // content.
            List<string> fields = Lines(ldt).Select(l => l[3..]).ToList();
            // The head record's "LDT2SATZ" is expected to become 8201, between the 8220 prim
            // record and the 8221 end record.
            Assert.Equal(new[] { "80008220", "80008201", "80008221" }, fields.Where(f => f.StartsWith("8000")));
            // Dynamic rows map values to codes: job status becomes E, accounting type becomes K
            // for 8609 and 1 for 8403, and sex becomes W.
            Assert.Contains("8401E", fields);
            Assert.Contains("8609K", fields);
            Assert.Contains("84031", fields);
            // The "|$, |" template joins last and first name with a literal ", ".
            Assert.Contains("3101Muster, Erika", fields);
            // The birth date is formatted with the "ddMMyyyy" pattern from LDTContentInfo.
            Assert.Contains("310317051980", fields);
            Assert.Contains("3110W", fields);
            Assert.Equal(new[] { "8428P1", "8428P2" }, fields.Where(f => f.StartsWith("8428")));
            // LIP is written as a profile header before the first result from that origin, so the
            // results come out in the order GLU, LIP, CHOL, TRIG.
            Assert.Equal(new[] { "8410GLU", "8410LIP", "8410CHOL", "8410TRIG" }, fields.Where(f => f.StartsWith("8410")));
            // LDT2 status codes: reported results and the profile header give F, and the
            // unreported TRIG gives K.
            Assert.Equal(new[] { "8418F", "8418F", "8418F", "8418K" }, fields.Where(f => f.StartsWith("8418")));
            // A 5005 count row follows only the entry whose count is 2; the entry with count 1 has
            // no count row.
            Assert.Equal(new[] { "500132025", "50052", "500132057" }, fields.Where(f => f.StartsWith("500")));
            // REFCOMBINE joins the two reference limits named in the info with " - ".
            Assert.Contains("846070 - 99", fields);
            // "IF^H^+^" turns only the pathology flag H into "+", so only CHOL gets an 8422 row.
            Assert.Equal(new[] { "8422+" }, fields.Where(f => f.StartsWith("8422")));
            // The decimal comma in "1,5" is written as a point.
            Assert.Contains("84201.5", fields);
            // The "~" starts a new 8480 row, and text longer than 60 characters is wrapped into
            // further rows, here after "deshalb ".
            Assert.Equal(new[] { "8480Zeile eins", "8480Zeile zwei ist länger als sechzig Zeichen und wird deshalb ", "8480umbrochen, ab hier" }, fields.Where(f => f.StartsWith("8480")));

            // A padded accounting block is written once for each entry, and not again for the emptied list.
            scheme.LDTRowSatz.Single(r => r.LDTField == "5001").LDTContentInfo = "5";
            // A fresh Report is used, and its discarded output parameter is not checked here.
            List<string> padded = Lines(new JSONToLDT_main().getLDTFromJSON(Report(), conversionType.LDT2, scheme, null, out _)).Select(l => l[3..]).ToList();
            // Looks only at GLU's rows, from 8410GLU up to the LIP header, so accounting rows from
            // other results are not counted.
            Assert.Equal(new[] { "500132025", "50052", "500132057" }, padded.SkipWhile(f => f != "8410GLU").TakeWhile(f => f != "8410LIP").Where(f => f.StartsWith("500")));
        }

        [Fact]
        public void Ldt3Export_HashesTheTextBeforeIt_AndTakesTheCodePageFrom9106()
        {
            ConversionLDT_fulldata scheme = Scheme(true);
            scheme.LDTKopfSatz.Add(Row("3114", LDTConversionTypes.Standard, "LDT3COUNTRY^D"));
            scheme.LDTMatSatz.Add(Row("6305", LDTConversionTypes.Filebase64, ""));
            // This run has no file bytes, so the Filebase64 row has nothing to write.
            string ldt = new JSONToLDT_main().getLDTFromJSON(Report(), conversionType.LDT3, scheme, null, out int fileEncrypt);
            // ConvertToLDT takes the file bytes directly; they fill the 6305 row.
            string withFile = new JSONToLDT_convert().ConvertToLDT(Report(), scheme, null, out _, conversionType.LDT3, new byte[] { 0x25, 0x50, 0x44, 0x46 });

            // With 9106 set to "4", a different encoding value is reported than the one for LDT2.
            Assert.Equal(28605, fileEncrypt);
            AssertLengths(ldt);
            // The prefix "049" fits a 40-character hash row: 3 length digits, 4 field digits, 40
            // hex characters and 2 for CRLF make 49.
            int hashAt = ldt.IndexOf("0499300", StringComparison.Ordinal);
            Assert.True(hashAt > 0);
            // The hash is SHA-1 over the Latin-1 bytes of everything before the 9300 row, written
            // as lowercase hex.
            string expected = Convert.ToHexString(SHA1.HashData(Latin1.GetBytes(ldt[..hashAt]))).ToLower();
            Assert.Equal(expected, ldt.Substring(hashAt + 7, 40));
            // LDT3 status codes in result order: GLU gives 06, the LIP header gives 01, CHOL gives
            // 06 and the unreported TRIG gives 12.
            Assert.Equal(new[] { "841806", "841801", "841806", "841812" }, Lines(ldt).Select(l => l[3..]).Where(f => f.StartsWith("8418")));
            // This internal marker must never appear in the output.
            Assert.DoesNotContain("IGNORERESULT", ldt);
            // Without a PDF only the file row is missing; the sample rows stay.
            Assert.Equal(new[] { "8428P1", "8428P2" }, Lines(ldt).Select(l => l[3..]).Where(f => f.StartsWith("8428")));
            Assert.DoesNotContain("6305", ldt);
            // "LDT3COUNTRY^D" writes the value after "^" as the 3114 content.
            Assert.Contains("3114D", Lines(ldt).Select(l => l[3..]));
            // The same base64 file content is written once for each of the two sample records.
            Assert.Equal(new[] { "6305JVBERg==", "6305JVBERg==" }, Lines(withFile).Select(l => l[3..]).Where(f => f.StartsWith("6305")));
        }

        [Fact]
        public void Filters_AnotherSubLabOrLabType_GiveEmpty()
        {
            JSONContent doc = Report();
            // Passes a sub-lab list so that the scheme's subLabs and jobLabTypes filters are
            // applied.
            List<SubLabClass> labs = new List<SubLabClass> { new SubLabClass() };
            ConversionLDT_fulldata otherLab = Scheme(false);
            // A random GUID cannot match any lab in the list, so the scheme does not apply.
            otherLab.subLabs = new List<Guid> { Guid.NewGuid() };
            ConversionLDT_fulldata mibiOnly = Scheme(false);
            // The report is not a Microbiology job, so this scheme is filtered out as well.
            mibiOnly.jobLabTypes = new List<jobLabType> { jobLabType.Microbiology };

            // A filtered scheme gives an empty string, not null.
            Assert.Equal("", new JSONToLDT_main().getLDTFromJSON(doc, conversionType.LDT2, otherLab, labs, out _));
            Assert.Equal("", new JSONToLDT_main().getLDTFromJSON(doc, conversionType.LDT2, mibiOnly, labs, out _));
            // A conversion type that is not LDT gives null.
            Assert.Null(new JSONToLDT_main().getLDTFromJSON(doc, conversionType.JSON_To_HL7_Standard, Scheme(false), labs, out _));
        }

        [Fact]
        public void CombineLDTMessages_ReplacesTheEndRecordAfterTheNewContent()
        {
            JSONContent doc = Report();
            JSONToLDT_main main = new JSONToLDT_main();
            string original = main.getLDTFromJSON(doc, conversionType.LDT3, Scheme(true), null, out _);
            // Two rows with length prefixes already set, 11 and 12 bytes including CRLF.
            string added = "0118410NA\r\n0128420140\r\n";

            // The final argument is passed as true; this test covers only the case where the old
            // end record is replaced.
            string combined = main.CombineLDTMessages(doc.getFullData(), original, added, Scheme(true), true);

            List<string> fields = Lines(combined).Select(l => l[3..]).ToList();
            // The old end record is dropped and exactly one new one is written.
            Assert.Single(fields, "80008221");
            // The added rows are written directly before the new end record.
            Assert.Equal(new[] { "8410NA", "8420140", "80008221" }, fields.Skip(fields.IndexOf("8410NA")).Take(3));
            Assert.Equal(Latin1.GetByteCount(combined), int.Parse(fields.Single(f => f.StartsWith("9202"))[4..]));
            // fields[^3] is the 8100 row of the LDT3 end record, whose four rows are 8000, 8100,
            // 9202 and 9300; it must hold their combined byte count.
            Assert.Equal(Lines(combined).TakeLast(4).Sum(l => Latin1.GetByteCount(l + "\r\n")), int.Parse(fields[^3][4..]));
        }

        [Fact]
        public void LdtTransmission_AndEntryOrdering()
        {
            LdtTransmission transmission = new LdtTransmission();
            // Add takes the record type and its rows, which already carry their length prefixes.
            transmission.Add(8220, "01091063\r\n");
            transmission.Add(8201, "0128310A12\r\n");
            string text = transmission.GetText();
            // GetText adds the 9202 total itself, and the total must match the text it is written
            // into.
            Assert.Equal(Latin1.GetByteCount(text), int.Parse(Lines(text).Single(l => l.Substring(3, 4) == "9202")[7..]));
            AssertLengths(text);
            // 9000 rows of 12 bytes add 108000 bytes, so the checked total grows by one more
            // digit.
            transmission.Add(8201, string.Concat(Enumerable.Repeat("0128310A12\r\n", 9000)));
            text = transmission.GetText();
            Assert.Equal(Latin1.GetByteCount(text), int.Parse(Lines(text).Single(l => l.Substring(3, 4) == "9202")[7..]));

            // Sort puts 8000 first, orders 8410 before 8420 and leaves out 9999.
            var sorted = new LdtEntryOrdering().Sort(new[] { Row("8420", LDTConversionTypes.Copy, "r"), Row("9999", LDTConversionTypes.Static, "x"), Row("8410", LDTConversionTypes.Copy, "k"), Row("8000", LDTConversionTypes.Static, "8201") });
            Assert.Equal(new[] { "8000", "8410", "8420" }, sorted.Select(x => x.LDTField));
        }
    }
}
