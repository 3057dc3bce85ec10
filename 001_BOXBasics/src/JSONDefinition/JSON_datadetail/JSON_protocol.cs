using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Object contains a long list of automatically generated protocol´entries. 
    /// A protocol is always connected to either the outer subobject (children of samples) or 
    /// a subobject (with substructure reportings) or an own single report.
    /// Every protocol is a change of the report. Therefore, the protocol must contain information about the archived old version of the report.
    /// Protocol can log entries like "print of report", "transmitted via fax", "postprocessing of column" etc.
    /// </summary>
    public class JSON_protocol
    {
        /// <summary>
        /// The id defaults to Guid.Empty, and nothing here assigns a new one.
        /// </summary>
        private Guid protocol_id;
        private JSON_enums.protocolTypes protocol_type;
        /// <summary>
        /// Non-nullable, so an entry without a time holds DateTime.MinValue rather than null.
        /// </summary>
        private DateTime protocol_time;
        /// <summary>
        /// Outgoing and incoming systems are free strings, and either may be null.
        /// </summary>
        private string protocol_outSys;
        private string protocol_inSys;
        private string protocol_info;

        public Guid prot_ID { get => protocol_id; set => protocol_id = value; }
        /// <summary>
        /// The type defaults to the enum's zero value when absent from input.
        /// </summary>
        public JSON_enums.protocolTypes prot_type { get => protocol_type; set => protocol_type = value; }
        public DateTime prot_time { get => protocol_time; set => protocol_time = value; }
        public string prot_outSys { get => protocol_outSys; set => protocol_outSys = value; }
        public string prot_inSys { get => protocol_inSys; set => protocol_inSys = value; }
        public string prot_info { get => protocol_info; set => protocol_info = value; }

        public JSON_protocol()
        {
        }
    }
}
