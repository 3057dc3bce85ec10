/*
 * Converts JSON_fulldata into LDT text through one JSONToLDT_convert that is built in the
 * constructor and shared by both paths. getLDTFromJSON picks the matching sub-lab, refuses origins
 * the scheme excludes, and hands LDT2 or LDT3 work to ConvertToLDT. CombineLDTMessages keeps an
 * existing message without its trailing end-record lines, appends new content and rebuilds the end
 * record. Both paths collapse doubled line breaks in their output.
 */
using System;
using BOXRemodeler.Conversions.JSONToConversion.LDTConversion;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.JSONContent;
using System.Collections.Generic;
using System.Linq;
using BOXBasics.SubLabs;

using BOXBasics.JSONDefinition.JSON_datadetail;

namespace BOXRemodeler.Conversions.JSONToConversion
{
    public class JSONToLDT_main
    {
        JSONToLDT_convert convJToL;

        public JSONToLDT_main(string exportingModule = "", string exportingModuleVersion = "")
        {
            convJToL = new JSONToLDT_convert(exportingModule, exportingModuleVersion);
        }

        /// <summary>
        /// Calls getFullData(true) on the JSONContent and passes the result, with every other
        /// argument unchanged, to the JSON_fulldata overload.
        /// </summary>
        public string getLDTFromJSON(JSONContent jCont, Conversion_enums.conversionType convType, ConversionLDT_fulldata convScheme, List<SubLabClass> labClasses, out int fileEncrypt, byte[] pdfFile = null)
        {
            return getLDTFromJSON(jCont.getFullData(true), convType, convScheme, labClasses, out fileEncrypt, pdfFile);
        }

        /// <summary>
        /// Returns "" with fileEncrypt set to the default code page when the origin sub-lab is not
        /// allowed, and null with fileEncrypt 0 for a type other than LDT2 or LDT3.
        /// </summary>
        public string getLDTFromJSON(JSON_fulldata jFull, Conversion_enums.conversionType convType, ConversionLDT_fulldata convScheme, List<SubLabClass> labClasses, out int fileEncrypt, byte[] pdfFile = null)
        {
            SubLabClass referenceSubLab = null;

            if (labClasses != null && !string.IsNullOrEmpty(jFull.full_maindetail.main_OriginSubID))
            {
                if (convScheme.subLabs != null)
                {
                    if (convScheme.subLabs.Count > 0)
                    {
                        // A null or empty subLabs list allows every sub-lab; new Guid throws a
                        // FormatException if main_OriginSubID is not GUID text.
                        if (!convScheme.subLabs.Contains(new Guid(jFull.full_maindetail.main_OriginSubID)))
                        {
                            fileEncrypt = System.Text.Encoding.Default.CodePage;
                            return "";
                        }
                    }
                }

                // Both IDs must match as strings and the first match wins; with no match
                // referenceSubLab stays null and the conversion still runs.
                foreach (var single in labClasses.Where(sclass => sclass.LabID.ToString() == jFull.full_maindetail.main_OriginID && sclass.subLabGuid.ToString() == jFull.full_maindetail.main_OriginSubID))
                {
                    referenceSubLab = single;
                    break;
                }
            }
            else if (labClasses != null && labClasses.Count == 1)
            {
                //fallback for old lab structure requests that lack labid and sublabid
                referenceSubLab = labClasses[0];
            }
            switch (convType)
            {
                case BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums.conversionType.LDT2:
                    {
                        // The Replace chain shortens blank-line runs: "a\r\n\r\n\r\nb" becomes
                        // "a\r\n\r\nb" after the first Replace and "a\r\nb" after the fifth.
                        return convJToL.ConvertToLDT(jFull, convScheme, referenceSubLab, out fileEncrypt, convType, pdfFile).Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");
                    }
                case BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums.conversionType.LDT3:
                    {
                        return convJToL.ConvertToLDT(jFull, convScheme, referenceSubLab, out fileEncrypt, convType, pdfFile).Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");
                    }

                default:
                    fileEncrypt = 0;
                    return null;
            }
        }
        public string CombineLDTMessages(JSON_fulldata jFull, string originalLDT, string newLDTContent, ConversionLDT_fulldata convScheme, bool isLdt3 = false)
        {
            List<string> origList = new List<string>();
            origList.AddRange(originalLDT.Split(System.Environment.NewLine, StringSplitOptions.None));

            List<string> toFullParamlist = new List<string>();

            // Lines are read from the end backwards against LDTEndSatz from its last entry; once
            // the index reaches -1 every end field is consumed and all earlier lines are kept in
            // their original order.
            int endFieldToRead = convScheme.LDTEndSatz.Count - 1;

            for (int i = origList.Count - 1; i >= 0; i--)
            {
                if (origList[i] == "")
                {
                    continue;
                }

                if (endFieldToRead == -1)
                {
                    toFullParamlist.Insert(0, origList[i]);
                    continue;
                }

                // The field ID is taken from the four characters after the first three, so a line
                // shorter than seven characters throws here; consecutive lines with the current
                // end field are all dropped.
                if (convScheme.LDTEndSatz[endFieldToRead].LDTField == origList[i].Substring(3, 4))
                {
                    continue;
                }

                // On a mismatch the index steps back and the same line is checked again. With end
                // fields [A, B] and trailing lines X, A, B: B is dropped, A fails against B and
                // then matches A, and X fails against A, which brings the index to -1 and keeps X.
                endFieldToRead--;
                i++;
            }

            string toRet = string.Join(System.Environment.NewLine, toFullParamlist) + System.Environment.NewLine;
            // A newline is added only when newLDTContent lacks one, so the end record starts on
            // its own line.
            toRet += newLDTContent + (newLDTContent.EndsWith(System.Environment.NewLine) ? "" : System.Environment.NewLine);
            // The end record is rebuilt from the scheme's LDTEndSatz; an empty result or a lone
            // "\n" is not appended.
            string endContent = convJToL.ConvertSnglContent(jFull, convScheme.LDTEndSatz, false, false, false);
            if (!string.IsNullOrEmpty(endContent) & endContent != "\n")
                toRet += endContent;

            toRet = convJToL.replaceEndContent(toRet).Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n").Replace("\r\r", "\r").Replace("\n\n", "\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\n", "\r\n");

            if (isLdt3)
            {
                // Only LDT3 output goes through ReplaceHASHVALUE, and it runs after all line-break
                // cleanup.
                toRet = convJToL.ReplaceHASHVALUE(toRet);
            }

            return toRet;
        }


    }
}
