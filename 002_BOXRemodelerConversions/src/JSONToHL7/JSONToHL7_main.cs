/*
 * Turns a job's JSON data into HL7 text, choosing a sub-lab first and then handing off to one
 * shared converter instance. The JSONContent overload flattens its input with getFullData(true)
 * and defers to the JSON_fulldata overload. That overload filters by sub-lab, resolves the
 * matching SubLabClass and dispatches on the conversion type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using static BOXBasics.ConversionDefinition.Conversion_datadetail.Conversion_enums;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using BOXBasics.SubLabs;
using BOXRemodeler.Conversions.JSONToHL7.HL7Conversion;

namespace BOXRemodeler.Conversions.JSONToHL7
{
    public class JSONToHL7_main
    {
        public string getHL7FromJSON (JSONContent jCont, conversionType convType, ConversionHL7_fulldata convScheme, List<SubLabClass> labClasses, out int fileEncrypt, byte[] pdfFile = null, string writePath = "")
        {
            return getHL7FromJSON(jCont.getFullData(true), convType, convScheme, labClasses, out fileEncrypt, pdfFile, writePath);
        }

        public string getHL7FromJSON (JSON_fulldata jFull, conversionType convType, ConversionHL7_fulldata convScheme, List<SubLabClass> labClasses, out int fileEncrypt, byte[] pdfFile = null, string writePath = "")
        {
            SubLabClass currSubLab = null;
            // Sub-lab handling runs only when lab classes are given and the job names an origin
            // sub-lab; otherwise currSubLab stays null.
            if (labClasses != null && !string.IsNullOrEmpty(jFull.full_maindetail.main_OriginSubID))
            {
                // Check if Conversion is valid for this sublab
                if (convScheme.subLabs != null)
                {
                    if (convScheme.subLabs.Count != 0)
                    {
                        // Guid.Parse throws FormatException if main_OriginSubID is not a valid
                        // GUID, and an empty subLabs list allows every sub-lab.
                        if (!convScheme.subLabs.Contains(Guid.Parse(jFull.full_maindetail.main_OriginSubID)))
                        {
                            fileEncrypt = Encoding.Default.CodePage;
                            return "";
                        }
                    }
                }
                foreach (SubLabClass thisSubLab in labClasses)
                {
                    // The match compares each Guid's ToString form exactly, so both the lab ID and
                    // the sub-lab ID must agree as strings, and the first hit wins.
                    if (thisSubLab.LabID.ToString() == jFull.full_maindetail.main_OriginID && thisSubLab.subLabGuid.ToString() == jFull.full_maindetail.main_OriginSubID)
                    {
                        currSubLab = thisSubLab;
                        break;
                    }
                }
            }
            // The out value is set before the switch so that every path assigns it, including the
            // null return for other conversion types.
            fileEncrypt = Encoding.Default.CodePage;
            switch (convType)
            {
                case conversionType.JSON_To_HL7_Nordabex:
                    return convJToHL7.convertToHL7(jFull, convScheme, currSubLab, out fileEncrypt, pdfFile, writePath);
                case conversionType.JSON_To_HL7_Standard:
                    return convJToHL7.convertToHL7(jFull, convScheme, currSubLab, out fileEncrypt, pdfFile, writePath);
                default:
                    return null;
            }
        }

        JSONToHL7_convert convJToHL7 = new JSONToHL7_convert();

    }


}
