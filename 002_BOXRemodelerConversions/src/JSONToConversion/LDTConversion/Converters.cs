using BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodeler.Conversions.JSONToConversion.LDTConversion;
using System;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    public class Converters
    {
        public static string IsNumeric { get; } = "NUMERIC";
        public static string IsAlphaNumeric { get; } = "NONNUMERIC";
        public static string IsDate { get; } = "IsDate";
        public static string IsFloat { get; } = "IsFloat";

        public string FilterType(string contentInfo, string value)
        {
            // Returns null when the value does not fit the expected content type: a non-number for
            // IsFloat, or a number for NONNUMERIC. Any other contentInfo passes the value through.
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
                // double.TryParse uses the current culture, so a decimal comma or point is
                // accepted depending on the process locale.
                return double.TryParse(text, out _);
            }
        }

        public string ConvertJobStatus(BOXBasics.JSONDefinition.JSON_enums.jobStatus jobStatus)
        {
            // Unmapped job statuses throw instead of producing an empty code.
            switch (jobStatus)
            {
                case jobStatus.FINAL:
                    return "E";

                case jobStatus.INPROCESS:
                    return "T";

                case jobStatus.BLANK:
                case jobStatus.INCOMPLETE:
                    return "V";

                case jobStatus.CERTIFIED:
                    return "A";

                case jobStatus.PRELIM:
                    return "N";

                default:
                    throw new System.InvalidOperationException();
            }
        }
        public string GetAccountingType(string ldtField, jobAccountingType accountingType)
        {
            // Field 8403 takes the fee-schedule code; any other field gets the payroll category.
            if (ldtField == "8403")
            {
                return new Converters().GetScaleOfFees(accountingType);
            }
            else
                return new Converters().GetPayrollCategory(accountingType);
        }
        public string GetAccountingTypeLdt3(string ldtField, jobAccountingType accountingType)
        {
            // Field 7303 is the LDT3 fee-schedule field; other fields get the LDT3 payroll
            // category code.
            if (ldtField == "7303")
            {
                return new Converters().GetScaleOfFeesLdt3(accountingType);
            }
            else
                return new Converters().GetPayrollCategoryLdt3(accountingType);
        }
        public string GetTestStatus(parameterStatus parameterStatus)
        {
            switch (parameterStatus)
            {
                case BOXBasics.JSONDefinition.JSON_enums.parameterStatus.SCHEDULED: // Geplant
                    return "K";

                case parameterStatus.FINAL: // Final
                    return "F";
            }
            // Statuses other than SCHEDULED and FINAL yield an empty string instead of a code.
            return string.Empty;
        }

        // Gebührenordnung
        private string GetScaleOfFees(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GEBUEHRENORDNUNG:
                case jobAccountingType.EBM_23211:
                case jobAccountingType.INSTITUTSKENNZEICHEN:
                case jobAccountingType.GOAE_90050:
                    return "1";

                case jobAccountingType.PRIVATLIQUIDAT:
                case jobAccountingType.GKAS_AOK:
                case jobAccountingType.GKV_7401S:
                case jobAccountingType.BG_74010S:
                    return "3";

                case jobAccountingType.DTAUSMARKER:
                    return "4";

                default:
                    // Accounting types without a mapping give an empty code here, whereas the LDT3
                    // variant falls back to "7".
                    return "";
            }
        }
        private string GetScaleOfFeesLdt3(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.EBM_23211:
                    return "9";

                case jobAccountingType.GEBUEHRENORDNUNG:
                    return "1";

                case jobAccountingType.GOAE_90050:
                    return "10";

                case jobAccountingType.INSTITUTSKENNZEICHEN:
                    return "2";

                case jobAccountingType.PRIVATLIQUIDAT:
                    return "3";

                case jobAccountingType.GKAS_AOK:
                    return "4";

                case jobAccountingType.GKV_7401S:
                    return "6";

                case jobAccountingType.BG_74010S:
                    return "7";

                case jobAccountingType.DTAUSMARKER:
                    // DTAUSMARKER and any unlisted type share code "7" with BG_74010S in LDT3.
                    return "7";

                default:
                    return "7";
            }
        }
        private string GetPayrollCategory(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GEBUEHRENORDNUNG:
                case jobAccountingType.EBM_23211:
                case jobAccountingType.INSTITUTSKENNZEICHEN:
                case jobAccountingType.GOAE_90050:
                    return "K";

                case jobAccountingType.PRIVATLIQUIDAT:
                case jobAccountingType.GKAS_AOK:
                    return "P";

                case jobAccountingType.GKV_7401S:
                case jobAccountingType.BG_74010S:
                    return "E";

                default:
                    // Unlisted accounting types fall back to "X".
                    return "X";
            }
        }
        private string GetPayrollCategoryLdt3(jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case jobAccountingType.GEBUEHRENORDNUNG:
                case jobAccountingType.EBM_23211:
                case jobAccountingType.INSTITUTSKENNZEICHEN:
                case jobAccountingType.GOAE_90050:
                    return "0";

                case jobAccountingType.PRIVATLIQUIDAT:
                case jobAccountingType.GKAS_AOK:
                    // In LDT3, private and GKAS_AOK share code "3" with GKV and BG, and unlisted
                    // types fall back to "4".
                    return "3";

                case jobAccountingType.GKV_7401S:
                case jobAccountingType.BG_74010S:
                    return "3";

                default:
                    return "4";
            }
        }
    }
}
