/*
 * Carries the header data of one order: identifiers, status, urgency, texts, dates, the embedded
 * customer and patient, reporting persons, accounting and lab type, and five free custom fields.
 * Four enum properties (job status, urgency, accounting type and lab type) each keep a string
 * mirror. Their setters store the enum and also write its name into the matching string field.
 * Each string property has its own setter that writes only the string, so the two sides agree only
 * when the enum setter ran last.
 */
namespace BOXBasics.JSONDefinition {
    using System;
    using System.Collections.Generic;
    using BOXBasics.JSONDefinition.JSON_datadetail;

    /// <summary>
    /// A new instance holds each enum at its first member (emptyReport, regular, GKVFA,
    /// ClinicalLaboratory) while every string mirror is still null. Each pair agrees only after the
    /// enum setter has been called once.
    /// </summary>
    public class JSON_maindetail {
        private string maindetail_originID;
        private string maindetail_originSubID;
        private string maindetail_auftragsID;
        private JSON_enums.jobStatus maindetail_jobStatus;
        private string maindetail_jobStatusString;
        private string maindetail_jobStatustext;
        private JSON_enums.urgencyStatus maindetail_urgencyStatus;
        private string maindetail_urgencyStatusString;
        private bool maindetail_PAS;
        private string maindetail_text;
        private string maindetail_text2;
        private string maindetail_headtext;
        private string maindetail_coding;
        private string maindetail_therapy;
        private string maindetail_jobType;
        private DateTime? maindetail_befDate;
        private DateTime? maindetail_aufDate;
        private JSON_customer maindetail_customer;
        private JSON_patient maindetail_patient;
        private string maindetail_patTherapy;
        private string maindetail_patDiagnosis;
        private string maindetail_telefonReport;
        private List<JSON_person> maintdetail_reportingPersons;
        private string maindetail_reportingPeople;
        private JSON_enums.jobAccountingType maindetail_AccType;
        private string maindetail_AccTypeString;
        private JSON_enums.jobLabType maindetail_LabType;
        private string maindetail_LabTypeString;
        private string maindetail_uniqueCustID;
        private string maindetail_uniqueJobID;
        private string maindetail_requestHeadContent;
        private string maindetail_customField1;
        private string maindetail_customField2;
        private string maindetail_customField3;
        private string maindetail_customField4;
        private string maindetail_customField5;
        public string main_OriginID { get => maindetail_originID; set => maindetail_originID = value; }
        public string main_OriginSubID { get => maindetail_originSubID; set => maindetail_originSubID = value; }
        public string main_AuftragsID { get => maindetail_auftragsID; set => maindetail_auftragsID = value; }
        public JSON_enums.jobStatus main_jobStatus {
            get => maindetail_jobStatus;
            set {
                maindetail_jobStatus = value;
                // Example: setting main_jobStatus to jobStatus.revisedReport stores the enum and
                // writes "revisedReport" into main_jobStatusString.
                maindetail_jobStatusString = value.ToString(); 
            }
        }
        
        /// <summary>
        /// Writing here does not parse the text back into main_jobStatus. If a deserializer sets
        /// this after main_jobStatus, the string may no longer name the stored enum.
        /// </summary>
        public string main_jobStatusString { get => maindetail_jobStatusString; set => maindetail_jobStatusString = value; }
        public string main_jobStatustext { get => maindetail_jobStatustext; set => maindetail_jobStatustext = value; }
        public JSON_enums.urgencyStatus main_UrgencyStatus {
            get=> maindetail_urgencyStatus;
            set {
                maindetail_urgencyStatus = value;
                maindetail_urgencyStatusString = value.ToString();
            }
        }
        
        /// <summary>
        /// Same pairing as job status: only the setter of main_UrgencyStatus refreshes this text. A
        /// value written directly here is replaced the next time the enum is set.
        /// </summary>
        public string main_UrgencyStatusString {
            get => maindetail_urgencyStatusString;
            set => maindetail_urgencyStatusString = value;
        }
        public bool main_PAS { get => maindetail_PAS; set => maindetail_PAS = value; }
        public string main_text { get => maindetail_text; set => maindetail_text = value; }
        public string main_text2 { get => maindetail_text2; set => maindetail_text2 = value; }
        public string main_headtext { get => maindetail_headtext; set => maindetail_headtext = value; }
        public string main_coding { get => maindetail_coding; set => maindetail_coding = value; }
        public string main_therapy { get => maindetail_therapy; set => maindetail_therapy = value; }
        public string main_jobType { get => maindetail_jobType; set => maindetail_jobType = value; }
        /// <summary>
        /// Both dates are nullable, so an order can exist without either date. No check relates
        /// main_aufDate to main_befDate.
        /// </summary>
        public DateTime? main_aufDate { get => maindetail_aufDate; set => maindetail_aufDate = value; }
        public DateTime? main_befDate { get => maindetail_befDate; set => maindetail_befDate = value; }
        public JSON_customer  main_customer { get => maindetail_customer; set => maindetail_customer = value; }
        public JSON_patient main_patient { get => maindetail_patient; set => maindetail_patient = value; }
        public string main_patTherapy { get => maindetail_patTherapy; set => maindetail_patTherapy = value; }
        public string main_patDiagnosis { get => maindetail_patDiagnosis; set => maindetail_patDiagnosis = value; }
        public string main_telefonReport { get => maindetail_telefonReport; set => maindetail_telefonReport = value; }
        /// <summary>
        /// main_reportingPersons is a structured list of JSON_person, while main_reportingPeople is
        /// a separate single string. Neither is built from the other.
        /// </summary>
        public List<JSON_person> main_reportingPersons { get => maintdetail_reportingPersons; set => maintdetail_reportingPersons = value; }
        public string main_reportingPeople { get => maindetail_reportingPeople; set => maindetail_reportingPeople = value; }
        public JSON_enums.jobAccountingType main_AccType {
            get => maindetail_AccType;
            set {
                maindetail_AccType = value;
                // ToString gives the member name, so jobAccountingType.GKVFApraev becomes
                // "GKVFApraev". A numeric value outside the enum would be stored as its digits.
                maindetail_AccTypeString = value.ToString();
            }
        }
        /// <summary>
        /// Like the other string mirrors, this accepts any text, including names that are not
        /// members of jobAccountingType.
        /// </summary>
        public string main_AccTypeString { get => maindetail_AccTypeString; set => maindetail_AccTypeString = value; }
        public JSON_enums.jobLabType main_LabType {
            get => maindetail_LabType;
            set {
                maindetail_LabType = value;
                // Example: setting main_LabType to jobLabType.Microbiology makes
                // main_LabTypeString "Microbiology".
                maindetail_LabTypeString = value.ToString();
            }
        }
        public string main_LabTypeString { get => maindetail_LabTypeString; set => maindetail_LabTypeString = value; }
        public string main_uniqueCustID { get => maindetail_uniqueCustID; set => maindetail_uniqueCustID = value; }
        public string main_uniqueJobID { get => maindetail_uniqueJobID; set => maindetail_uniqueJobID = value; }
        public string main_requestHeadContent { get => maindetail_requestHeadContent; set => maindetail_requestHeadContent = value; }
        /// <summary>
        /// The five custom fields have no fixed meaning in this class; they are stored and returned
        /// unchanged.
        /// </summary>
        public string main_customField1 { get => maindetail_customField1; set => maindetail_customField1 = value; }
        public string main_customField2 { get => maindetail_customField2; set => maindetail_customField2 = value; }
        public string main_customField3 { get => maindetail_customField3; set => maindetail_customField3 = value; }
        public string main_customField4 { get => maindetail_customField4; set => maindetail_customField4 = value; }
        public string main_customField5 { get => maindetail_customField5; set => maindetail_customField5 = value; }
    };
}
