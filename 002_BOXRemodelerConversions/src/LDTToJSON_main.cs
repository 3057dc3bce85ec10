/*
 * Turns LDT text, one field per line, into JSONContent objects using a client-specific link scheme
 * that maps each LDT field code to one or more JSON targets with conversion functions. Both public
 * methods first index the scheme by field code, then split the text into lines, parse each line
 * with LDTRow and send converted values to an LDTData builder. getJSONContent yields a single
 * result. getMultipleJSONContent yields a list and, for LDT3, keeps a stack of open objects so
 * that nested fields are matched through a path-qualified scheme key.
 */
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.JSONContent;
using BOXRemodeler.Conversions.LDTToJSON;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BOXRemodeler.Conversions
{
    public class LDTToJSON_main
    {
        /// <summary>
        /// Scheme rows from the constructor; every call to either public method rebuilds
        /// ldtDictScheme from them.
        /// </summary>
        private List<GWClient_LDTLinkScheme> ldtSchemes { get; set; }
        private string clientSchemeID;
        /// <summary>
        /// Passed to the builder with each result; null is forwarded unchanged.
        /// </summary>
        private int? validTill;

        /// <summary>
        /// Datack mit {4100, GWClient_LDTLinkScheme}
        /// </summary>
        private Dictionary<string, GWClient_LDTLinkScheme> ldtDictScheme;

        /// <summary>
        /// A single converter instance shared by both methods for every field.
        /// </summary>
        private LDTConversions ldtConv = new LDTConversions();

        public LDTToJSON_main(string clientID, List<GWClient_LDTLinkScheme> _ldtSchemes, int? reportValidTill)
        {
            clientSchemeID = clientID;
            ldtSchemes = _ldtSchemes;
            validTill = reportValidTill;
        }

        /// <summary>
        /// Returns one JSONContent. Blank lines and lines whose field code has no scheme row are
        /// skipped.
        /// </summary>
        public JSONContent getJSONContent(string auftragsID, string ldtData, string extraContent, bool setuniqueCust, bool OnlyUseLF)
        {

            ldtDictScheme = new Dictionary<string, GWClient_LDTLinkScheme>();

            foreach (GWClient_LDTLinkScheme schemeLine in ldtSchemes)
            {
                // Dictionary.Add throws ArgumentException when two scheme rows share an LDTField,
                // so field codes must be unique in the scheme.
                ldtDictScheme.Add(schemeLine.LDTField, schemeLine);
            }

            LDTData jsonBuilder = new LDTData();

            // With OnlyUseLF false, text that uses bare LF is not split and stays one line.
            List<string> contData = ldtData.Split(OnlyUseLF ? "\n" : "\r\n").ToList();

            foreach (string strLine in contData)
            {
                if (strLine.Equals(""))
                {
                    continue;
                }

                SharedFunctions.LDTShared.LDTRows.LDTRow ldtLine = new SharedFunctions.LDTShared.LDTRows.LDTRow(strLine);

                if (ldtDictScheme.ContainsKey(ldtLine.getLDTField))
                {
                    GWClient_LDTLinkScheme scheme = ldtDictScheme[ldtLine.getLDTField];
                    object setValue = ldtLine.getLDTContent;

                    // jSONContentField may list several targets separated by "|". For example,
                    // "a|b" writes the same line value to two JSON fields.
                    for (int i = 0; i < scheme.jSONContentField.Split("|").Length; i++)
                    {
                        string schemeJsonField = scheme.jSONContentField.Split("|")[i];

                        string schemeFunctions = scheme.Functions;
                        bool convertError = false;
                        // Functions, FunctionsParams and specialField are split per target only
                        // when their "|" count matches the target count. Otherwise the whole
                        // string applies to every target.
                        if (scheme.Functions.Split("|").Length == scheme.jSONContentField.Split("|").Length)
                        {
                            schemeFunctions = scheme.Functions.Split("|")[i];
                        }

                        string schemeFunctionParams = scheme.FunctionsParams;
                        if (scheme.FunctionsParams.Split("|").Length == scheme.jSONContentField.Split("|").Length)
                        {
                            schemeFunctionParams = scheme.FunctionsParams.Split("|")[i];
                        }


                        // Like the multi-record variant, every target is converted from the raw
                        // line value: a DateTime or enum of the previous target is no string.
                        setValue = ldtConv.executeFunctions(schemeFunctions, ldtLine.getLDTContent, schemeFunctionParams, scheme.LDTField, ref convertError);
                        string specialField = scheme.specialField;
                        if (scheme.specialField.Split("|").Length == scheme.jSONContentField.Split("|").Length)
                        {
                            specialField = scheme.specialField.Split("|")[i];
                        }
                        // A value is written only when conversion reports no error; a failed
                        // target is left out of the JSON.
                        if (!convertError)
                        {
                            jsonBuilder.setLDTContentMain(schemeJsonField, setValue, specialField, this.clientSchemeID);
                        }
                        else
                        {
                            setValue = ldtLine.getLDTContent;
                        }
                    }
                }
            }

            return jsonBuilder.getContentData(validTill, setuniqueCust);
        }

        /// <summary>
        /// Returns a list of JSONContent, with the grouping into items done by LDTData. isLDT3
        /// turns on object tracking and path-qualified scheme lookup.
        /// </summary>
        public List<JSONContent> getMultipleJSONContent(string auftragsID, string ldtData, string extraContent, bool setuniqueCust, bool OnlyUseLF, bool isLDT3 = false, int? setResultOnText = null, string setResultText = null)
        {

            // Object paths opened by 8002 and not yet closed by 8003, kept in opening order.
            List<string> segmentList = new List<string>();
            string ldtRecordField = string.Empty;

            // es kann diesen wert nur einmal geben, deshalb ist kein vergleich notwendig => nur 7364|8429 in dictionary speichern bis dieses vorhanden ist und dann die Jsons wie gewohn anhand der klasse erstellen (LDT3_Multi)
            Dictionary<string, string> parametersLDT3Seg0020ForSeg0037 = new Dictionary<string, string>(); // parameter wenn Seg 0020 bereits ausgelesen wurde und dann 0037 = Objektname in seg3000 folgt 
            Dictionary<string, string> segKeyValues = new Dictionary<string, string>();

            ldtDictScheme = new Dictionary<string, GWClient_LDTLinkScheme>();

            foreach (GWClient_LDTLinkScheme schemeLine in ldtSchemes)
            {
                ldtDictScheme.Add(schemeLine.LDTField, schemeLine);
            }

            // parametersLDT3Seg0020ForSeg0037 is the same dictionary instance that the loop below
            // fills.
            LDTData jsonBuilder = new LDTData(validTill, setuniqueCust, isLDT3, parametersLDT3Seg0020ForSeg0037, setResultOnText, setResultText);

            List<string> contData = ldtData.Split(OnlyUseLF ? "\n" : "\r\n").ToList();

            foreach (string strLine in contData)
            {
                if (strLine.Equals(""))
                {
                    continue;
                }

                SharedFunctions.LDTShared.LDTRows.LDTRow ldtLine = new SharedFunctions.LDTShared.LDTRows.LDTRow(strLine);

                //IDS speichern
                if (isLDT3)
                {
                    // Match is not anchored, so any field code containing 8, then 1 or 2, then two
                    // digits becomes the current record field.
                    string rgx = @"[8][1-2][0-9][0-9]";

                    // um objekt 1800-1899 + Flags von message 0 auszuschließen
                    if (System.Text.RegularExpressions.Regex.Match(ldtLine.getLDTField, rgx, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success)
                    {
                        ldtRecordField = ldtLine.getLDTField;
                    }

                    // An object opens: "Obj_0037" under record field "8137" is pushed as
                    // "8137-0037". Field values gathered for the previous object are discarded.
                    if (ldtLine.getLDTField == "8002" && !String.IsNullOrWhiteSpace(ldtRecordField))
                    {
                        segmentList.Add(ldtLine.getLDTContent.Replace("Obj_", ldtRecordField + "-"));
                        segKeyValues = new Dictionary<string, string>();
                    }

                    // The object being closed must equal the innermost open one by the part after
                    // "-"; otherwise an exception names the object.
                    if (ldtLine.getLDTField == "8003" && !String.IsNullOrWhiteSpace(ldtRecordField))
                    {
                        if (segmentList.Any() && segmentList.Last().Split("-")[1] != ldtLine.getLDTContent.Replace("Obj_", ""))
                            throw new Exception("Objekt " + ldtLine.getLDTContent.Replace("Obj_", ldtRecordField + "-") + " kann nicht geschlossen werden, da es nicht geöffnet ist");


                        // Remove takes out the first entry equal to the last element.
                        segmentList.Remove(segmentList.Last());
                        segKeyValues = new Dictionary<string, string>();
                    }

                    // Keeps only the first value of each field code inside the current object;
                    // later repeats are ignored.
                    if (!segKeyValues.ContainsKey(ldtLine.getLDTField)) segKeyValues.Add(ldtLine.getLDTField, ldtLine.getLDTContent);

                    // Inside object 8137-0037, the first 7364/8429 pair for each distinct 7364
                    // value is stored once and handed to the builder as a sample index.
                    if (segmentList.Any() && segmentList.Last() == "8137-0037")
                    {
                        if (segKeyValues.ContainsKey("7364") && segKeyValues.ContainsKey("8429") && !parametersLDT3Seg0020ForSeg0037.ContainsKey(segKeyValues["7364"]))
                        {
                            parametersLDT3Seg0020ForSeg0037.Add(segKeyValues["7364"], segKeyValues["8429"]);
                            jsonBuilder.SetSampleIndex(segKeyValues["7364"], segKeyValues["8429"]);
                        }

                    }
                }

                // Inside open objects, the lookup key is the joined path plus "_" plus the field.
                // For example, with open objects "8200-0020" and "8137-0037", field 8429 is looked
                // up as "8200-0020|8137-0037_8429". With no open object, the key is the bare
                // field.
                if (ldtDictScheme.ContainsKey((isLDT3 && segmentList.Any() ? String.Join("|", segmentList) + "_" : "") + ldtLine.getLDTField))
                {
                    GWClient_LDTLinkScheme scheme = ldtDictScheme[(isLDT3 && segmentList.Any() ? String.Join("|", segmentList) + "_" : "") + ldtLine.getLDTField];
                    object setValue = ldtLine.getLDTContent;

                    for (int i = 0; i < scheme.jSONContentField.Split("|").Length; i++)
                    {
                        // Resets to the raw line text for each target, so the string cast on the
                        // next call holds even if the last target converted to another type.
                        setValue = ldtLine.getLDTContent;
                        string schemeJsonField = scheme.jSONContentField.Split("|")[i];

                        string schemeFunctions = scheme.Functions;
                        bool convertError = false;
                        if (scheme.Functions.Split("|").Length == scheme.jSONContentField.Split("|").Length)
                        {
                            schemeFunctions = scheme.Functions.Split("|")[i];
                        }

                        string schemeFunctionParams = scheme.FunctionsParams;
                        if (scheme.FunctionsParams.Split("|").Length == scheme.jSONContentField.Split("|").Length)
                        {
                            schemeFunctionParams = scheme.FunctionsParams.Split("|")[i];
                        }

                        setValue = ldtConv.executeFunctions(schemeFunctions, (string)setValue, schemeFunctionParams, scheme.LDTField, ref convertError);
                        // A converted string of the form "FUNCTION#target#value" redirects the
                        // write. For "FUNCTION#fieldA#42", the value "42" goes to fieldA instead
                        // of the scheme's target.
                        if (setValue is string && setValue.ToString().StartsWith("FUNCTION#"))
                        {
                            schemeJsonField = setValue.ToString().Split("#")[1];
                            setValue = setValue.ToString().Split("#")[2];
                        }


                        string specialField = scheme.specialField;
                        if (scheme.specialField.Split("|").Length == scheme.jSONContentField.Split("|").Length)
                        {
                            specialField = scheme.specialField.Split("|")[i];
                        }
                        if (!convertError)
                        {
                            jsonBuilder.setLDTContentMain(schemeJsonField, setValue, specialField, this.clientSchemeID);
                        }
                        else
                        {
                            setValue = ldtLine.getLDTContent;
                        }
                    }
                }
            }

            // The builder returns the collected results.
            return jsonBuilder.GetJSONContents();
        }

    }
}
