/*
 * Checks HL7TOJSON_main, which fills report fields from HL7 fields according to link rows. Each
 * row names a segment, a field number, a JSON path, and an optional function with parameters.
 * COMPONENT picks one numbered component, DATE reads a date, JOBSTATUS and TESTSTATUS map status
 * codes, and AFTER sends an NTE to whichever segment it follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodeler.Conversions.HL7ToJSON;
using Xunit;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXTests
{
    public class Hl7ImportTests
    {
        private static GWClient_HL7LinkScheme Link(string segment, int field, string json, string functions = "", string parameters = "")
        {
            // With no function the field is copied unchanged; specialField is always empty here.
            return new GWClient_HL7LinkScheme { HL7Segment = segment, HL7SegmentField = field, jSONContentField = json, Functions = functions, FunctionsParams = parameters, specialField = "" };
        }

        private static List<GWClient_HL7LinkScheme> Links()
        {
            return new List<GWClient_HL7LinkScheme> {
                Link("MSH", 10, "JSON_maindetail.main_coding"),
                Link("PID", 5, "JSON_patient.pat_lastname", "COMPONENT", "1"),
                Link("PID", 5, "JSON_patient.pat_firstname", "COMPONENT", "2"),
                Link("PID", 7, "JSON_patient.pat_birthdate", "DATE"),
                Link("PID", 8, "JSON_patient.pat_sex"),
                Link("OBR", 3, "JSON_maindetail.main_AuftragsID"),
                Link("OBR", 25, "JSON_maindetail.main_jobStatus", "JOBSTATUS"),
                Link("OBX", 3, "JSON_snglcontent.scont_krzl", "COMPONENT", "1"),
                Link("OBX", 5, "JSON_snglcontent.scont_result"),
                Link("OBX", 11, "JSON_snglcontent.scont_status", "TESTSTATUS"),
                Link("NTE", 3, "JSON_snglcontent.scont_text", "AFTER", "OBX"),
                Link("NTE", 3, "JSON_maindetail.main_text", "AFTER", "PID"),
            };
        }

        [Fact]
        public void OruMessage_FillsHeadPatientResultsAndNotes()
        {
            // The segments end in CR LF, CR and a bare LF, and every ending must split. Only the
            // first two of the five name components are linked.
            string message = "MSH|^~\\&|LAB|BOX|GW|PRAXIS|20240131080000||ORU^R01|MSG0001|P|2.5\r\n" +
                "PID|1||4711||Muster^Erika^^^Dr.||19800517|U\r" +
                "NTE|1||Patient nüchtern\n" +
                "ORC|RE|A12\r" +
                "OBR|1||A12|LAB" + new string('|', 21) + "T\r" +
                "OBX|1|NM|GLU^Glukose||95|mg/dl|||||F\r" +
                "NTE|1||Wert kontrolliert\r" +
                "OBX|2|NM|CHOL^Cholesterin||250|mg/dl|||||K\r" +
                "NTE|1||Lipaemisch\r";

            JSON_fulldata full = new HL7TOJSON_main("L1", Links()).getJSONContent("", message, "", 3).getFullData();

            Assert.Equal(("L1", "A12", "MSG0001"), (full.full_maindetail.main_OriginID, full.full_maindetail.main_AuftragsID, full.full_maindetail.main_coding));
            Assert.Equal(jobStatus.partialReport, full.full_maindetail.main_jobStatus);
            // The NTE after PID goes to main_text, while each NTE after an OBX goes to that
            // result's scont_text.
            Assert.Equal("Patient nüchtern", full.full_maindetail.main_text);
            var patient = full.full_maindetail.main_patient;
            // PID-8 maps to sexEnum.U without any function.
            Assert.Equal(("Muster", "Erika", new DateTime(1980, 5, 17), sexEnum.U), (patient.pat_lastname, patient.pat_firstname, patient.pat_birthdate.Value, patient.pat_sex));
            Assert.Equal(new[] { "GLU", "CHOL" }, full.full_singlecont.Select(x => x.scont_krzl));
            Assert.Equal(new[] { "95", "250" }, full.full_singlecont.Select(x => x.scont_result));
            Assert.Equal(new[] { parameterStatus.reported, parameterStatus.unreported }, full.full_singlecont.Select(x => x.scont_status));
            Assert.Equal(new[] { "Wert kontrolliert", "Lipaemisch" }, full.full_singlecont.Select(x => x.scont_text));
            Assert.True(full.full_reportValidTill > DateTime.Now.AddDays(2));
        }

        [Fact]
        public void UnnamedSegmentsArePassedOver_AndTextThatIsNoHl7IsRefused()
        {
            // PV1 and ZZZ have no link rows and are passed over, and the last segment has no line
            // ending.
            string message = "MSH|^~\\&|LAB||||||ORU^R01|MSG0002\rPV1|1|O|STATION\rZZZ|x|y\rOBX|1|ST|TXT||frei";
            HL7TOJSON_main reader = new HL7TOJSON_main("L1", Links());

            JSON_fulldata full = reader.getJSONContent("", message, "", null).getFullData();

            Assert.Equal("MSG0002", full.full_maindetail.main_coding);
            Assert.Equal(("TXT", "frei"), (full.full_singlecont.Single().scont_krzl, full.full_singlecont.Single().scont_result));
            // With no PID segment, no patient object is created at all.
            Assert.Null(full.full_maindetail.main_patient);
            // The input is expected to throw FormatException or a subtype, not to return an empty
            // report.
            Assert.ThrowsAny<FormatException>(() => reader.getJSONContent("", "8000 8201 kein HL7", "", null));
        }
    }
}
