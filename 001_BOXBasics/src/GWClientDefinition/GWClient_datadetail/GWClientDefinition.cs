/*
 * Defines the configuration model held by GWClientContent and serialized with Json.NET;
 * GWClient_snglData is also marked for MongoDB. A GWClient_fulldata root owns the list of single
 * clients, the fax and print flags, the sub-lab classes and the digital settings. Each single
 * client owns its LDT and HL7 link schemes, send paths and rules, and each rule pairs conditions
 * with follows. Almost every property wraps a private field, and no constructor creates the lists,
 * so all collections stay null until assigned or deserialized. Only the link-scheme string setters
 * change what they store.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.SubLabs;
using MongoDB.Bson;
using System;
using System.Collections.Generic;

namespace BOXBasics.GWClientDefinition.GWClient_datadetail
{
    public class GWClient_enums
    {
        public GWClient_enums()
        {
        }

        /// <summary>
        /// No string converter is attached to these enums, so under default settings Json.NET and
        /// the MongoDB driver store them by number; inserting or reordering members shifts the
        /// meaning of stored data.
        /// </summary>
        public enum retrieveType
        {
            /// <summary>
            /// First member, value 0, and therefore the type of any newly created single client.
            /// </summary>
            VAULT,
            LDT2x,
            LDT3x,
            HL7v2,
            HL7v3,
            BTRIEVE,
            VAULTNONMEDICAL
        }

        /// <summary>
        /// unsend is value 0, so it is the default of any field of this type.
        /// </summary>
        public enum sendStatus
        {
            unsend,
            transfered,
            entryConfirmed,
            hadError,
        }
        /// <summary>
        /// Actfax is the only member, so faxTyp holds it unless an out-of-range number is cast or
        /// deserialized into it.
        /// </summary>
        public enum faxType
        {
            Actfax,
        }
        /// <summary>
        /// replace is value 0, so a follow that never sets ruleSettingType uses replace.
        /// </summary>
        public enum ruleSetType
        {
            replace,
            recalculate,
            addcalculated
        }
    }

    /// <summary>
    /// Root of one configuration; ClientId starts as Guid.Empty, both booleans start false and
    /// every list starts null.
    /// </summary>
    public class GWClient_fulldata
    {

        private Guid int_ClientID;
        public Guid ClientId
            {
            get { return int_ClientID; }
            set { int_ClientID = value; }
        }
        
        /// <summary>
        /// Null after new GWClient_fulldata(); GWClientContent.SetNewSnglClient replaces it with a
        /// one-entry list.
        /// </summary>
        private List<GWClient_snglData> int_gwClientList;
       
        public List<GWClient_snglData> gwClientList
            {
            get { return int_gwClientList; }
            set { int_gwClientList = value; }
        }

        private bool int_runFAX;
        public bool runFAX
        {
            get { return int_runFAX; }
            set { int_runFAX = value; }
        }

        private string int_faxPath;
        public string faxPath
        {
            get { return int_faxPath; }
            set { int_faxPath = value; }
        }

        private GWClient_enums.faxType int_faxTyp;
        public GWClient_enums.faxType faxTyp
        {
            get { return int_faxTyp; }
            set { int_faxTyp = value; }
        }

        private bool int_runPRINT;
        public bool runPRINT
        {
            get { return int_runPRINT; }
            set { int_runPRINT = value; }
        }
        
        private List<SubLabClass> int_subLabClasses;

        public List<SubLabClass> subLabClasses
        {
            get { return int_subLabClasses; }
            set { int_subLabClasses = value; }
        }

        private List<GWClient_GWDigital> int_GWDigital;

        /// <summary>
        /// Same field-wrapping pattern as above, written with expression bodies.
        /// </summary>
        public List<GWClient_GWDigital> GWDigital { get => int_GWDigital; set => int_GWDigital = value; }
    }


    /// <summary>
    /// Settings for one digital output: a type string, file path and scheme, and an Overwrite flag.
    /// CreateLDT sits beside a single LDTCont, while CreateHL7 sits beside an HL7Conv list; both
    /// lists and objects start null.
    /// </summary>
    public class GWClient_GWDigital
    {
        private Guid GWDigital_id;
        public Guid Id
        {
            get { return GWDigital_id; }
            set { GWDigital_id = value; }
        }


        private string GWDigital_digitalType;
        public string DigitalType
        {
            get { return GWDigital_digitalType; }
            set { GWDigital_digitalType = value; }
        }

        private string GWDigital_filePath;
        public string FilePath
        {
            get { return GWDigital_filePath; }
            set { GWDigital_filePath = value; }
        }

        private string GWDigital_fileScheme;
        public string FileScheme
        {
            get { return GWDigital_fileScheme; }
            set { GWDigital_fileScheme = value; }
        }

        private bool GWDigital_createLDT;
        public bool CreateLDT
        {
            get { return GWDigital_createLDT; }
            set { GWDigital_createLDT = value; }
        }

        private ConversionLDT_fulldata GWDigital_ldtCont;
        public ConversionLDT_fulldata LDTCont
        {
            get { return GWDigital_ldtCont; }
            set { GWDigital_ldtCont = value; }
        }

        private bool GWDigital_createHL7;
        public bool CreateHL7
        {
            get { return GWDigital_createHL7; }
            set { GWDigital_createHL7 = value; }
        }

        private List<ConversionHL7_fulldata> GWDigital_hl7Conv;
        public List<ConversionHL7_fulldata> HL7Conv
        {
            get { return GWDigital_hl7Conv; }
            set { GWDigital_hl7Conv = value; }
        }

        private bool GWDigital_Overwrite;
        public bool Overwrite
        {
            get { return GWDigital_Overwrite; }
            set { GWDigital_Overwrite = value; }
        }

    }


    /// <summary>
    /// HL7 link scheme naming a segment and an optional field number, with function names, function
    /// parameters, a JSON content field and a special field held as strings.
    /// </summary>
    public class GWClient_HL7LinkScheme
    {
        private Guid int_SchemeID;

        public Guid SchemeID
        {
            get { return int_SchemeID; }
            set { int_SchemeID = value; }
        }

        private string int_name;

        public string Name
        {
            get { return int_name; }
            // Null or empty input is stored as the empty string, so after any assignment,
            // including a JSON null during deserialization, the getter never returns null; before
            // the first assignment it still does, because the field starts null.
            set { int_name = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_HL7Segment;

        public string HL7Segment
        {
            get { return int_HL7Segment; }
            set { int_HL7Segment = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        /// <summary>
        /// Nullable so an unset field number stays distinct from 0; unlike the string setters, no
        /// normalization is applied.
        /// </summary>
        private int? int_HL7SegmentField;

        public int? HL7SegmentField
        {
            get { return int_HL7SegmentField; }
            set { int_HL7SegmentField = value; }
        }

        private string int_Functions;

        public string Functions
        {
            get { return int_Functions; }
            set { int_Functions = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_FunctionsParams;

        public string FunctionsParams
        {
            get { return int_FunctionsParams; }
            set { int_FunctionsParams = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_jSONContentField;

        public string jSONContentField
        {
            get { return int_jSONContentField; }
            set { int_jSONContentField = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_specialField;

        public string specialField
        {
            get { return int_specialField; }
            set { int_specialField = (string.IsNullOrEmpty(value) ? "" : value); }
        }

    }

    /// <summary>
    /// Same pattern as the HL7 scheme but with one LDTField string instead of segment and field
    /// number; every string setter maps null and empty to the empty string.
    /// </summary>
    public class GWClient_LDTLinkScheme
    {
        private Guid int_SchemeID;

        public Guid SchemeID
        {
            get { return int_SchemeID; }
            set { int_SchemeID = value; }
        }

        private string int_name;

        public string Name
        {
            get { return int_name; }
            set { int_name = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_LDTField;

        public string LDTField
        {
            get { return int_LDTField; }
            set { int_LDTField = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_Functions;

        public string Functions
        {
            get { return int_Functions; }
            set { int_Functions = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_FunctionsParams;

        public string FunctionsParams
        {
            get { return int_FunctionsParams; }
            set { int_FunctionsParams = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_jSONContentField;

        public string jSONContentField
        {
            get { return int_jSONContentField; }
            set { int_jSONContentField = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_specialField;

        public string specialField
        {
            get { return int_specialField; }
            set { int_specialField = (string.IsNullOrEmpty(value) ? "" : value); }
        }
    }

    /// <summary>
    /// Named rule with a customer string and two lists; conditions and follows both start null and
    /// are kept by reference once assigned.
    /// </summary>
    public class GWClient_Rules
    {
        public Guid id { get; set; }

        public string name { get; set; }

        private string int_customer;
        public string customer
        {
            get { return int_customer; }
            set { int_customer = value; }
        }

        private List<GWClient_SnglRulesCondition> int_conditions;

        public List<GWClient_SnglRulesCondition> conditions
        {
            get { return int_conditions; }
            set { int_conditions = value; }
        }

        private List<GWClient_SnglRulesFollow> int_follows;

        public List<GWClient_SnglRulesFollow> follows
        {
            get { return int_follows; }
            set { int_follows = value; }
        }
    }

    /// <summary>
    /// One condition entry: a content name paired with an old content string, both stored as given,
    /// null included.
    /// </summary>
    public class GWClient_SnglRulesCondition
    {


        private string int_contentName;
        public string ContentName
        {
            get { return int_contentName; }
            set { int_contentName = value; }
        }

        private string int_contentOldContent;
        public string ContentOldContent
        {
            get { return int_contentOldContent; }
            set { int_contentOldContent = value; }
        }
    }

    /// <summary>
    /// One follow entry: content name, new content, a ruleSetType and an optional Factor.
    /// </summary>
    public class GWClient_SnglRulesFollow
    {

        private string int_contentName;
        public string ContentName
        {
            get { return int_contentName; ; }
            set { int_contentName = value; ; }
        }


        private string int_contentNewContent;

        public string ContentNewContent
        {
            get { return int_contentNewContent; }
            set { int_contentNewContent = value; }
        }

        private GWClient_enums.ruleSetType int_ruleSettingType;

        public GWClient_enums.ruleSetType ruleSettingType
        {
            get { return int_ruleSettingType; }
            set { int_ruleSettingType = value; }
        }

        /// <summary>
        /// Nullable so a missing factor stays distinct from 0; as a float it keeps about seven
        /// significant digits, so 0.1 is stored as 0.100000001.
        /// </summary>
        private float? int_factor;
        public float? Factor
        {
            get { return int_factor; }
            set { int_factor = value; }
        }
    }
    /// <summary>
    /// One configured client, held in GWClient_fulldata.gwClientList.
    /// </summary>
    public class GWClient_snglData
    {
        /// <summary>
        /// BsonId makes Id the MongoDB document key (_id), so each stored client needs a distinct
        /// Id; a client created by SetNewSnglClient holds Guid.Empty.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonId]
        public Guid Id { get; set; }

        private Guid int_LabID;

        public Guid LabId
        {
            get { return int_LabID; }
            set { int_LabID = value; }
        }

        private Guid int_SubLabID;

        public Guid SubLabId
        {
            get { return int_SubLabID; }
            set { int_SubLabID = value; }
        }


        private string int_name;

        public string Name
        {
            get { return int_name; }
            set { int_name = value; }
        }
        private string int_datasql;

        public string datasql
        {
            get { return int_datasql; }
            set { int_datasql = value; }
        }

        private string int_worksql;

        public string worksql
        {
            get { return int_worksql; }
            set { int_worksql = value; }
        }

        /// <summary>
        /// Defaults to VAULT, member 0 of retrieveType.
        /// </summary>
        private GWClient_enums.retrieveType int_type;

        public GWClient_enums.retrieveType type
        {
            get { return int_type; }
            set { int_type = value; }
        }

        private string int_retPath;

        public string retPath
        {
            get { return int_retPath; }
            set { int_retPath = value; }
        }

        private string int_retScheme;

        public string retScheme
        {
            get { return int_retScheme; }
            set { int_retScheme = value; }
        }

        private List<GWClient_LDTLinkScheme> int_ldtSchemes;

        public List<GWClient_LDTLinkScheme> ldtSchemes
        {
            get { return int_ldtSchemes; }
            set { int_ldtSchemes = value; }
        }

        private List<GWClient_HL7LinkScheme> int_hl7Schemes;

        public List<GWClient_HL7LinkScheme> hl7Schemes
        {
            get { return int_hl7Schemes; }
            set { int_hl7Schemes = value; }
        }

        /// <summary>
        /// Nullable int, where null means no value was set, as distinct from 0.
        /// </summary>
        private int? int_validTill;

        public int? validTill
        {
            get { return int_validTill; }
            set { int_validTill = value; }
        }

        private List<string> int_buildJobID;
        public List<string> buildJobID
        {
            get { return int_buildJobID; }
            set { int_buildJobID = value; }
        }

        private List<string> int_sendToBOXPath;
        public List<string> sendToBOXPath
        {
            get { return int_sendToBOXPath; }
            set { int_sendToBOXPath = value; }
        }

        /// <summary>
        /// Dictionary keys use the default case-sensitive comparison, so keys that differ only in
        /// case are separate entries.
        /// </summary>
        private Dictionary<string, string> int_alternateBearerToken;
        public Dictionary<string, string> alternateBearerToken
        {
            get { return int_alternateBearerToken; }
            set { int_alternateBearerToken = value; }
        }

        /// <summary>
        /// Each GWClient_SnglPath carries its own bearerToken beside its sendPath.
        /// </summary>
        private List<GWClient_SnglPath> int_sendPaths;
        public List<GWClient_SnglPath> sendPaths
        {
            get { return int_sendPaths; }
            set { int_sendPaths = value; }
        }

        /// <summary>
        /// Nullable int stored without conversion; null is the unset state.
        /// </summary>
        private int? int_Encoding;

        public int? encoding
        {
            get { return int_Encoding; }
            set { int_Encoding = value; }
        }

        private List<GWClient_Rules> int_Rules;
        public List<GWClient_Rules> Rules
        {
            get { return int_Rules; }
            set { int_Rules = value; }
        }
    }


    /// <summary>
    /// A sendPath and bearerToken pair, both plain strings stored as given, null included.
    /// </summary>
    public class GWClient_SnglPath
    {
        private string int_sendPath;
        public string sendPath
        {
            get { return int_sendPath; }
            set { int_sendPath = value; }
        }

        private string int_bearerToken;
        public string bearerToken
        {
            get { return int_bearerToken; }
            set { int_bearerToken = value; }
        }
    }
}
