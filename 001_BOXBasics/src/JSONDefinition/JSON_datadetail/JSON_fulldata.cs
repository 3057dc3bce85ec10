/*
 * Gathers everything stored for one order into a single document: the main details, several lists
 * of result, routing, protocol, accounting and demand entries, and report metadata and flags. It
 * meets the MongoDbGenericRepository IDocument contract through Id and Version, so this object is
 * the unit that repository stores and loads. The other members are plain field wrappers with no
 * defaults. Every list and nested object is therefore null until assigned, and readers must check
 * before iterating. Clone builds a new instance that shares these references.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail {
    using System;
    using System.Collections.Generic;
    using MongoDbGenericRepository.Models;

    public class JSON_fulldata : IDocument {
        private JSON_maindetail fulldata_maindetail;
        private List<JSON_samples> fulldata_samples;
        private List<JSON_snglcontent> fulldata_singlecont;
        private List<JSON_routing> fulldata_routing;
        private List<JSON_protocol> fulldata_protocoll;
        private List<JSON_pathogens> fulldata_pathogens;
        private List<JSON_accounting> fulldata_accounting;
        private string fulldata_reportURI;
        private string fulldata_timezoneStr;
        private List<JSON_reportHist> fulldata_histReports;
        private DateTime? fulldata_reportValidTill;
        private bool fulldata_isActive;
        private bool fulldata_isCopy;
        /// <summary>
        /// The type refers to itself here. A record can carry another full record as its origin,
        /// and that origin can carry its own, forming a chain as deep as the stored data.
        /// </summary>
        private JSON_fulldata fulldata_originData;
        private List<JSON_addDemand> fulldata_addDemand;
        /// <summary>
        /// Nullable, so there are three states: true, false and not set.
        /// </summary>
        private bool? fulldata_open_routing;
        private JSON_SpecialField fulldata_SpecialField;
        public JSON_maindetail full_maindetail { get => fulldata_maindetail; set => fulldata_maindetail = value; }
        public List<JSON_samples> full_samples { get => fulldata_samples; set => fulldata_samples = value; }
        public List<JSON_snglcontent> full_singlecont { get => fulldata_singlecont; set => fulldata_singlecont = value; }
        public List<JSON_pathogens> full_pathogens { get => fulldata_pathogens; set => fulldata_pathogens = value; }
        public List<JSON_routing> full_routing { get => fulldata_routing; set => fulldata_routing = value; }
        public List<JSON_protocol> full_protocoll { get => fulldata_protocoll; set => fulldata_protocoll = value; }
        public List<JSON_accounting> full_accounting { get => fulldata_accounting; set => fulldata_accounting = value; }
        /// <summary>
        /// Id and Version are the members IDocument requires. Clone copies both, so a clone has the
        /// same Id as its source unless the caller assigns a new one.
        /// </summary>
        public Guid Id { get; set; }
        public int Version { get; set; }
        public string full_reportURI { get => fulldata_reportURI; set => fulldata_reportURI = value; }
        public string full_timezoneStr { get => fulldata_timezoneStr; set => fulldata_timezoneStr = value; }
        public List<JSON_reportHist> full_histReports { get => fulldata_histReports; set => fulldata_histReports = value; }
        public DateTime? full_reportValidTill { get => fulldata_reportValidTill; set => fulldata_reportValidTill = value; }
        public bool full_isActive { get => fulldata_isActive; set => fulldata_isActive = value; }
        public bool full_isCopy { get => fulldata_isCopy; set => fulldata_isCopy = value; }
        public JSON_fulldata full_originData { get => fulldata_originData; set => fulldata_originData = value; }
        public List<JSON_addDemand> full_addDemand { get => fulldata_addDemand; set => fulldata_addDemand = value; }
        public bool? open_routing { get => fulldata_open_routing; set => fulldata_open_routing = value; }
        public JSON_SpecialField full_specialField { get => fulldata_SpecialField; set => fulldata_SpecialField = value; }
        /// <summary>
        /// The copy is shallow. Lists, main details, special field and origin data are the same
        /// objects as in the source, so adding to clone.full_samples also changes the source's
        /// list. Only the flags, dates and strings behave independently.
        /// </summary>
        public JSON_fulldata Clone() {
            var clone = new JSON_fulldata {
                full_maindetail = full_maindetail,
                full_samples = full_samples,
                full_singlecont = full_singlecont,
                full_pathogens = full_pathogens,
                full_routing = full_routing,
                full_accounting = full_accounting,
                full_protocoll = full_protocoll,
                full_reportURI = full_reportURI,
                full_timezoneStr = full_timezoneStr,
                full_histReports = full_histReports,
                full_reportValidTill = full_reportValidTill,
                full_isActive = full_isActive,
                full_originData = full_originData,
                full_addDemand = full_addDemand,
                open_routing = open_routing,
                full_specialField = full_specialField,
                Id = Id,
                Version = Version,
            };

            return clone;
        }
    } // class

}
