/*
 * Reads LDT text into JSONContent through LDTToJSON_main, using a list of link rows that map LDT
 * fields, and for LDT3 object paths, to JSON fields, optionally through named functions. The tests
 * build their input row by row with LDTRow, so the length prefixes are correct. They check code
 * mapping, joining of repeated text rows, accounting and special fields, splitting an LDT3 file
 * into several reports, an LDT2 round trip through the exporter, and two error cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodeler.Conversions;
using BOXRemodeler.Conversions.JSONToConversion;
using BOXRemodeler.Conversions.SharedFunctions;
using Xunit;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXTests
{
    public class LdtImportTests
    {
        /// <summary>
        /// functions and parameters apply per link, and special names a special field that collects
        /// the values as well.
        /// </summary>
        internal static GWClient_LDTLinkScheme Link(string field, string json, string functions = "", string parameters = "", string special = "")
        {
            return new GWClient_LDTLinkScheme { LDTField = field, jSONContentField = json, Functions = functions, FunctionsParams = parameters, specialField = special };
        }

        internal static List<GWClient_LDTLinkScheme> Links()
        {
            return new List<GWClient_LDTLinkScheme> {
                Link("8310", "JSON_maindetail.main_AuftragsID"),
                Link("8401", "JSON_maindetail.main_jobStatus", "JOBSTATUS"),
                Link("8609", "JSON_maindetail.main_AccType", "ACCOUNTING"),
                Link("0201", "JSON_customer.cust_ID"),
                Link("3101", "JSON_patient.pat_lastname"),
                Link("3102", "JSON_patient.pat_firstname"),
                Link("3103", "JSON_patient.pat_birthdate|JSON_patient.pat_namePre", "DATE|"),
                Link("3110", "JSON_patient.pat_sex"),
                Link("8410", "JSON_snglcontent.scont_krzl"),
                Link("8418", "JSON_snglcontent.scont_status", "TESTSTATUS"),
                Link("8420", "JSON_snglcontent.scont_result", "", "", "COVTestungen"),
                Link("8480", "JSON_snglcontent.scont_text"),
                Link("5001", "scont_accounting.acc_ID"),
            };
        }

        /// <summary>
        /// Each argument is split into its first four characters as the field and the rest as
        /// content.
        /// </summary>
        private static string Ldt(params string[] rows)
        {
            return string.Concat(rows.Select(r => new LDTShared.LDTRows.LDTRow(r[..4], r[4..]).GetLDTRow(true)));
        }

        [Fact]
        public void Ldt2Report_FillsHeadPatientResultsAndJoinedText()
        {
            string ldt = Ldt("80008201", "8310A12", "8401E", "8609K", "02014711", "3101Muster", "3102Erika", "310317051980", "3110W",
                "8410GLU", "8418F", "842095", "8480Zeile eins", "8480Zeile zwei", "500132025", "500132057", "8410CHOL", "8420250");

            // The first argument is the lab prefix used in the unique customer ID below.
            JSONContent doc = new LDTToJSON_main("L1", Links(), 3).getJSONContent("A12", ldt, "", true, false);

            JSON_fulldata full = doc.getFullData();
            Assert.Equal("A12", full.full_maindetail.main_AuftragsID);
            // The unique customer ID combines the lab prefix, the 0201 customer number and
            // trailing underscores.
            Assert.Equal("L1_4711_", full.full_maindetail.main_uniqueCustID);
            // Code E maps to fullReport, K to GKVFA and W to sexEnum.W.
            Assert.Equal(jobStatus.fullReport, full.full_maindetail.main_jobStatus);
            Assert.Equal(jobAccountingType.GKVFA, full.full_maindetail.main_AccType);
            Assert.Equal(new DateTime(1980, 5, 17), full.full_maindetail.main_patient.pat_birthdate);
            Assert.Equal("17051980", full.full_maindetail.main_patient.pat_namePre);
            Assert.Equal(sexEnum.W, full.full_maindetail.main_patient.pat_sex);
            Assert.Equal(new[] { "GLU", "CHOL" }, full.full_singlecont.Select(x => x.scont_krzl));
            Assert.Equal(parameterStatus.reported, full.full_singlecont[0].scont_status);
            // Consecutive 8480 rows for one result are joined with Environment.NewLine.
            Assert.Equal("Zeile eins" + Environment.NewLine + "Zeile zwei", full.full_singlecont[0].scont_text);
            // Accounting rows attach to the result opened by the last 8410.
            Assert.Equal(new[] { "32025", "32057" }, full.full_singlecont[0].scont_accounting.Select(x => x.acc_ID));
            Assert.Equal("250", full.full_singlecont[1].scont_result);
            // COVTestungen collects every 8420 value, joined with newlines, across all results.
            Assert.Equal("95" + Environment.NewLine + "250", full.full_specialField.COVTestungen);
        }

        [Fact]
        public void Ldt3File_GivesEachReportWithItsSamplesAndObjectResults()
        {
            // A key such as "8160-0061_7260" addresses field 7260 inside object 0061 opened by
            // 8160; a plain "8420" link only matches rows outside objects.
            List<GWClient_LDTLinkScheme> links = new List<GWClient_LDTLinkScheme> {
                Link("8310", "JSON_maindetail.main_AuftragsID"),
                Link("8160-0061_7260", "JSON_snglcontent.scont_krzl"),
                Link("8160-0061_7364", "JSON_snglcontent.scont_prbindx"),
                Link("8160-0061_8420", "JSON_snglcontent.scont_result"),
                Link("8420", "JSON_maindetail.main_text"),
            };
            // Each 8000 starts a new report. Object 0037 holds the sample ID (7364) and index
            // (8429); object 0061 holds the result, and its result P1 refers to that sample. The
            // 8420 after the object closes belongs to main_text.
            string ldt = Ldt("80008205", "8310A1", "8137Obj_0037", "8002Obj_0037", "7364P1", "84291", "8003Obj_0037",
                "8160Obj_0061", "8002Obj_0061", "7260GLU", "7364P1", "8420" + new string('9', 12), "8003Obj_0061", "8420ausserhalb",
                "80008205", "8310A2", "8137Obj_0037", "8002Obj_0037", "7364P7", "84292", "8003Obj_0037",
                "8160Obj_0061", "8002Obj_0061", "7260NA", "7364P7", "8420140", "8003Obj_0061");

            // The trailing 10 and "s. Text" handle long results: a result longer than 10
            // characters goes to the text, and the result becomes "s. Text".
            List<JSONContent> docs = new LDTToJSON_main("L1", links, null).getMultipleJSONContent("", ldt, "", true, false, true, 10, "s. Text");

            Assert.Equal(new[] { "A1", "A2" }, docs.Select(x => x.getFullData().full_maindetail.main_AuftragsID));
            JSON_fulldata first = docs[0].getFullData();
            Assert.Equal(("P1", "1"), (first.full_samples.Single().sample_ID, first.full_samples.Single().sample_Index));
            // The result's sample index "1" comes from the sample with the ID P1 in the same
            // report.
            Assert.Equal(("GLU", "1", "s. Text"), (first.full_singlecont.Single().scont_krzl, first.full_singlecont.Single().scont_prbindx, first.full_singlecont.Single().scont_result));
            // The 12-digit value exceeded the limit of 10, so it was moved into scont_text.
            Assert.Equal(new string('9', 12), first.full_singlecont.Single().scont_text);
            Assert.Equal("ausserhalb", first.full_maindetail.main_text);
            JSON_fulldata second = docs[1].getFullData();
            Assert.Equal(("P7", "2"), (second.full_samples.Single().sample_ID, second.full_samples.Single().sample_Index));
            Assert.Equal(("NA", "2", "140"), (second.full_singlecont.Single().scont_krzl, second.full_singlecont.Single().scont_prbindx, second.full_singlecont.Single().scont_result));
        }

        [Fact]
        public void ExportedLdt2_ReadsBackWithTheSameCodes()
        {
            // Round trip: the exporter's LDT2 output is read with the same link list used for the
            // import tests.
            string ldt = new JSONToLDT_main().getLDTFromJSON(LdtExportTests.Report(), conversionType.LDT2, LdtExportTests.Scheme(false), null, out _);

            JSON_fulldata full = new LDTToJSON_main("L1", Links(), null).getJSONContent("A12", ldt, "", true, false).getFullData();

            Assert.Equal(jobStatus.fullReport, full.full_maindetail.main_jobStatus);
            Assert.Equal(jobAccountingType.GKVFA, full.full_maindetail.main_AccType);
            Assert.Equal(sexEnum.W, full.full_maindetail.main_patient.pat_sex);
            Assert.Equal(new[] { "GLU", "LIP", "CHOL", "TRIG" }, full.full_singlecont.Select(x => x.scont_krzl));
            // The LIP profile header reads back with no result, and "1,5" was exported as "1.5".
            Assert.Equal(new[] { "95", null, "250", "1.5" }, full.full_singlecont.Select(x => x.scont_result));
            Assert.Equal(new[] { parameterStatus.reported, parameterStatus.reported, parameterStatus.reported, parameterStatus.unreported }, full.full_singlecont.Select(x => x.scont_status));
        }

        [Fact]
        public void ErrorPaths_UnparsableDateAndStrayObjectEnd()
        {
            // 31021980 is not a valid date, so pat_birthdate stays null while pat_namePre still
            // gets the raw text.
            JSON_patient patient = new LDTToJSON_main("L1", Links(), null).getJSONContent("", Ldt("3101Muster", "310331021980"), "", true, false).getFullData().full_maindetail.main_patient;
            Assert.Null(patient.pat_birthdate);
            Assert.Equal("31021980", patient.pat_namePre);

            LDTToJSON_main reader = new LDTToJSON_main("L1", Links(), null);
            // An object end (8003) whose ID differs from the object still open throws Exception.
            Assert.Throws<Exception>(() => reader.getMultipleJSONContent("", Ldt("80008205", "8137Obj_0037", "8002Obj_0037", "8003Obj_0020"), "", true, false, true));
        }
    }
}
