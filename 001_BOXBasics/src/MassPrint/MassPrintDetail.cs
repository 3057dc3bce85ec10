/*
 * Defines the input of a bulk print run as three nested shapes. MassPrintMain names the job and
 * target printer and holds a list of MassPrintTour entries. Each entry pairs a tour name with one
 * MassPrintDetail, and each detail identifies an order, its customer, the patient's name and the
 * routings to print. All members are plain field wrappers, so lists are null until assigned.
 */
namespace BOXBasics.MassPrint {
    using System;
    using System.Collections.Generic;
    using BOXBasics.JSONDefinition.JSON_datadetail;
    #region MassPrintDetail
    public class MassPrintDetail {
        private Guid mp_Id;
        private string mp_auftragsID;
        private string mp_CustID;
        private string mp_statID;
        private bool mp_statPrint;
        private string mp_patLastName;
        private string mp_patFirstName;
        private List<JSON_routing> mp_routings;

        public Guid Id { get => mp_Id; set => mp_Id = value; }
        public string AuftragsID { get => mp_auftragsID; set => mp_auftragsID = value; }
        public string CustID { get => mp_CustID; set => mp_CustID = value; }
        public string StatID { get => mp_statID; set => mp_statID = value; }
        /// <summary>
        /// StatPrint is a separate flag next to the routings. Nothing here derives it from a
        /// STATPRINT routing entry.
        /// </summary>
        public bool StatPrint { get => mp_statPrint; set => mp_statPrint = value; }
        public string PatLastName { get => mp_patLastName; set => mp_patLastName = value; }
        public string PatFirstName { get => mp_patFirstName; set => mp_patFirstName = value; }
        public List<JSON_routing> Routings { get => mp_routings; set => mp_routings = value; }
    }
    #endregion

    #region MassPrintMain
    public class MassPrintMain {
        private Guid mpm_JobID;
        private List<MassPrintTour> mpm_PrintList;
        private string mpm_PrinterName;
        private string mpm_PrinterCompartment;

        public Guid JobID { get => mpm_JobID; set => mpm_JobID = value; }
        public List<MassPrintTour> PrintList { get => mpm_PrintList; set => mpm_PrintList = value; }
        public string PrinterName { get => mpm_PrinterName; set => mpm_PrinterName = value; }
        public string PrinterCompartment { get => mpm_PrinterCompartment; set => mpm_PrinterCompartment = value; }
    }
    #endregion
    #region MassPrintTour
    public class MassPrintTour {
        private string mpt_tourname;
        private MassPrintDetail mpt_tourdetail;

        public string TourName { get => mpt_tourname; set => mpt_tourname = value; }
        /// <summary>
        /// Each entry holds one detail, not a list, so the same tour name may appear in several
        /// entries of PrintList.
        /// </summary>
        public MassPrintDetail TourDetail { get => mpt_tourdetail; set => mpt_tourdetail = value; }
    }
    #endregion
}
