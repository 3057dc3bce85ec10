namespace BOXBasics.SynkDefinition.Synk_datadetail {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Security;
    using ConversionDefinition.Conversion_datadetail;
    using SubLabs;

    #region Synk_fulldata
    /// <summary>
    /// Contains a complete list of each existing data synk
    /// Includes the complete list of Sub-labs of the VAULTDoc medicenter
    /// </summary>
    public class Synk_fulldata {
        /// <summary>
        /// list of Synk_snglData
        /// </summary>
        private List<Synk_snglData> Synk_SnglDatas;

        /// <summary>
        /// Sub-Lab data from VAULTDoc medicenter
        /// </summary>
        private List<SubLabClass> int_subLabClasses; 

        /// <summary>
        /// get current list of Synk_snglData
        /// </summary>
        public List<Synk_snglData> SnglDatas { get => Synk_SnglDatas ; set => Synk_SnglDatas = value ; } 

        /// <summary>
        /// get current list of Sub-Labs
        /// </summary>
        public List<SubLabClass> subLabClasses { get => int_subLabClasses ; set => int_subLabClasses = value ; }
    } // class

    #endregion

    #region Synk_snglData
    /// <summary>
    /// A single data synk
    /// </summary>
    public class Synk_snglData {
        /// <summary>
        /// GUID for the data synk
        /// </summary>
        private Guid synk_ID;

        /// <summary>
        /// content for LDT - Z-Server
        /// </summary>
        private ConversionLDT_fulldata synk_ldtConv;

        /// <summary>
        /// path to LDt file - VAULTDoc medicenter
        /// </summary>
        private string synk_ldtPath;

        /// <summary>
        /// path scheme of LDt file - VAULTDoc medicenter
        /// </summary>
        private string synk_ldtFileScheme;

        /// <summary>
        /// The list of multiple messages in Synk_SnglData
        /// </summary>
        private List<ConversionHL7_fulldata> synk_hl7Conv;

        /// <summary>
        /// path to PDF report
        /// </summary>
        private string synk_pdfPath;

        /// <summary>
        /// path scheme of the PDF report
        /// </summary>
        private string synk_pdfFileScheme;

        /// <summary>
        /// Overwrite content of a fax path
        /// </summary>
        private Boolean? synk_overwrite;

        /// <summary>
        /// Name of the VAULTDoc medicenter Sub-Lab data origin
        /// </summary>
        private string config_name;

        /// <summary>
        /// get the current Synk_snglData id
        /// </summary>
        public Guid id { get => synk_ID; set => synk_ID = value; }

        /// <summary>
        /// fet the confic name from the VAULTDoc medicenter Sub-Lab data
        /// </summary>
        public string configName { get => config_name; set => config_name = value; }

        /// <summary>
        /// get the current LDT container
        /// </summary>
        public ConversionLDT_fulldata ldtCont { get => synk_ldtConv; set => synk_ldtConv = value; }

        /// <summary>
        /// get the current LDT content string path
        /// </summary>
        public string ldtPath { get => synk_ldtPath; set => synk_ldtPath = value; }

        /// <summary>
        /// get the LDT content scheme from server
        /// </summary>
        public string ldtFileScheme { get => synk_ldtFileScheme; set => synk_ldtFileScheme = value; }

        /// <summary>
        /// get the latest HL7 container
        /// </summary>
        public List<ConversionHL7_fulldata> hl7Conv { get => synk_hl7Conv; set => synk_hl7Conv = value; }

        /// <summary>
        /// get the latest report path
        /// </summary>
        public string pdfPath { get => synk_pdfPath; set => synk_pdfPath = value; }

        /// <summary>
        /// get the latest report path scheme 
        /// </summary>
        public string pdfFileScheme { get => synk_pdfFileScheme; set => synk_pdfFileScheme = value; }

        /// <summary>
        /// overwrite or append content in fax path
        /// </summary>
        public bool? overwrite { get => synk_overwrite; set => synk_overwrite = value; }
    } // class
    #endregion
} // namepsace
