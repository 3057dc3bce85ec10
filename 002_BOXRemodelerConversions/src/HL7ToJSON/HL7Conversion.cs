/*
 * Reads values out of HL7 fields for the HL7 to JSON import. executeFunctions turns a field's raw
 * text into a typed value by the function a link scheme names, and HL7Data fills the report with
 * it by the LDT rules. Status and accounting codes are found in reverse: each enum member goes
 * through the same Converters the JSON to HL7 export uses, and the first whose code equals the
 * field text is kept.
 */
using BOXBasics.JSONContent;
using BOXRemodeler.Conversions.JSONToHL7.HL7Conversion;
using BOXRemodeler.Conversions.LDTToJSON;
using System;
using System.Globalization;
using System.Linq;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodeler.Conversions.HL7ToJSON
{
    /// <summary>
    /// The functions of an HL7 link scheme, and the report they fill.
    /// </summary>
    public class HL7Conversion
    {
        private readonly Converters hl7Convert = new Converters();

        /// <summary>
        /// Fills a report by the same rules as LDTData.
        /// </summary>
        public class HL7Data : LDTData
        {
            public void setHL7ContentMain(string jsonField, object value, string specialField, string clientID)
            {
                setLDTContentMain(jsonField, value, specialField, clientID);
            }

            public JSONContent getContentData(int? validTill)
            {
                return getContentData(validTill, true);
            }
        }

        /// <summary>
        /// No function gives the value as it is. A value that fits no code, or an unknown
        /// function, gives null, which sets nothing.
        /// </summary>
        public object executeFunctions(string functions, string value, string functionParams, string segment, int field, string lastSegment)
        {
            if (value == null) return null;
            switch (functions ?? "")
            {
                case "":
                    return value;
                case "COMPONENT":
                    string[] components = value.Split('^');
                    // The parameter counts from 1: for "A^B^C" and "2" this gives "B"; "0", "4" or
                    // a non-number give null.
                    return int.TryParse(functionParams, out int n) && n >= 1 && n <= components.Length ? components[n - 1] : null;
                case "DATE":
                    // Without a format, the default is cut to the value's length, up to 14
                    // characters: an 8-character value is parsed with "yyyyMMdd" and a
                    // 12-character one with "yyyyMMddHHmm".
                    string format = string.IsNullOrEmpty(functionParams) ? "yyyyMMddHHmmss"[..Math.Min(value.Length, 14)] : functionParams;
                    return DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : null;
                case "JOBSTATUS":
                    // codeOf turns the exception for a status without a code into null, so that
                    // status never matches. The nullable cast makes FirstOrDefault give null when
                    // nothing matches, rather than the first member.
                    return Enum.GetValues<jobStatus>().Cast<jobStatus?>().FirstOrDefault(x => LDTConversions.codeOf(() => hl7Convert.ConvertJobStatus(x.Value)) == value);
                case "TESTSTATUS":
                    return Enum.GetValues<parameterStatus>().Cast<parameterStatus?>().FirstOrDefault(x => hl7Convert.GetTestStatus(x.Value) == value);
                case "ACCOUNTING":
                    return Enum.GetValues<jobAccountingType>().Cast<jobAccountingType?>().FirstOrDefault(x => hl7Convert.GetAccountingType(x.Value) == value);
                case "AFTER":
                    // Takes the value only when the segment read before this one is the segment
                    // named in the parameters.
                    return lastSegment == functionParams ? value : null;
                default:
                    return null;
            }
        }
    }
}
