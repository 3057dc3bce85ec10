using System;
using System.Collections.Generic;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXBasics.ConversionDefinition.Conversion_datadetail
{
    /// <summary>
    /// The enums of the conversions, brought into scope elsewhere through a static using.
    /// </summary>
    public class Conversion_enums
    {
        public enum conversionType
        {
            LDT2,
            LDT3,
            JSON_To_HL7_Nordabex,
            JSON_To_HL7_Standard
        }

        public enum LDTConversionTypes
        {
            Copy,
            Static,
            DateTime,
            Dynamic,
            Filebase64,
            Standard
        }

        /// <summary>
        /// The segments that the JSON to HL7 export writes, in their order in a message.
        /// </summary>
        public enum HL7RowTypes
        {
            MSH,
            PID,
            ORC,
            OBR,
            OBX,
            NTE
        }
    }

    /// <summary>
    /// A complete LDT conversion scheme: the rows of each record part, and the sub-labs and lab
    /// types it is limited to.
    /// </summary>
    public class ConversionLDT_fulldata
    {
        private List<Guid> int_subLabs;
        public List<Guid> subLabs
        {
            get { return int_subLabs; }
            set { int_subLabs = value; }
        }

        private List<jobLabType> int_jobLabTypes;
        public List<jobLabType> jobLabTypes
        {
            get { return int_jobLabTypes; }
            set { int_jobLabTypes = value; }
        }

        private string int_LDTPrevHeaderCheck;
        public string LDTPrevHeaderCheck
        {
            get { return int_LDTPrevHeaderCheck; }
            set { int_LDTPrevHeaderCheck = value; }
        }

        private List<Dictionary<string, string>> int_MIBIFieldReplace;
        public List<Dictionary<string, string>> MIBIFieldReplace
        {
            get { return int_MIBIFieldReplace; }
            set { int_MIBIFieldReplace = value; }
        }

        private List<ConversionLDT_snglData> int_LDTRowHeaderSatz;
        public List<ConversionLDT_snglData> LDTRowHeaderSatz
        {
            get { return int_LDTRowHeaderSatz; }
            set { int_LDTRowHeaderSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTPrimSatz;
        public List<ConversionLDT_snglData> LDTPrimSatz
        {
            get { return int_LDTPrimSatz; }
            set { int_LDTPrimSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTKopfSatz;
        public List<ConversionLDT_snglData> LDTKopfSatz
        {
            get { return int_LDTKopfSatz; }
            set { int_LDTKopfSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTMatSatz;
        public List<ConversionLDT_snglData> LDTMatSatz
        {
            get { return int_LDTMatSatz; }
            set { int_LDTMatSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTKopfEndSatz;
        public List<ConversionLDT_snglData> LDTKopfEndSatz
        {
            get { return int_LDTKopfEndSatz; }
            set { int_LDTKopfEndSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTRowSatz;
        public List<ConversionLDT_snglData> LDTRowSatz
        {
            get { return int_LDTRowSatz; }
            set { int_LDTRowSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTAufEndSatz;
        public List<ConversionLDT_snglData> LDTAufEndSatz
        {
            get { return int_LDTAufEndSatz; }
            set { int_LDTAufEndSatz = value; }
        }

        private List<ConversionLDT_snglData> int_LDTEndSatz;
        public List<ConversionLDT_snglData> LDTEndSatz
        {
            get { return int_LDTEndSatz; }
            set { int_LDTEndSatz = value; }
        }
    }

    /// <summary>
    /// One row of an LDT scheme: the field, where its content comes from and how it is converted.
    /// The converter splits and compares the strings, so they read "" when not set.
    /// </summary>
    public class ConversionLDT_snglData
    {
        private string int_LDTField = "";
        public string LDTField
        {
            get { return int_LDTField; }
            set { int_LDTField = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_LDTContent = "";
        public string LDTContent
        {
            get { return int_LDTContent; }
            set { int_LDTContent = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_LDTContentInfo = "";
        public string LDTContentInfo
        {
            get { return int_LDTContentInfo; }
            set { int_LDTContentInfo = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private Conversion_enums.LDTConversionTypes int_LDTConvType;
        public Conversion_enums.LDTConversionTypes LDTConvType
        {
            get { return int_LDTConvType; }
            set { int_LDTConvType = value; }
        }

        private List<string> int_LDTChkFields;
        public List<string> LDTChkFields
        {
            get { return int_LDTChkFields; }
            set { int_LDTChkFields = value; }
        }

        private bool int_LDTChkAll;
        public bool LDTChkAll
        {
            get { return int_LDTChkAll; }
            set { int_LDTChkAll = value; }
        }
    }

    /// <summary>
    /// A complete HL7 conversion scheme: its rows and the sub-labs it is limited to.
    /// </summary>
    public class ConversionHL7_fulldata
    {
        private List<Guid> int_subLabs;
        public List<Guid> subLabs
        {
            get { return int_subLabs; }
            set { int_subLabs = value; }
        }

        private List<ConversionHL7_RowData> int_HL7RowDatas;
        public List<ConversionHL7_RowData> HL7RowDatas
        {
            get { return int_HL7RowDatas; }
            set { int_HL7RowDatas = value; }
        }
    }

    /// <summary>
    /// One row of an HL7 scheme: the segment and field number, where the content comes from and
    /// how it is converted. The strings read "" when not set.
    /// </summary>
    public class ConversionHL7_RowData
    {
        private Conversion_enums.HL7RowTypes int_HL7RowType;
        public Conversion_enums.HL7RowTypes HL7RowType
        {
            get { return int_HL7RowType; }
            set { int_HL7RowType = value; }
        }

        private int int_HL7Field;
        public int HL7Field
        {
            get { return int_HL7Field; }
            set { int_HL7Field = value; }
        }

        private string int_HL7Content = "";
        public string HL7Content
        {
            get { return int_HL7Content; }
            set { int_HL7Content = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private string int_HL7ContentInfo = "";
        public string HL7ContentInfo
        {
            get { return int_HL7ContentInfo; }
            set { int_HL7ContentInfo = (string.IsNullOrEmpty(value) ? "" : value); }
        }

        private Conversion_enums.LDTConversionTypes int_HL7ConvType;
        public Conversion_enums.LDTConversionTypes HL7ConvType
        {
            get { return int_HL7ConvType; }
            set { int_HL7ConvType = value; }
        }
    }
}
