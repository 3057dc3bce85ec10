using BOXRemodeler.Conversions.JSONToConversion.LDTConversion;
using System;
using System.Globalization;
using System.Linq;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodeler.Conversions.LDTToJSON
{
    /// <summary>
    /// The functions of an LDT link scheme, applied to the content of an LDT row.
    /// </summary>
    public class LDTConversions
    {
        private readonly Converters ldtConvert = new Converters();

        /// <summary>
        /// No function gives the value as it is. An unknown function, or a value that fits none,
        /// sets convertError.
        /// </summary>
        public object executeFunctions(string functions, string value, string functionParams, string ldtField, ref bool convertError)
        {
            switch (functions ?? "")
            {
                case "":
                    return value;
                case "DATE":
                    if (DateTime.TryParseExact(value, string.IsNullOrEmpty(functionParams) ? "ddMMyyyy" : functionParams, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)) return date;
                    break;
                case "JOBSTATUS":
                    foreach (jobStatus status in Enum.GetValues<jobStatus>().Where(x => codeOf(() => ldtConvert.ConvertJobStatus(x)) == value)) return status;
                    break;
                case "TESTSTATUS":
                    foreach (parameterStatus status in Enum.GetValues<parameterStatus>().Where(x => ldtConvert.GetTestStatus(x) == value)) return status;
                    break;
                case "ACCOUNTING":
                    foreach (jobAccountingType accType in Enum.GetValues<jobAccountingType>().Where(x => ldtConvert.GetAccountingType(ldtField, x) == value)) return accType;
                    break;
            }
            convertError = true;
            return value;
        }

        /// <summary>
        /// ConvertJobStatus throws for a status that has no code.
        /// </summary>
        internal static string codeOf(Func<string> code)
        {
            try
            {
                return code();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
