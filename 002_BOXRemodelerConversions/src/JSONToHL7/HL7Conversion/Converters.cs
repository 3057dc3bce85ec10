/*
 * Maps job, parameter and accounting enums to fixed HL7 field codes, and screens field values
 * against a named content type before they are written. FilterType uses IsDouble to decide whether
 * a value looks numeric. GetAccountingType hands its work to the private payroll-category lookup,
 * and no state is kept between calls.
 */
using System;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXRemodeler.Conversions.JSONToHL7.HL7Conversion
{
    public class Converters
    {
        /// <summary>
        /// The four properties are the content-type tags that FilterType compares against with
        /// ordinal string equality; a value tagged IsNumeric or IsDate is passed through untouched.
        /// </summary>
        public static string IsNumeric { get; } = "IsNumeric";
        public static string IsAlphaNumeric { get; } = "IsAlphaNumeric";
        public static string IsDate { get; } = "IsDate";
        public static string IsFloat { get; } = "IsFloat";
        /// <summary>
        /// Returns null to drop a value that contradicts its tag, otherwise the value itself; for
        /// example (IsFloat, "abc") gives null and (IsAlphaNumeric, "12.5") gives null, while
        /// (IsAlphaNumeric, "abc") gives "abc".
        /// </summary>
        public string FilterType(string contentInfo, string value)
        {
            if (contentInfo == IsFloat && !IsDouble(value))
            {
                return null;
            }

            if (contentInfo == IsAlphaNumeric && IsDouble(value))
            {
                return null;
            }
            return value;
        }

        public bool IsDouble(string text)
        {
            // Null, empty and whitespace-only text counts as non-numeric before any parsing, so
            // TryParse's current-culture rules apply only to real content.
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            return double.TryParse(text, out _);
        }

        public string ConvertJobStatus(jobStatus jobStatus)
        {
            switch (jobStatus)
            {
                case jobStatus.fullReport:
                    return "E";
                case jobStatus.partialReport:
                    return "T";
                case jobStatus.preliminaryReport:
                    return "V";
                case jobStatus.specialReport:
                    return "A";
                case jobStatus.revisedReport:
                    return "N";
            }

            // Any jobStatus value not listed, including an undefined integer cast to the enum,
            // throws instead of yielding a code.
            throw new InvalidOperationException();
        }

        public string GetAccountingType(jobAccountingType accountingType)
        {
            return GetPayrollCategory(accountingType);
        }

        public string GetTestStatus(parameterStatus parameterStatus)
        {
            switch (parameterStatus)
            {
                case parameterStatus.unreported:
                    return "K";
                case parameterStatus.reported:
                    return "F";
                default:
                    // Statuses other than unreported and reported map to an empty string.
                    return String.Empty;
            }
        }

        private string GetScaleOfFees(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GKVFA:
                    return "1";
                default:
                    return "nicht gesetzt";
            }
        }

        private string GetPayrollCategory(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GKVFA:
                    return "K";
            }

            // Every accounting type except GKVFA falls through to this fixed text.
            return "nicht gesetzt";
        }
    }


}
