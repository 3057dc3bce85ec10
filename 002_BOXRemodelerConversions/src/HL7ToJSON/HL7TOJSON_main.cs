/*
 * Converts a raw HL7 message into JSONContent using a client's link schemes. Each call indexes the
 * schemes by segment name and field number, then parses the message and walks its segments in
 * order. Every scheme that matches a field transforms that field's value, given the name of the
 * preceding distinct segment. It stores the result in an HL7Data accumulator whose content is
 * returned.
 */
using System;
using System.Collections.Generic;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.GWClientDefinition;
using System.Security.Cryptography;
using BOXBasics.JSONContent;
using BOXBasics;

namespace BOXRemodeler.Conversions.HL7ToJSON
{
    public class HL7TOJSON_main
    {
        String clientSchemeID;

        /// <summary>
        /// Maps segment name, then 1-based field number, to all schemes for that field; it is
        /// rebuilt at the start of every conversion.
        /// </summary>
        Dictionary<String,
            Dictionary<int, List<GWClient_HL7LinkScheme>>> 
            hl7DictScheme;
        private List<GWClient_HL7LinkScheme> hl7Schemes { get; set; }
        HL7Conversion hl7Conv = new HL7Conversion();
        public HL7TOJSON_main(String clientID,
            List<GWClient_HL7LinkScheme> _hl7Schemes)
        {
            clientSchemeID = clientID;
            hl7Schemes = _hl7Schemes;
        }

        public JSONContent getJSONContent(
            String auftragsID, String hl7Data, String extraContent, int? validTill
            )
        {
            this.hl7DictScheme = new Dictionary<string,
                 Dictionary<int, List<GWClient_HL7LinkScheme>>>();
            foreach (GWClient_HL7LinkScheme scheme in this.hl7Schemes)
            {
                if (!this.hl7DictScheme.ContainsKey(scheme.HL7Segment))
                {
                    this.hl7DictScheme.Add(scheme.HL7Segment,
                        new Dictionary<int,
                        List<GWClient_HL7LinkScheme>>());
                }
                // HL7SegmentField must be set on every scheme; a null value makes .Value throw
                // InvalidOperationException.
                if (!this.hl7DictScheme[scheme.HL7Segment]
                    .ContainsKey(scheme.HL7SegmentField.Value))
                {
                    this.hl7DictScheme[scheme.HL7Segment]
                        .Add(scheme.HL7SegmentField.Value, 
                        new List<GWClient_HL7LinkScheme>());
                }
                this.hl7DictScheme[scheme.HL7Segment]
                    [scheme.HL7SegmentField.Value].Add(scheme);
            }
            HL7.Dotnetcore.Message hL7Message = new 
                HL7.Dotnetcore.Message(hl7Data);
            hL7Message.ParseMessage();
            HL7Conversion.HL7Data data = 
                new HL7Conversion.HL7Data();
            // lastHL7 is the context passed to the functions: for MSH, PID, OBR, OBX, OBX the
            // values passed are empty, MSH, PID, OBR, OBR, so a repeated segment keeps pointing at
            // the segment before its run.
            String lastHL7 = "";
            string previousHL7 = "";
            foreach (HL7.Dotnetcore.Segment elem in 
                hL7Message.Segments())
            {
                // A segment repeating the previous one falls back to the segment before the run.
                if (elem.Name == lastHL7)
                {
                    lastHL7 = previousHL7;
                    
                }
                // Field positions are 1-based, matching the numbers in HL7SegmentField.
                for (int i = 1; i <= elem.GetAllFields().Count; 
                    ++i)
                {
                    if (this.hl7DictScheme
                        .ContainsKey(elem.Name))
                    {
                        if (this.hl7DictScheme[elem.Name]
                        .ContainsKey(i))
                        {
                            foreach (var scheme in 
                            this.hl7DictScheme[elem.Name][i])
                            {
                                // Several schemes may map one field; each is applied in list order
                                // to the same raw value.
                                object val = hl7Conv.executeFunctions(scheme.Functions, elem.Fields(i).Value,scheme.FunctionsParams,scheme.HL7Segment,scheme.HL7SegmentField.Value,lastHL7);
                                data.setHL7ContentMain(scheme.jSONContentField, 
                                    val, scheme.specialField, this.clientSchemeID
                                    );
                            }
                        }
                    }
                }

                // Shift the context window only when the segment name changes.
                if (elem.Name != lastHL7)
                {
                    previousHL7 = lastHL7;
                    lastHL7 = elem.Name;
                }
                else
                {
                    lastHL7 = previousHL7;
                }
            }
            return data.getContentData(validTill);
        }
    }
}
