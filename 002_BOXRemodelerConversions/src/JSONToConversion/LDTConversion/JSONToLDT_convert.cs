/*
 * Builds LDT text from a JSON lab job by walking a conversion scheme whose entries each give an
 * LDT field number, a conversion type and a content description. ConvertToLDT stores per-call
 * settings in instance fields and calls ConvertSnglContent once per record section, in a fixed
 * order. ConvertSnglContent runs getLDTRowFromContent for each scheme entry, once, per sample or
 * per result item, and joins the rendered LDTRow text. Values come from GetContent, SetContent,
 * getStandard and AdaptValue, and some operations write back into the JSON objects, so later
 * entries see the changes. Finally, length placeholders are filled and, for LDT3, a hash row is
 * computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using BOXBasics.ConversionDefinition;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.SubLabs;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXRemodeler.Conversions.SharedFunctions;
using BOXBasics.JSONContent;
using TimeZoneConverter;
using GraphQL;
using System.Reflection;
using BOXBasics;
using static BOXBasics.JSONDefinition.JSON_enums;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using static BOXRemodeler.Conversions.SharedFunctions.LDTShared.LDTRows;
using System.Security.Cryptography;
using static BOXRemodeler.Conversions.SharedFunctions.LDTShared;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    /// <summary>
    /// Holds state between the steps of one ConvertToLDT call. Fields such as int_fileEncrypt and
    /// mibiFieldReplace are overwritten only when a call supplies a new value, so an instance
    /// reused for several jobs carries them forward.
    /// </summary>
    public class JSONToLDT_convert
    {
        private string ldtPrevHeaderCheck;
        private List<ConversionLDT_snglData> ldtRowHeaderSatz;
        /// <summary>
        /// Field-number rename maps for MIBI jobs. getLDTRowFromContent applies them one after
        /// another to every row's field number.
        /// </summary>
        private List<Dictionary<string, string>> mibiFieldReplace;

        /// <summary>
        /// Recomputed at the start of each ConvertToLDT call from the job's lab type, then passed
        /// to every getLDTRowFromContent call.
        /// </summary>
        private bool isMibiJob = false;
        /// <summary>
        /// Source object for getStandard keys that have no fixed meaning; its properties are read
        /// by the key name.
        /// </summary>
        internal SubLabClass int_SubClass;

        /// <summary>
        /// Code page reported through ConvertToLDT's out parameter. It starts at the platform
        /// default and changes only when a field 9106 row with value 1 to 4 is built. It is never
        /// reset between calls.
        /// </summary>
        private int int_fileEncrypt = Encoding.Default.CodePage;
        /// <summary>
        /// Bytes written as Base64 by Filebase64 scheme entries. When this is null,
        /// Convert.ToBase64String throws and that entry yields no rows.
        /// </summary>
        private byte[] PdfFileData = null;
        /// <summary>
        /// True when the conversion type is LDT3. It switches the status and accounting codes, the
        /// 8420 block-page rule and the handling of the !!IGNORERESULT!! marker.
        /// </summary>
        private bool isLdt3Export = false;
        private string _exportingModule;
        private string _exportingModuleVersion;

        /// <summary>
        /// The module name and version are returned unchanged for the MODULE and MODULEVERSION
        /// standard keys.
        /// </summary>
        public JSONToLDT_convert(string exportingModule = "VAULT BOX", string exportingModuleVersion = "1.0.0.0")
        {
            _exportingModule = exportingModule;
            _exportingModuleVersion = exportingModuleVersion;
        }

        /// <summary>
        /// Resolves a reference of the form prefix.property to a value. Text that does not split
        /// into exactly two parts on '.', or whose prefix is not a known key, is returned
        /// unchanged, so one call serves both literals and paths: "12.5" has the unknown prefix
        /// "12" and comes back as "12.5". Each JSON object is reachable under two prefix spellings,
        /// and scont_accounting reaches the first accounting entry of the result item. The value
        /// found passes through AdaptValue.
        /// </summary>
        internal object GetContent(JSON_fulldata jCont, JSON_snglcontent jSngl, JSON_samples jSample, string jField)
        {
            string[] fieldSplit = jField?.Split(".");
            if (fieldSplit == null || fieldSplit.Length != 2) return jField;
            // Built on every call because the entries depend on the arguments. jCont must not be
            // null; jSngl, jSample, the customer or the patient may be null, which gives a null
            // entry.
            Dictionary<string, object> fieldContent = new Dictionary<string, object>() {
                                                    { "JSON_maindetail", jCont.full_maindetail},
                                                    { "JSON_customer", jCont.full_maindetail?.main_customer},
                                                    { "JSON_patient", jCont.full_maindetail?.main_patient},
                                                    { "JSON_samples", jSample},
                                                    { "JSON_snglcontent", jSngl},
                                                    { "JSON_SpecialField", jCont.full_specialField},
                                                    { "full_maindetail", jCont.full_maindetail},
                                                    { "main_customer", jCont.full_maindetail?.main_customer},
                                                    { "main_patient", jCont.full_maindetail?.main_patient},
                                                    { "full_samples", jSample},
                                                    { "full_singlecont", jSngl},
                                                    { "scont_accounting", jSngl?.scont_accounting?.FirstOrDefault()},
                                                    { "full_specialField", jCont.full_specialField}
                                                    };
            if (!fieldContent.TryGetValue(fieldSplit[0], out var oReturn)) return jField;
            // A null object, such as jSample in header sections, gives null here, and AdaptValue
            // passes null through. Example: "full_samples.sample_ID" reads sample_ID from jSample.
            var retContent = oReturn?.GetPropertyValue(fieldSplit[1]);
            retContent = AdaptValue(retContent, jCont);
            return retContent;
        }

        /// <summary>
        /// Writes a value into the property named by jField (prefix.property) and reports the
        /// property's previous text through oldContent. newContent may start or end with |#| to
        /// combine it with the old text. It may also be a field path whose value is copied, or,
        /// when factor is set, the number of decimals for the scaled old value. Returns true only
        /// when a SetValue call succeeded. Targets are matched by sample ID or index, or by
        /// reference for result items and accounting entries.
        /// </summary>
        private bool SetContent(JSON_fulldata jCont, JSON_snglcontent jSngl, JSON_samples jSample, JSON_accounting jAcc, string jField, ref string newContent, out string oldContent, float? factor)
        {
            string[] fieldSplit = jField?.Split(".");
            if (fieldSplit == null || fieldSplit.Length != 2)
            {
                oldContent = "";
                return false;
            }

            // |#| at the start puts the old text first; at the end it puts the old text last. The
            // marker is stripped before any other use, and because newContent is passed by ref,
            // the caller's string loses the markers too.
            bool AddStandardInfoBefore = newContent.StartsWith("|#|");
            bool AddStandardInfoAfter = newContent.EndsWith("|#|");
            newContent = newContent.Replace("|#|", "");

            // Read through GetContent, so a date arrives converted to the job time zone and a
            // comma decimal such as "3,5" arrives as "3.5".
            oldContent = GetContent(jCont, jSngl, jSample, jField).ToString();

            // With a factor, newContent changes from a value into a decimal count for the N
            // format. Example: old "2.5", factor 2 and newContent "1" give 5 formatted as N1,
            // which is "5.0" in a culture with '.' decimals; an empty newContent means N0. Parsing
            // uses the current culture. An old value that fails to parse, or that is 0, leaves
            // newContent as given.
            if (factor != null)
            {
                float.TryParse(oldContent, out float oldConvValue);
                if (oldConvValue != 0f) newContent = (oldConvValue * (float)factor).ToString("N" + (newContent == "" ? "0" : newContent));
            }

            // A new value that splits into two parts on '.' is looked up as a field path.
            // GetContent returns it unchanged when the prefix is unknown, so a plain value such as
            // "1.5" survives.
            string[] newFieldContentSplit = newContent?.Split(".");
            object newFieldContent = null;
            if(newFieldContentSplit.Length == 2)
            {
                newFieldContent = GetContent(jCont, jSngl, jSample, newContent).ToString();
            }    
            if (newFieldContent == null) newFieldContent = newContent;

            if (AddStandardInfoBefore) newFieldContent = oldContent + newFieldContent?.ToString();
            else if(AddStandardInfoAfter) newFieldContent = newFieldContent?.ToString() + oldContent;

            // Maps the alternative prefix spellings onto the JSON_ names so that one switch below
            // serves both. full_accounting is accepted here, although GetContent has no such key.
            switch (fieldSplit[0])
            {
                case "full_maindetail": fieldSplit[0] = "JSON_maindetail"; break;
                case "main_customer": fieldSplit[0] = "JSON_customer"; break;
                case "main_patient": fieldSplit[0] = "JSON_patient"; break;
                case "full_samples": fieldSplit[0] = "JSON_samples"; break;
                case "full_singlecont": fieldSplit[0] = "JSON_snglcontent"; break;
                case "full_accounting": fieldSplit[0] = "JSON_accounting"; break;
            }

            bool isSetSucc = false;
            switch(fieldSplit[0])
            {
                case "JSON_maindetail":
                    try
                    {
                        // Nullable.GetUnderlyingType returns null for a non-nullable property
                        // type, so ChangeType then throws and the fallbacks below are tried:
                        // assign as a string, then as an int, then as a bool. When every attempt
                        // fails, the method returns false and the property is unchanged.
                        newFieldContent = Convert.ChangeType(newFieldContent, Nullable.GetUnderlyingType(jCont.full_maindetail.GetType().GetProperty(fieldSplit[1]).PropertyType));                        
                        jCont.full_maindetail.GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_maindetail, newFieldContent);
                        isSetSucc = true;
                    }
                    catch
                    {
                        try
                        {
                            newFieldContent = (string)newFieldContent;
                            jCont.full_maindetail.GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_maindetail, newFieldContent);
                            isSetSucc = true;
                        }
                        catch
                        {
                            try
                            {
                                newFieldContent = int.Parse((string)newFieldContent);
                                jCont.full_maindetail.GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_maindetail, newFieldContent);
                                isSetSucc = true;
                            }
                            catch
                            {
                                try
                                {
                                    newFieldContent = bool.Parse((string)newFieldContent);
                                    jCont.full_maindetail.GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_maindetail, newFieldContent);
                                    isSetSucc = true;
                                }
                                catch { }
                            }
                        }
                    }
                    break;
                // Customer and patient writes fall back to the string value, but the SetValue call
                // itself is not guarded here. A type mismatch throws out of SetContent to the
                // caller.
                case "JSON_customer":
                    try
                    {
                        newFieldContent = Convert.ChangeType(newFieldContent, Nullable.GetUnderlyingType(jCont.full_maindetail.main_customer.GetType().GetProperty(fieldSplit[1]).PropertyType));
                    }
                    catch
                    {
                        newFieldContent = (string)newFieldContent;
                    }
                    jCont.full_maindetail.main_customer.GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_maindetail.main_customer, newFieldContent);
                    isSetSucc = true;
                    break;
                case "JSON_patient":
                    try
                    {
                        newFieldContent = Convert.ChangeType(newFieldContent, Nullable.GetUnderlyingType(jCont.full_maindetail.main_patient.GetType().GetProperty(fieldSplit[1]).PropertyType));
                    }
                    catch
                    {
                        newFieldContent = (string)newFieldContent;
                    }
                    jCont.full_maindetail.main_patient.GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_maindetail.main_patient, newFieldContent);
                    isSetSucc = true;
                    break;
                case "JSON_samples":
                    if (jSample != null)
                    {
                        for (int i = 0; i < jCont.full_samples.Count; i++)
                        {
                            // A sample is matched by sample_ID when the stored sample has one,
                            // otherwise by sample_Index. Only the first match is written.
                            if (((jCont.full_samples[i].sample_ID != null && jCont.full_samples[i].sample_ID == jSample.sample_ID) || (jCont.full_samples[i].sample_ID == null && jCont.full_samples[i].sample_Index == jSample.sample_Index)))
                            {
                                try
                                {
                                    newFieldContent = Convert.ChangeType(newFieldContent, Nullable.GetUnderlyingType(jCont.full_samples[i].GetType().GetProperty(fieldSplit[1]).PropertyType));
                                }
                                catch
                                {
                                    newFieldContent = (string)newFieldContent;
                                }

                                jCont.full_samples[i].GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_samples[i], newFieldContent);
                                isSetSucc = true;
                                break;
                            }
                        }
                    }
                    break;
                case "JSON_snglcontent":
                    if (jSngl != null)
                    {
                        for (int i = 0; i < jCont.full_singlecont.Count; i++)
                        {
                            // Matched by reference, so jSngl must be the same object as the list
                            // entry; a copy matches nothing and the method returns false. The
                            // synthetic header items from PrependProfileInfo are not in the list
                            // and never match.
                            if (jCont.full_singlecont[i] == jSngl)
                            {
                                try
                                {
                                    try
                                    {
                                        newFieldContent = Convert.ChangeType(newFieldContent, Nullable.GetUnderlyingType(jCont.full_singlecont[i].GetType().GetProperty(fieldSplit[1]).PropertyType));
                                    }
                                    catch
                                    {
                                        newFieldContent = (string)newFieldContent;
                                    }
                                    jCont.full_singlecont[i].GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_singlecont[i], newFieldContent);
                                    isSetSucc = true;
                                }
                                catch
                                {
                                    try
                                    {
                                        newFieldContent = int.Parse((string)newFieldContent);
                                        jCont.full_singlecont[i].GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_singlecont[i], newFieldContent);
                                        isSetSucc = true;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            newFieldContent = bool.Parse((string)newFieldContent);
                                            jCont.full_singlecont[i].GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_singlecont[i], newFieldContent);
                                            isSetSucc = true;
                                        }
                                        catch { }
                                    }                                    
                                }
                                break;
                            }
                        }
                    }
                    break;
                case "JSON_accounting":
                    // With a null jAcc, as the IFLENMV operation passes, nothing is written and
                    // the method returns false.
                    if (jAcc != null)
                    {
                        for (int i = 0; i < jCont.full_accounting.Count; i++)
                        {
                            if (jCont.full_accounting[i] == jAcc)
                            {
                                try
                                {
                                    newFieldContent = Convert.ChangeType(newFieldContent, Nullable.GetUnderlyingType(jCont.full_accounting[i].GetType().GetProperty(fieldSplit[1]).PropertyType));
                                }
                                catch
                                {
                                    newFieldContent = (string)newFieldContent;
                                }

                                jCont.full_accounting[i].GetType().GetProperty(fieldSplit[1]).SetValue(jCont.full_accounting[i], newFieldContent);
                                isSetSucc = true;
                                break;
                            }
                        }
                    }
                    break;
            }

            return isSetSucc;
        }

        /// <summary>
        /// Returns the value for a Standard scheme key. Fixed keys yield placeholders or values
        /// derived from the job. LDT3COUNTRY^ reads a field or falls back to a literal. Any other
        /// key is read as a property of int_SubClass.
        /// </summary>
        internal string getStandard(string jField, JSON_fulldata jCont, string jContField)
        {
            switch (jField)
            {
                // The eight zeros form the content of the "017920200000000" row that ConvertToLDT
                // later replaces with the summed row lengths, when the scheme places this key in
                // field 9202.
                case "GESAMTLAENG": return "00000000";
                // The placeholder is as long as the 40-character SHA-1 hex that replaces it.
                case "HASH": return "HASHVALUE0000000000000000000000000000000";
                // Chooses between two fixed strings by comparing today's date with a fixed cutoff,
                // so the output depends on the run date.
                case "KVZERT": return DateTime.Now.Date >= new DateTime(2023, 04, 01) ? "X/43/2304/36/613" : "X/43/2002/38/613";
                // Microbiology takes precedence over the accounting type. A microbiology job gives
                // 8203 whatever its accounting type, GKVLG, PKVLG or GKVLGpraev give 8202, and
                // anything else gives 8201. The LDT key below uses the same rule.
                case "LDT2SATZ":
                    if (jCont.full_maindetail.main_LabType == jobLabType.Microbiology) return "8203";
                    if (jCont.full_maindetail.main_AccType == jobAccountingType.GKVLG || jCont.full_maindetail.main_AccType == jobAccountingType.PKVLG || jCont.full_maindetail.main_AccType == jobAccountingType.GKVLGpraev) return "8202";
                    return "8201";
                case "DOCID": return jCont.Id.ToString();
                case "MODULE": return _exportingModule;
                case "MODULEVERSION": return _exportingModuleVersion;
                default:
                    if (jField.StartsWith("LDT3COUNTRY^"))
                    {
                        try
                        {
                            // The part after "^" is a field path, or else the country code itself.
                            return (string)GetContent(jCont, null, null, jContField.Split("^")[1]);
                        }
                        catch
                        {
                            // A failed lookup, for example the cast of a non-string value, falls
                            // back to the text after ^ as a literal.
                            return jField.Split("^")[1];
                        }

                    }
                    else if (jField == "LDT")
                    {
                        return (jCont.full_maindetail.main_LabType == jobLabType.Microbiology) ? "8203" : (jCont.full_maindetail.main_AccType == jobAccountingType.GKVLG || jCont.full_maindetail.main_AccType == jobAccountingType.PKVLG || jCont.full_maindetail.main_AccType == jobAccountingType.GKVLGpraev) ? "8202" : "8201";
                    }
                    else
                    {
                        // Without a sub-lab object, every other key yields an empty string. A
                        // property that reads as null makes ToString throw, and the Standard case
                        // in getLDTRowFromContent turns that into an empty string.
                        if (int_SubClass == null) return "";
                        Dictionary<string, object> fieldContent = new Dictionary<string, object>() { { "Standard", int_SubClass } };
                        if (!fieldContent.TryGetValue("Standard", out var oReturn)) return jField;
                        var retContent = oReturn?.GetPropertyValue(jField);
                        return retContent.ToString();
                    }
            }
        }

        /// <summary>
        /// Normalizes a value read by GetContent. A DateTime is converted to the job's time zone,
        /// with the source zone following the value's Kind; the zone ID is tried first as a system
        /// ID and then through TimeZoneConverter, which also accepts IANA names. Strings go through
        /// Tools.RemoveVaultFormat. A string containing a comma that parses as a German number has
        /// its commas turned into dots, so "3,5" becomes "3.5" while "a,b" stays as it is. Other
        /// types pass through unchanged.
        /// </summary>
        private static object AdaptValue(object content, JSON_fulldata jCont)
        {
            object retVal;
            if (content is DateTime time)
            {
                TimeZoneInfo targetZone;
                try
                {
                    targetZone = TimeZoneInfo.FindSystemTimeZoneById(jCont.full_timezoneStr);
                }
                catch
                {
                    targetZone = TZConvert.GetTimeZoneInfo(jCont.full_timezoneStr);
                }

                retVal = TimeZoneInfo.ConvertTime(time, targetZone);
            }
            else
            {
                if(content is string contentStr)
                {
                    contentStr = Tools.RemoveVaultFormat(contentStr);
                    if (contentStr.Contains(',') && double.TryParse(contentStr, NumberStyles.Float, CultureInfo.GetCultureInfo("de-DE"), out _)) retVal = contentStr.Replace(",", ".");
                    else retVal = contentStr;
                }
                else
                {
                    retVal = content;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds the LDT rows for one scheme entry. First a raw string is produced according to
        /// LDTConvType. Then side rules run in order: encoding selection for field 9106, LDT3
        /// marker removal, FilterType, the LDTChkFields conditions and ApplyRules. The result is
        /// split into lines, and each line becomes an LDTRow with the entry's field number, renamed
        /// for MIBI jobs. An empty result gives no rows, and any exception gives an empty list, so
        /// a failing entry is left out.
        /// </summary>
        private List<LDTRow> getLDTRowFromContent(JSON_fulldata jCont, JSON_snglcontent jSngl, JSON_samples jSample, ConversionLDT_snglData constrCont, bool isMIBI)
        {
            try
            {
                string hstring = "";
                // The listed fields, plus 8420 for LDT3, are always split into wrapped lines, even
                // when their text has no line break.
                bool isLDT3BlockPage = new List<string>() { "8460", "8470", "8480", "8490" }.Contains(constrCont.LDTField);
                if (!isLDT3BlockPage && isLdt3Export) isLDT3BlockPage = new List<string>() { "8420" }.Contains(constrCont.LDTField);
                bool shouldFilled = false;

                Converters ldtConvert = new Converters();

                switch (constrCont.LDTConvType)
                {
                    case LDTConversionTypes.Copy:
                        // Copy joins parts separated by |. A part starting with $ is literal text
                        // without the $, and any other part goes through GetContent, which returns
                        // unknown text as it stands. Example: "$Nr " and a field holding "42" give
                        // "Nr 42".
                        foreach (string content in constrCont.LDTContent.Split("|"))
                        {
                            if (content.StartsWith("$"))
                            {
                                hstring += content[1..];
                            }
                            else
                            {
                                hstring += string.Format("{0}", GetContent(jCont, jSngl, jSample, content));
                            }
                        }

                        // A numeric LDTContentInfo is a maximum length: with "5", "ABCDEFG" is cut
                        // to "ABCDE". The same number later makes ApplyRules pad shorter values
                        // with leading zeros, so "AB" becomes "000AB".
                        if (!string.IsNullOrEmpty(constrCont.LDTContentInfo) && !string.IsNullOrEmpty(hstring))
                        {
                            if (int.TryParse(constrCont.LDTContentInfo, out _))
                            {
                                int.TryParse(constrCont.LDTContentInfo, out int val);
                                if (hstring.Length > val)
                                {
                                    hstring = hstring[0..val];
                                }
                            }
                        }

                        break;
                    case LDTConversionTypes.Static:
                        hstring = constrCont.LDTContent;
                        break;
                    case LDTConversionTypes.DateTime:
                        // Uses the current time. LDTContent is either a key or a custom format for
                        // DateTimeToString.
                        hstring = DateTimeToString(DateTime.Now, constrCont.LDTContent);
                        break;
                    case LDTConversionTypes.Dynamic:
                        // REFCOMBINE reads up to six |-separated parts of LDTContentInfo. Parts 0
                        // and 1 are field paths for the two reference bounds, part 2 is a field
                        // path for a reference text, parts 3 and 4 are literal texts that blank
                        // part 0 or part 1 when equal to it, and part 5 is a field path for the
                        // result. Referenced fields must hold strings or null; any other type
                        // makes the cast throw, and the entry yields no rows.
                        if (constrCont.LDTContent == "REFCOMBINE")
                        {
                            string refhigh = (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[0]);
                            string reflow = (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[1]);
                            string refont = constrCont.LDTContentInfo.Split("|").Length > 2 ? (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[2]) : "";
                            string abnortxt = constrCont.LDTContentInfo.Split("|").Length > 3 ? constrCont.LDTContentInfo.Split("|")[3] : "";
                            string refmsg2 = constrCont.LDTContentInfo.Split("|").Length > 4 ? constrCont.LDTContentInfo.Split("|")[4] : "";
                            string resultValue = constrCont.LDTContentInfo.Split("|").Length > 5 ? (string)GetContent(jCont, jSngl, jSample, constrCont.LDTContentInfo.Split("|")[5]) : "";

                            if (refhigh == null) refhigh = "";
                            if (refhigh == abnortxt && abnortxt != "") refhigh = "";
                            if (reflow == null) reflow = "";
                            if (reflow == refmsg2 && refmsg2 != "") reflow = "";
                            if (refont == null) refont = "";
                            if (resultValue == null) resultValue = "";

                            string retVal = "";
                            // With both bounds, "3,5" and "7" give "3.5 - 7". A single bound is
                            // prefixed with "> " for part 0 or "< " for part 1 when its digits,
                            // ignoring commas and dots, parse as a long. A text bound such as
                            // "neg" is copied as it is.
                            if (refhigh != "" && reflow != "")
                            {
                                retVal += refhigh.Replace(",", ".") + " - " + reflow.Replace(",", ".");
                            }
                            else if (refhigh != "" && reflow == "")
                            {
                                if (long.TryParse(refhigh.Replace(",", "").Replace(".", ""), out _))
                                {
                                    retVal += "> " + refhigh.Replace(",", ".");
                                }
                                else
                                {
                                    retVal += refhigh;
                                }
                            }
                            else if (refhigh == "" && reflow != "")
                            {
                                if (long.TryParse(reflow.Replace(",", "").Replace(".", ""), out _))
                                {
                                    retVal += "< " + reflow.Replace(",", ".");
                                }
                                else
                                {
                                    retVal += reflow;
                                }
                            }

                            // The range is dropped when it equals the first line of the reference
                            // text.
                            if(refont != "")
                            {
                                if (retVal == refont.Split(Environment.NewLine)[0])
                                {
                                    retVal = "";
                                }
                            }

                            // When the result is not numeric after stripping <, >, spaces, =,
                            // commas, dots and minus signs, a numeric range is dropped: result
                            // "positiv" with range "> 10" yields an empty string. A text range is
                            // kept.
                            if(resultValue != "")
                            {
                                if (!long.TryParse(resultValue.Replace("<","").Replace(">","").Replace(" ","").Replace("=","").Replace(",", "").Replace(".", "").Replace("-", ""), out _))
                                {

                                    if (long.TryParse(retVal.Replace("<", "").Replace(">", "").Replace(" ", "").Replace("=", "").Replace(",", "").Replace(".", "").Replace("-", ""), out _))
                                    {
                                        retVal = "";
                                    }
                                }
                            }

                            hstring += retVal;
                        }
                        else
                        {
                            // LDTContentInfo "Ignore^X^KEY" splits into a value X, which blanks
                            // the final result when the result equals it, and the key KEY used
                            // below. Without the prefix, the whole of LDTContentInfo is the key.
                            string removeString = "";
                            string removeKey = constrCont.LDTContentInfo;
                            if (constrCont.LDTContentInfo.StartsWith("Ignore^"))
                            {
                                removeString = constrCont.LDTContentInfo.Split("^")[1];
                                removeKey = constrCont.LDTContentInfo.Split("^")[2];
                            }

                            // The value's type chooses the rendering. A DateTime uses the key as a
                            // DateTimeToString format. sexEnum with key NUM gives 1 for M, 2 for W
                            // and 0 otherwise; with any other key it gives the upper-case name. A
                            // string is passed through when the key is NUMERIC or NONNUMERIC;
                            // otherwise it goes to RegexHelper.ExtractValue with the key, falling
                            // back to the string itself. Null and unlisted types leave hstring
                            // empty.
                            var valueDyn = GetContent(jCont, jSngl, jSample, constrCont.LDTContent);
                            switch (valueDyn)
                            {
                                case DateTime valTime: hstring = DateTimeToString(valTime, removeKey); break;
                                case sexEnum valEnum: hstring = (removeKey == "NUM") ? (valEnum == sexEnum.M ? "1" : (valEnum == sexEnum.W ? "2" : "0")) : valEnum.ToString().ToUpper(); break;
                                // In LDT3, a canceled, rejected or sending job gives 2 and any
                                // other status gives 1.
                                case jobStatus valEnum: hstring = isLdt3Export ? ((valEnum == jobStatus.Canceled || valEnum == jobStatus.Rejected || valEnum == jobStatus.Sending) ? "2" : "1") : ldtConvert.ConvertJobStatus(valEnum); break;
                                case jobAccountingType valEnum: hstring = isLdt3Export ? ldtConvert.GetAccountingTypeLdt3(constrCont.LDTField, valEnum) : ldtConvert.GetAccountingType(constrCont.LDTField, valEnum); break;
                                // In LDT3, reported gives 06, changed and unreported give 12,
                                // canceled gives 08, sending gives 02, and originLine or any other
                                // status gives 01.
                                case parameterStatus valEnum: hstring = isLdt3Export ? (valEnum == parameterStatus.reported ? "06" : (valEnum == parameterStatus.changed ? "12" : (valEnum == parameterStatus.canceled ? "08" : (valEnum == parameterStatus.unreported ? "12" : (valEnum == parameterStatus.sending ? "02" : (valEnum == parameterStatus.originLine ? "01" : "01" )))))) : ldtConvert.GetTestStatus(valEnum); break;
                                case string valString: hstring = (removeKey == "NONNUMERIC" || removeKey == "NUMERIC") ? valString : new RegexHelper().ExtractValue(valString, removeKey) ?? valString; break;
                                case int valInt: hstring = valInt.ToString(); break;
                            }

                            // The key is also a |-separated list of operations applied left to
                            // right to hstring. Parts that match no operation, such as a date
                            // format, have no effect here. Each operation with arguments catches
                            // its own exceptions, so malformed arguments skip that operation.
                            if (!string.IsNullOrEmpty(removeKey))
                            {
                                foreach (string removeData in removeKey.Split("|"))
                                {
                                    switch (removeData)
                                    {
                                        case "NONNUMERIC":
                                            {
                                                // Numeric means that the text without dots and
                                                // commas parses as a long: "12,5" counts as numeric,
                                                // while "12 mg" and an empty string do not.
                                                if (long.TryParse(hstring.Replace(".", "").Replace(",", ""), out _))
                                                {
                                                    hstring = "";
                                                }
                                                break;
                                            }
                                        case "NUMERIC":
                                            {
                                                if (!long.TryParse(hstring.Replace(".", "").Replace(",", ""), out _))
                                                {
                                                    hstring = "";
                                                }
                                                break;
                                            }
                                        default:
                                            {
                                                // GETBYSPLIT^n^d keeps piece n (counting from 0) of
                                                // hstring split at d, with | as the default
                                                // delimiter. GETBYSPLIT^1^/ turns "a/b/c" into "b";
                                                // an index past the end leaves hstring as it was.
                                                if (removeData.StartsWith("GETBYSPLIT^"))
                                                {
                                                    try
                                                    {
                                                        string[] cmd = removeData.Split("^");
                                                        string delim = "|";
                                                        if (cmd.Length > 2) delim = cmd[2];
                                                        hstring = hstring.Split(delim)[int.Parse(cmd[1])];
                                                    }
                                                    catch { }
                                                }
                                                else if (removeData.StartsWith("IF^"))
                                                {
                                                    try
                                                    {
                                                        string[] cmd = removeData.Split("^");
                                                        for (int i = 0; i < cmd.Length; i++)
                                                        {
                                                            // Arguments that contain a dot and start with JSON,
                                                            // scont, main or full are replaced by the referenced
                                                            // value, or by an empty string when the lookup
                                                            // throws. Comparisons can therefore use data from
                                                            // the job.
                                                            if (cmd[i].Contains(".") && cmd[i] != "" && (cmd[i].StartsWith("JSON") || cmd[i].StartsWith("scont") || cmd[i].StartsWith("main") || cmd[i].StartsWith("full")))
                                                            {
                                                                try
                                                                {
                                                                    cmd[i] = GetContent(jCont, jSngl, jSample, cmd[i]).ToString();
                                                                }
                                                                catch
                                                                {
                                                                    cmd[i] = "";
                                                                }
                                                            }
                                                        }
                                                        // IF^v^a^b gives a when hstring equals v and b
                                                        // otherwise. A null hstring compares as empty, so
                                                        // IF^^-^x turns an empty value into "-".
                                                        hstring = ((string.IsNullOrEmpty(hstring) ? "" : hstring) == cmd[1]) ? cmd[2] : cmd[3];
                                                    } catch { }
                                                }
                                                else if (removeData.StartsWith("IFLEN^"))
                                                {
                                                    try
                                                    {
                                                        string[] cmd = removeData.Split("^");
                                                        for (int i = 0; i < cmd.Length; i++)
                                                        {
                                                            if (cmd[i].Contains(".") && cmd[i] != "" && (cmd[i].StartsWith("JSON") || cmd[i].StartsWith("scont") || cmd[i].StartsWith("main") || cmd[i].StartsWith("full")))
                                                            {
                                                                try
                                                                {
                                                                    cmd[i] = GetContent(jCont, jSngl, jSample, cmd[i]).ToString();
                                                                }
                                                                catch
                                                                {
                                                                    cmd[i] = "";
                                                                }
                                                            }
                                                        }
                                                        // IFLEN^op^n^a^b compares the length of hstring with
                                                        // n using >, = or <, giving a when the test holds
                                                        // and b when it does not; any other operator keeps
                                                        // hstring. Example: IFLEN^>^3^long^short turns
                                                        // "abcd" into "long".
                                                        hstring = cmd[1] switch
                                                        {
                                                            ">" => ((string.IsNullOrEmpty(hstring) ? "" : hstring).Length > int.Parse(cmd[2])) ? cmd[3] : cmd[4],
                                                            "=" => ((string.IsNullOrEmpty(hstring) ? "" : hstring).Length == int.Parse(cmd[2])) ? cmd[3] : cmd[4],
                                                            "<" => ((string.IsNullOrEmpty(hstring) ? "" : hstring).Length < int.Parse(cmd[2])) ? cmd[3] : cmd[4],
                                                            _ => hstring,
                                                        };
                                                    }
                                                    catch { }
                                                }
                                                else if (removeData.StartsWith("IFLENMV^"))
                                                {
                                                    try
                                                    {
                                                        // IFLENMV^op^n^path^v writes hstring into the field
                                                        // at path when the length test holds, and after a
                                                        // successful write replaces hstring with v. The JSON
                                                        // object is changed, so entries processed later read
                                                        // the new value. SetContent's out parameter also
                                                        // overwrites removeString with the field's previous
                                                        // text, so the final comparison below uses that text
                                                        // instead of any Ignore value.
                                                        string[] cmd = removeData.Split("^");
                                                        switch (cmd[1])
                                                        {
                                                            case ">":
                                                                {
                                                                    if (((string.IsNullOrEmpty(hstring) ? "" : hstring).Length > int.Parse(cmd[2])))
                                                                    {
                                                                        if (SetContent(jCont, jSngl, jSample, null, cmd[3], ref hstring, out removeString, null)) hstring = cmd[4];
                                                                    }
                                                                    break;
                                                                }
                                                            case "=":
                                                                {
                                                                    if (((string.IsNullOrEmpty(hstring) ? "" : hstring).Length == int.Parse(cmd[2])))
                                                                    {
                                                                        if (SetContent(jCont, jSngl, jSample, null, cmd[3], ref hstring, out removeString, null)) hstring = cmd[4];
                                                                    }
                                                                    break;
                                                                }
                                                            case "<":
                                                                {
                                                                    if (((string.IsNullOrEmpty(hstring) ? "" : hstring).Length < int.Parse(cmd[2])))
                                                                    {
                                                                        if (SetContent(jCont, jSngl, jSample, null, cmd[3], ref hstring, out removeString, null)) hstring = cmd[4];
                                                                    }
                                                                    break;
                                                                }
                                                        }
                                                    }
                                                    catch { }
                                                }
                                                else if (removeData.StartsWith("IFEMPTY^"))
                                                {
                                                    try
                                                    {
                                                        string[] cmd = removeData.Split("^");
                                                        // IFEMPTY^v substitutes v for an empty or null
                                                        // result.
                                                        if (string.IsNullOrEmpty(hstring)) hstring = cmd[1];
                                                    }
                                                    catch { }
                                                }
                                                else if (removeData.StartsWith("IFNUMERIC^"))
                                                {
                                                    try
                                                    {
                                                        string[] cmd = removeData.Split("^");
                                                        // IFNUMERIC^path clears hstring unless the value at
                                                        // path is numeric in the sense used above;
                                                        // IFNONNUMERIC^path below clears it when that value
                                                        // is numeric. A null value at path throws on
                                                        // ToString and leaves hstring unchanged.
                                                        if(!long.TryParse(GetContent(jCont, jSngl, jSample, cmd[1]).ToString()?.Replace(".", "").Replace(",", ""), out _))
                                                        {
                                                            hstring = "";
                                                        }
                                                    }
                                                    catch { }
                                                }
                                                else if (removeData.StartsWith("IFNONNUMERIC^"))
                                                {
                                                    try
                                                    {
                                                        string[] cmd = removeData.Split("^");
                                                        if (long.TryParse(GetContent(jCont, jSngl, jSample, cmd[1]).ToString()?.Replace(".", "").Replace(",", ""), out _))
                                                        {
                                                            hstring = "";
                                                        }
                                                    }
                                                    catch { }
                                                }
                                                break;
                                            }
                                    }
                                }
                            }

                            // Runs after all operations, so it compares the final text: with
                            // Ignore^---^..., a result of "---" becomes empty.
                            if (removeString != "")
                            {
                                if (removeString == hstring)
                                {
                                    hstring = "";
                                }
                            }
                        }
                        break;
                    case LDTConversionTypes.Filebase64:
                        // The PDF bytes become one long Base64 string, which is later cut into
                        // 60-character rows.
                        hstring = Convert.ToBase64String(PdfFileData);
                        shouldFilled = true;
                        break;
                    case LDTConversionTypes.Standard:
                        try
                        {
                            // Any exception from getStandard yields an empty value, and therefore
                            // no row.
                            hstring = getStandard(constrCont.LDTContent, jCont, constrCont.LDTContent);
                        }
                        catch
                        {
                            hstring = "";
                        }
                        break;
                }

                try
                {
                    // A field 9106 row also sets the file encoding reported to the caller. Each of
                    // the values 1 to 4 selects a fixed code page; any other value keeps the
                    // current one.
                    if (constrCont.LDTField == "9106")
                    {
                        int_fileEncrypt = hstring switch
                        {
                            "1" => 1011,
                            "2" => 437,
                            "3" => 28591,
                            "4" => 28605,
                            _ => int_fileEncrypt,
                        };
                    }
                }
                catch { }

                // In LDT3, the marker that PrependProfileInfo sets on header items becomes an
                // empty value, which produces no row.
                if (hstring == "!!IGNORERESULT!!" && isLdt3Export) hstring = "";
                hstring = ldtConvert.FilterType(constrCont.LDTContentInfo, hstring);

                // LDTChkFields lists field paths that the row depends on. With LDTChkAll, every
                // one must hold a non-empty value; otherwise at least one must, because missing
                // values are skipped without setting allItemsFound. When any check path contains
                // acc_, an empty value counts as missing only if the result item has no accounting
                // list. A non-string check value makes the cast throw, and the catch then keeps
                // hstring as it was.
                if (constrCont.LDTChkFields?.Any() == true)
                {
                    try
                    {
                        bool allItemsFound = false;
                        foreach(object snglBed in constrCont.LDTChkFields.Select(snglBed => GetContent(jCont, jSngl, jSample, snglBed)))
                        {
                            if(constrCont.LDTChkFields.Any(x => x.Contains("acc_")) && (snglBed == null || string.IsNullOrEmpty((string)snglBed)))
                            {
                                if(jSngl.scont_accounting == null)
                                {
                                    if (!constrCont.LDTChkAll) continue;
                                    hstring = "";
                                    allItemsFound = false;
                                    break;
                                }
                            }
                            else if (snglBed == null || string.IsNullOrEmpty((string)snglBed) || (snglBed == "!!IGNORERESULT!!" && isLdt3Export))
                            {
                                if (!constrCont.LDTChkAll) continue;
                                hstring = "";
                                allItemsFound = false;
                                break;
                            }
                            allItemsFound = true;                            
                        }
                        // When no check value was found, the row is cleared.
                        if(!allItemsFound) hstring = "";
                    }
                    catch { }
                }

                hstring = ApplyRules(jSngl, constrCont, hstring);

                List<string> linesToRet;
                if (string.IsNullOrEmpty(hstring))
                {
                    linesToRet = new List<string>();
                }
                else
                {
                    // ~ in the value marks a line break. Trailing breaks are removed so that they
                    // create no empty rows.
                    hstring = hstring.Replace("~", Environment.NewLine);
                    hstring = hstring.TrimEnd(new char[] { '\r', '\n' });

                    linesToRet = new List<string>();

                    // Multi-line values and block-page fields are split at line breaks, and each
                    // piece goes through GetLines and WrapAt(60).
                    if (isLDT3BlockPage || hstring.Contains("~") || hstring.Contains(Environment.NewLine))
                    {
                        // Wrap lines that are longer as LDT-Row can contain untill 67 characters
                        List<string> splitContents = new List<string>();
                        splitContents.AddRange(hstring.Split(Environment.NewLine));
                        foreach (string splitContent in splitContents)
                        {
                            linesToRet.AddRange(splitContent.GetLines().SelectMany(x => x.WrapAt(60)));
                        }
                    }
                    else if (shouldFilled)
                    {
                        // Add new lines at maximum char per lines. and where a new line has to be created
                        List<string> splitContents = new List<string>();
                        splitContents.AddRange(hstring.Split(Environment.NewLine));
                        foreach (string splitContent in splitContents)
                        {
                            string splitLine = splitContent;
                            bool isInLoop = true;
                            // Base64 data is cut at exactly 60 characters: 130 characters give
                            // rows of 60, 60 and 10.
                            do
                            {
                                if (splitLine.Length > 60)
                                {
                                    linesToRet.Add(splitLine[0..60]);
                                    splitLine = splitLine[60..];
                                }
                                else
                                {
                                    linesToRet.Add(splitLine);
                                    isInLoop = false;
                                }
                            }
                            while (isInLoop);
                        }
                    }
                    else
                    {
                        // This branch is reached only when there are no line breaks, so it yields
                        // the whole value as a single row.
                        linesToRet.AddRange(hstring.Replace(Environment.NewLine, "~").Split(Environment.NewLine));
                    }
                }

                List<LDTRow> retCont = new List<LDTRow>();
                foreach(string ldtRow in linesToRet)
                {
                    // For MIBI jobs, the field number runs through every rename map in list order.
                    // Where is evaluated lazily against the updated number, so the maps chain:
                    // with maps A→B and B→C, field A is written as C. A null mibiFieldReplace
                    // throws here, and the entry yields no rows.
                    if (isMIBI) 
                    {
                        string initialLDTField = constrCont.LDTField;
                        foreach (var fieldDict in mibiFieldReplace.Where(fieldDict => fieldDict.ContainsKey(initialLDTField))) 
                        {
                            initialLDTField = fieldDict[initialLDTField];
                        }
                        retCont.Add(new LDTRow(initialLDTField, ldtRow));
                    } else
                    {
                        retCont.Add(new LDTRow(constrCont.LDTField, ldtRow));
                    }
                    
                }
                return retCont;
            }
            catch
            {
            }
            return new List<LDTRow>();
        }

        /// <summary>
        /// Trims the value and applies field-specific rules. Field 8614 is dropped when the result
        /// item has no accounting list. Field 5005 is dropped when there is no accounting entry or
        /// the first entry has an acc_IDCount of 1 or less. Both rules read jSngl, so in sections
        /// without a result item these fields throw and getLDTRowFromContent leaves them out. A
        /// numeric LDTContentInfo pads with leading zeros to that width: width 3 turns "7" into
        /// "007", and longer values are kept whole.
        /// </summary>
        private static string ApplyRules(JSON_snglcontent jSngl, ConversionLDT_snglData constrCont, string hstring)
        {
            hstring = hstring?.Trim();

            if (constrCont.LDTField == "8614" && jSngl.scont_accounting == null) return string.Empty;
            if (constrCont.LDTField == "5005" && (jSngl.scont_accounting?.Any() != true || jSngl.scont_accounting?.FirstOrDefault()?.acc_IDCount <= 1)) return string.Empty;

            if (!int.TryParse(constrCont.LDTContentInfo, out int intLenInfo)) return hstring;
            else return hstring?.PadLeft(intLenInfo, '0');
        }

        /// <summary>
        /// Maps the named keys to fixed patterns and treats any other text as a .NET custom format.
        /// NOWDATE gives yyyyMMdd and NOWDATEOLD gives ddMMyyyy. NOWTIME keeps the parentheses as
        /// literal characters, so 14:05:09.12 gives "140509(12)".
        /// </summary>
        internal string DateTimeToString(DateTime time, string format)
        {
            return format switch
            {
                "NOWDATE" => time.ToString("yyyyMMdd"),
                "NOWDATEOLD" => time.ToString("ddMMyyyy"),
                "NOWTIME" => time.ToString("HHmmss(ff)"),
                "NOWSTIME" => time.ToString("HHmmss"),
                "TIME" => time.ToString("HHmm"),
                _ => time.ToString(format),
            };
        }

        /// <summary>
        /// Renders one record section. With isMulti and isMat, every scheme entry is rendered for
        /// every sample, all entries for one sample before the next sample. With isMulti and
        /// isParam, the entries are rendered for every result item, with profile headers inserted
        /// and the accounting block repeated for each extra accounting entry. Otherwise each entry
        /// is rendered once, with no item or sample. Rows are joined as GetLDTRow(true) text and
        /// empty rows are skipped. Any exception outside the per-row guards returns an empty
        /// string.
        /// </summary>
        public string ConvertSnglContent(JSON_fulldata jFull, List<ConversionLDT_snglData> snglSchemeCont, bool isMulti, bool isMat, bool isParam)
        {
            try
            {
                string filledResult = "";
                JSON_fulldata retJsonCont = jFull;
                // The empty list is set on the caller's object, so the per-sample loop and later
                // lookups by sample index see no samples instead of null.
                if (retJsonCont.full_samples == null)
                    retJsonCont.full_samples = new List<JSON_samples>();

                if (isMulti)
                {
                    if(isMat)
                    {
                        // Only read LDT-Data one time
                        foreach (var ldtRow in jFull.full_samples.SelectMany(jContDetail => snglSchemeCont, (jContDetail, contDetail) => new { jContDetail, contDetail }).Select(i => getLDTRowFromContent(jFull, null, i.jContDetail, i.contDetail, isMibiJob)).SelectMany(retCont => retCont))
                        {
                            try
                            {
                                string ldtRowResult = ldtRow.GetLDTRow(true);
                                if(!string.IsNullOrEmpty(ldtRowResult)) filledResult += ldtRowResult;
                            }
                            catch
                            {

                            }
                        }
                    } else if (isParam)
                    {
                        // Without result items, the section is empty.
                        if(jFull.full_singlecont == null)
                        {
                            return filledResult;
                        }

                        // Add Page-Headerpages for every order element
                        foreach(var jContDetail in PrependProfileInfo(jFull.full_singlecont))
                        {
                            // An empty accounting list becomes null, so the 8614 rule, the acc_
                            // checks and the repeat block below all treat the item as having no
                            // accounting.
                            if (jContDetail.scont_accounting != null && jContDetail.scont_accounting.Count == 0) jContDetail.scont_accounting = null;
                            List<ConversionLDT_snglData> snglAccAllContent = new List<ConversionLDT_snglData>();
                            string lastAccFillCont = "";
                            if (jContDetail.scont_accounting != null)
                            {
                                if (jContDetail.scont_accounting.Count > 0)
                                {
                                    // Scheme entries whose content mentions acc_ form the
                                    // accounting block. The field|content|info key of the last one
                                    // marks where the extra entries are written.
                                    snglAccAllContent.AddRange(snglSchemeCont.Where(contDetail => contDetail.LDTContent.Contains("acc_")));
                                    if (snglAccAllContent.Count > 0) lastAccFillCont = $"{snglAccAllContent[^1].LDTField}|{snglAccAllContent[^1].LDTContent}|{snglAccAllContent[^1].LDTContentInfo}";
                                }

                            }
                            foreach (var snglDetail in snglSchemeCont)
                            {
                                // The sample is found by matching the item's scont_prbindx against
                                // sample_Index. Without a match, null is passed and sample fields
                                // read as null.
                                foreach (var ldtRow in getLDTRowFromContent(jFull, jContDetail, jFull.full_samples.FirstOrDefault(x => jContDetail.scont_prbindx == x.sample_Index), snglDetail, isMibiJob))
                                {
                                    try
                                    {
                                        string ldtRowResult = ldtRow.GetLDTRow(true);
                                        if (!string.IsNullOrEmpty(ldtRowResult)) filledResult += ldtRowResult;
                                    }
                                    catch
                                    {

                                    }
                                }

                                // Example with three accounting entries: the first entry is
                                // written in the normal pass, because GetContent reads the first
                                // entry. After the marking entry, the loop removes it and writes
                                // the block for the second entry, then for the third, then removes
                                // the last one and stops.
                                if (snglAccAllContent.Count <= 0) continue;
                                if ($"{snglDetail.LDTField}|{snglDetail.LDTContent}|{snglDetail.LDTContentInfo}" != lastAccFillCont) continue;
                                {
                                    var jContInternal = jContDetail;

                                    // Each pass removes the first accounting entry and writes the
                                    // accounting block again. The next entry is then first in the
                                    // list, so it is the one read. This empties the caller's list;
                                    // the emptied list writes no block.
                                    while (jContInternal.scont_accounting.Count > 0)
                                    {
                                        jContInternal.scont_accounting.RemoveAt(0);
                                        if (jContInternal.scont_accounting.Count == 0) break;
                                        foreach (var ldtRow in snglAccAllContent.SelectMany(snglDetail => getLDTRowFromContent(jFull, jContDetail, jFull.full_samples.FirstOrDefault(x => jContDetail.scont_prbindx == x.sample_Index), snglDetail, isMibiJob)))
                                        {
                                            try
                                            {
                                                string ldtRowResult = ldtRow.GetLDTRow(true);
                                                if (!string.IsNullOrEmpty(ldtRowResult)) filledResult += ldtRowResult;
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    
                }
                else
                {
                    foreach (ConversionLDT_snglData snglDetail in snglSchemeCont)
                    {
                        try
                        {
                            foreach (var ldtRow in getLDTRowFromContent(jFull, null, null, snglDetail, isMibiJob))
                            {
                                try
                                {
                                    string ldtRowResult = ldtRow.GetLDTRow(true);
                                    if (!string.IsNullOrEmpty(ldtRowResult)) filledResult += ldtRowResult;
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Reduces doubled line breaks to single ones. The repeated replacements catch
                // pairs that the first pass can leave behind.
                return filledResult.Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");
            }
            catch (Exception)
            {
                return "";
            }            
        }

        /// <summary>
        /// Yields the result items lazily, inserting a synthetic header item before each item whose
        /// origin short name differs from that of the previous item. Example: origins A, A, none, A
        /// give headers before the first and fourth items, because an item without an origin resets
        /// the comparison. The header shares the following item's accounting list object. Entries
        /// that ConvertSnglContent removes while writing the header are therefore also gone for
        /// that item.
        /// </summary>
        private IEnumerable<JSON_snglcontent> PrependProfileInfo(IEnumerable<JSON_snglcontent> elements)
        {
            JSON_snglcontOrigin lastOrigin = null;
            using var enumerator = elements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                JSON_snglcontent current = enumerator.Current;
                // A header item is inserted whenever the origin short name changes from the
                // previous item. Items with no origin never trigger one. In LDT3 the header is
                // marked originLine and its result fields are suppressed.
                if (current.scont_origin != null && current.scont_origin.scontOrigin_originShort != lastOrigin?.scontOrigin_originShort)
                {
                    yield return new JSON_snglcontent()
                    {
                        scont_krzl = current.scont_origin.scontOrigin_originShort,
                        scont_clrName = current.scont_origin.scontOrigin_originName,
                        scont_prbindx = current.scont_prbindx,
                        scont_status = isLdt3Export ? parameterStatus.originLine : parameterStatus.reported,
                        scont_result = isLdt3Export ? "!!IGNORERESULT!!": string.Empty,
                        scont_reflow = string.Empty,
                        scont_refhigh = string.Empty,
                        scont_accounting = current.scont_accounting,
                        scont_LDTPatho = isLdt3Export ? "!!IGNORERESULT!!" : string.Empty,
                        scont_unit = isLdt3Export ? "!!IGNORERESULT!!" : string.Empty
                    };
                }
                yield return current;
                lastOrigin = current.scont_origin;
            }
        }

        /// <summary>
        /// Expands the JSONContent through getFullData(true) and continues with the JSON_fulldata
        /// overload.
        /// </summary>
        public string ConvertToLDT(JSONContent jCont, ConversionLDT_fulldata convScheme, SubLabClass subClass, out int fileEncrypt, Conversion_enums.conversionType convType, byte[] pdfFile = null)
        {
            return ConvertToLDT(jCont.getFullData(true), convScheme, subClass, out fileEncrypt, convType, pdfFile);            
        }

        /// <summary>
        /// Produces the complete LDT text for one job. It stores the sub-lab object, the PDF bytes
        /// and the LDT3 flag, and returns an empty string when the scheme names lab types that
        /// exclude the job. It then renders the sections in this order: Prim, Kopf, Mat per sample,
        /// KopfEnd, Row per result item, AufEnd, End. A section whose text is empty or a lone "\n"
        /// is left out. Prim and Kopf run whenever present; the others run only when non-empty.
        /// </summary>
        public string ConvertToLDT(JSON_fulldata jFull, ConversionLDT_fulldata convScheme, SubLabClass subClass, out int fileEncrypt, Conversion_enums.conversionType convType, byte[] pdfFile = null)
        {
            int_SubClass = subClass;
            PdfFileData = pdfFile;
            isLdt3Export = convType == Conversion_enums.conversionType.LDT3;

            // Jobtype-selective Content
            if (convScheme.jobLabTypes != null)
            {
                if (convScheme.jobLabTypes.Count > 0)
                {
                    if(!convScheme.jobLabTypes.Contains(jFull.full_maindetail.main_LabType))
                    {
                        // The out value is set on this path too, carrying whatever encoding the
                        // instance last held.
                        fileEncrypt = int_fileEncrypt;
                        return "";
                    }
                }
            }

            // MIBI has some special char handling and copy of entities into a MIBI File, so the Dictionary for
            // MIBI has to ensure the LDT Structure.
            isMibiJob = false;
            try
            {
                // Lab type Microbiology switches on the field renaming from MIBIFieldReplace. That
                // dictionary has to be set in the scheme, or the row builder fails and the row is
                // dropped.
                isMibiJob = jFull.full_maindetail.main_LabType == jobLabType.Microbiology;
            }
            catch
            {
                isMibiJob = false;
            }

            //Here the MIBI Structure is transformed to LDT -> MIBI is slightly different (containing other names for LDT Fields)
            string ldtRowStructure = "";

            // PrevHeaderCheck is optional. If it is not set the Header is always filled up!
            if (convScheme.LDTPrevHeaderCheck != null) ldtPrevHeaderCheck = convScheme.LDTPrevHeaderCheck;

            // HeaderRow is optional. If not rows has to be created every Header line is just a 1:1 conversion from JSON to LDT
            if (convScheme.LDTRowHeaderSatz != null) ldtRowHeaderSatz = convScheme.LDTRowHeaderSatz;

            // Mibi is optional.
            if (convScheme.MIBIFieldReplace != null) mibiFieldReplace = convScheme.MIBIFieldReplace;

            string retVal = "";
            if (convScheme.LDTPrimSatz != null)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTPrimSatz, false, false, false);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            }

            if (convScheme.LDTKopfSatz != null)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTKopfSatz, false, false, false);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            }

            if (convScheme.LDTMatSatz != null && convScheme.LDTMatSatz.Count > 0)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTMatSatz, true, true, false);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            } 

            if(convScheme.LDTKopfEndSatz != null && convScheme.LDTKopfEndSatz.Count > 0)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTKopfEndSatz, false, false, false);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            }

            if (convScheme.LDTRowSatz != null && convScheme.LDTRowSatz.Count > 0)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTRowSatz, true, false, true);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            }

            if (convScheme.LDTAufEndSatz != null && convScheme.LDTAufEndSatz.Count > 0)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTAufEndSatz, false, false, false);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            }

            if(convScheme.LDTEndSatz != null && convScheme.LDTEndSatz.Count > 0)
            {
                retVal = ConvertSnglContent(jFull, convScheme.LDTEndSatz, false, false, false);
                if (!string.IsNullOrEmpty(retVal) & retVal != "\n") ldtRowStructure += retVal;
            }

            // Read after all sections, so a 9106 row in any section decides the encoding.
            fileEncrypt = int_fileEncrypt;

            // Both length passes run before the hash row is filled in. The placeholder row has the
            // final row's length, so the hashed text already holds its final length values.
            // getAllLength adds the first three characters of every line, which is each LDT row's
            // own length prefix. For example, rows "0138000..." and
            // "0179202..." contribute 13 and 17 to the total that replaces the eight zeros after
            // "0179202".
            ldtRowStructure = ReplaceLengthPlaceHolders(ldtRowStructure).Replace("017920200000000", $"0179202{getAllLength(ldtRowStructure):00000000}").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");

            // LDT3
            if(convType == Conversion_enums.conversionType.LDT3)
            { 
                // Only LDT3 output gets the hash row; other types keep any placeholder text as it
                // is.
                ldtRowStructure = ReplaceHASHVALUE(ldtRowStructure);
            }
            return ldtRowStructure;
        }

        /// <summary>
        /// Replaces the LDT3 hash placeholder row with a 9300 row that holds the SHA-1 of
        /// everything before it. The text before the row is encoded with code page 28605 for
        /// hashing, and the text after the row is appended unhashed. The placeholder row must end
        /// with "\r\n", since the text after it is taken from the second piece of the split. Input
        /// without the placeholder is returned unchanged.
        /// </summary>
        public string ReplaceHASHVALUE(string input)
        {                        
            if(!input.Contains("0499300HASHVALUE0000000000000000000000000000000")) return input;
            
            Encoding encIso = CodePagesEncodingProvider.Instance.GetEncoding(28605);

            string replacedHash = "";
            string content = input.Split("0499300HASHVALUE0000000000000000000000000000000\r\n")[0];
            string content2 = input.Split("0499300HASHVALUE0000000000000000000000000000000\r\n")[1];
            byte[] bStr1 = encIso.GetBytes(content);
            replacedHash = content + new LDTRow("9300", GetSHA1HashLDT3(bStr1.ToArray()), 0).GetLDTRow(true) + content2;
            if (!string.IsNullOrEmpty(replacedHash)) return replacedHash;
            
            return input;
        }

        /// <summary>
        /// BitConverter's hex pairs are joined without dashes and lower-cased, giving 40
        /// characters.
        /// </summary>
        private string GetSHA1HashLDT3(byte[] bytesToHash)
        {
            using (var sha1 = new SHA1Managed())
            {
                return BitConverter.ToString(sha1.ComputeHash(bytesToHash)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Fills each record's "014810000000" placeholder with that record's byte count. Records
        /// are cut by Split, so every record gets its own size: a record of 250 bytes gets
        /// "014810000250".
        /// </summary>
        private string ReplaceLengthPlaceHolders(string input)
        {
            return String.Concat(Split(input).Select(ReplaceLength));
        }

        /// <summary>
        /// The byte count is taken from the text before the replacement, which has the same length
        /// because five zeros give way to five digits. Counting uses ISO-8859-1, one byte per
        /// character.
        /// </summary>
        private string ReplaceLength(string input) => input.Replace("014810000000", $"0148100{Encoding.GetEncoding("iso-8859-1").GetByteCount(input):00000}");

        /// <summary>
        /// Sums the first three characters of each line as numbers, splitting lines at
        /// Environment.NewLine. Lines that are too short or whose first three characters fail to
        /// parse, such as a trailing empty line, are skipped.
        /// </summary>
        public int getAllLength(string input)
        {
            string[] input1 = input.Split(Environment.NewLine);
            int retVal = 0;
            foreach (string input2 in input1)
            {
                try
                {
                    retVal += int.Parse(input2.Substring(0, 3));
                }
                catch
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Example: "X\n0138000A\n0138000B" yields "X\n", "0138000A\n" and "0138000B". An empty
        /// input yields nothing.
        /// </summary>
        private IEnumerable<string> Split(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                yield break;
            }

            int index = 0, next;
            // A record starts only where a "0138000" row begins a line, so content holding those
            // digits is not cut. Each chunk runs from one record start to just before the next.
            // Any text before the first such line becomes its own chunk.
            while ((next = input.IndexOf("\n0138000", index) + 1) != 0)
            {
                yield return input[index..next];
                index = next;
            }
            yield return input[index..];
        }

        /// <summary>
        /// Applies the same two length passes as ConvertToLDT, without the line-break cleanup or
        /// the hash.
        /// </summary>
        public string replaceEndContent(string input)
        {
            return ReplaceLengthPlaceHolders(input).Replace("017920200000000", $"0179202{getAllLength(input):00000000}");
        }
    }
}
