/*
 * Maps JSON enum values and raw values to the short codes written into LDT fields. Accounting
 * types have separate LDT2 and LDT3 tables. The caller picks the version through GetAccountingType
 * or GetAccountingTypeLdt3, and the field ID then picks the ScaleOfFees table or the
 * PayrollCategory table. FilterType drops values whose form does not fit a content tag. No state
 * is held apart from the static tag strings.
 */
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodeler.Conversions.JSONToConversion.LDTConversion;
using System;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    public class Converters
    {
        /// <summary>
        /// These tag strings are compared with contentInfo; only IsFloat and IsAlphaNumeric change
        /// what FilterType returns, so values tagged IsNumeric or IsDate pass through unchanged.
        /// </summary>
        public static string IsNumeric { get; } = "NUMERIC";
        public static string IsAlphaNumeric { get; } = "NONNUMERIC";
        public static string IsDate { get; } = "IsDate";
        public static string IsFloat { get; } = "IsFloat";

        /// <summary>
        /// Returns null to discard a value that does not fit its tag. Tagged IsFloat, "abc" and ""
        /// both fail IsDouble and become null; tagged IsAlphaNumeric, "3.5" parses and becomes
        /// null, while "abc" is returned as is.
        /// </summary>
        public string FilterType(string contentInfo, string value)
        {
            if (contentInfo == IsFloat && !IsDouble(value))
            {
                return null;
            }
            else if (contentInfo == IsAlphaNumeric && IsDouble(value))
            {
                return null;
            }
            else return value;
        }

        public bool IsDouble(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            else
            {
                // Parsing uses the current culture, so whether text such as "1,5" counts as
                // numeric depends on the thread's culture settings.
                return double.TryParse(text, out _);
            }
        }

        /// <summary>
        /// emptyReport and preliminaryReport both map to "V"; any status not listed throws
        /// InvalidOperationException instead of yielding a code.
        /// </summary>
        public string ConvertJobStatus(BOXBasics.JSONDefinition.JSON_enums.jobStatus jobStatus)
        {
            switch (jobStatus)
            {
                case jobStatus.fullReport:
                    return "E";

                case jobStatus.partialReport:
                    return "T";

                case jobStatus.emptyReport:
                case jobStatus.preliminaryReport:
                    return "V";

                case jobStatus.specialReport:
                    return "A";

                case jobStatus.revisedReport:
                    return "N";

                default:
                    throw new System.InvalidOperationException();
            }
        }
        /// <summary>
        /// Only field "8403" uses the ScaleOfFees table; every other field, null included, gets the
        /// PayrollCategory code.
        /// </summary>
        public string GetAccountingType(string ldtField, jobAccountingType accountingType)
        {
            if (ldtField == "8403")
            {
                return GetScaleOfFees(accountingType);
            }
            else
                return GetPayrollCategory(accountingType);
        }
        /// <summary>
        /// Works like GetAccountingType for LDT3: field "7303" uses GetScaleOfFeesLdt3 and any
        /// other field uses GetPayrollCategoryLdt3.
        /// </summary>
        public string GetAccountingTypeLdt3(string ldtField, jobAccountingType accountingType)
        {
            if (ldtField == "7303")
            {
                return GetScaleOfFeesLdt3(accountingType);
            }
            else
                return GetPayrollCategoryLdt3(accountingType);
        }
        public string GetTestStatus(parameterStatus parameterStatus)
        {
            switch (parameterStatus)
            {
                case BOXBasics.JSONDefinition.JSON_enums.parameterStatus.unreported: // Geplant
                    return "K";

                case parameterStatus.reported: // Final
                    return "F";
            }
            // Statuses other than unreported and reported yield an empty string instead of a code.
            return string.Empty;
        }

        // Gebührenordnung
        private string GetScaleOfFees(jobAccountingType accountingType)
        {
            // The four GKV variants share "1", and any type not listed yields "", so the caller
            // receives an empty code.
            switch (accountingType)
            {
                case jobAccountingType.GKVFA:
                case jobAccountingType.GKVLG:
                case jobAccountingType.GKVFApraev:
                case jobAccountingType.GKVLGpraev:
                    return "1";

                case jobAccountingType.PKVFA:
                case jobAccountingType.PKVLG:
                case jobAccountingType.Selektiv:
                case jobAccountingType.BG:
                    return "3";

                case jobAccountingType.IgeL:
                    return "4";

                default:
                    return "";
            }
        }
        /// <summary>
        /// Unlike the LDT2 table, each GKV and PKV variant gets its own code here, and no type
        /// yields an empty string.
        /// </summary>
        private string GetScaleOfFeesLdt3(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GKVLG:
                    return "9";

                case jobAccountingType.GKVFA:
                    return "1";

                case jobAccountingType.GKVLGpraev:
                    return "10";

                case jobAccountingType.GKVFApraev:
                    return "2";

                case jobAccountingType.PKVFA:
                    return "3";

                case jobAccountingType.PKVLG:
                    return "4";

                case jobAccountingType.Selektiv:
                    return "6";

                case jobAccountingType.BG:
                    return "7";

                case jobAccountingType.IgeL:
                    // IgeL and any unlisted type share code "7" with BG in LDT3.
                    return "7";

                default:
                    return "7";
            }
        }
        /// <summary>
        /// IgeL and any unlisted type fall to "X", so this LDT2 table never returns an empty
        /// string.
        /// </summary>
        private string GetPayrollCategory(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GKVFA:
                case jobAccountingType.GKVLG:
                case jobAccountingType.GKVFApraev:
                case jobAccountingType.GKVLGpraev:
                    return "K";

                case jobAccountingType.PKVFA:
                case jobAccountingType.PKVLG:
                    return "P";

                case jobAccountingType.Selektiv:
                case jobAccountingType.BG:
                    return "E";

                default:
                    return "X";
            }
        }
        /// <summary>
        /// All four GKV variants map to "0", so this table cannot tell them apart.
        /// </summary>
        private string GetPayrollCategoryLdt3(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GKVFA:
                case jobAccountingType.GKVLG:
                case jobAccountingType.GKVFApraev:
                case jobAccountingType.GKVLGpraev:
                    return "0";

                case jobAccountingType.PKVFA:
                case jobAccountingType.PKVLG:
                    // In LDT3, PKVFA and PKVLG share code "3" with Selektiv and BG, and unlisted
                    // types fall back to "4".
                    return "3";

                case jobAccountingType.Selektiv:
                case jobAccountingType.BG:
                    return "3";

                default:
                    return "4";
            }
        }
    }
}
