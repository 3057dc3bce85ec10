/*
 * Plain row classes for a medical order: the head with customer and patient, its samples, its
 * results with their billing columns, the responsible persons, routings, billing numbers and the
 * parked JSON of each sample. They hold no logic; each property takes its column as delivered,
 * mostly as text. The typed members show where a value can be null, or can't be.
 */
using System;

namespace BOXRemodeler.Conversions.VAULTToJSON
{
    /// <summary>
    /// One row of db_box.GetAufHeadExt: the head of an order with its customer and patient.
    /// </summary>
    public class VAULT_headData
    {
        public string KundKrzl { get; set; }
        public string StatKrzl { get; set; }
        public string AuftragsID { get; set; }
        public Guid? LabSubGuid { get; set; }
        public string BefText { get; set; }
        public string BefTextKopf { get; set; }
        public string BefTextTherapie { get; set; }
        public string jobType { get; set; }
        public string AufArt { get; set; }
        public string LabArt { get; set; }
        /// <summary>
        /// Non-nullable bools such as ZytoReport, Notfall, Eilig, isPAS, PatientSchwanger, isLG and
        /// KumuMibi can't hold null and are false unless set.
        /// </summary>
        public bool ZytoReport { get; set; }
        public string TherapieT { get; set; }
        public string DiagnoseT { get; set; }
        public string TelBefund { get; set; }
        public string BefVerantwortlich { get; set; }
        public bool Notfall { get; set; }
        public bool Eilig { get; set; }
        public string BefTyp { get; set; }
        /// <summary>
        /// AufDate is the head's only DateTime?; PatientGeb is a string, so it isn't parsed here.
        /// </summary>
        public DateTime? AufDate { get; set; }
        public string Profilheader { get; set; }
        public bool isPAS { get; set; }
        public string KundeName { get; set; }
        public string StationName { get; set; }
        public string StationNameS { get; set; }
        public string KundeStr { get; set; }
        public string KundeHnr { get; set; }
        public string KundeOrt { get; set; }
        public string KundePLZ { get; set; }
        public string KundeLand { get; set; }
        public string KundeKdNrTour { get; set; }
        public string KundeAnrede { get; set; }
        public string Tour { get; set; }
        public string BSNR { get; set; }
        public string LANR { get; set; }
        public string Telefon { get; set; }
        public string FaxNr { get; set; }
        public string Patient { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientGeb { get; set; }
        public string PatientGeschl { get; set; }
        public string PatientSSW { get; set; }
        public bool PatientSchwanger { get; set; }
        public string PatientKrzl { get; set; }
        /// <summary>
        /// A nullable long, so it can be null, which is distinct from 0.
        /// </summary>
        public long? PatientEternal { get; set; }
        public string PatientExtPatID1 { get; set; }
        public string PatientExtPatID2 { get; set; }
        public string PatientStr { get; set; }
        public string PatientHnr { get; set; }
        public string PatientPLZ { get; set; }
        public string PatientOrt { get; set; }
        public string PatientLand { get; set; }
        public string Versicherung { get; set; }
        public string VersicherungsID { get; set; }
        /// <summary>
        /// PatientGewicht is a plain double and is 0 when unset, so 0 and no value can't be told
        /// apart; PatientGroesse is int? and can tell them apart.
        /// </summary>
        public double PatientGewicht { get; set; }
        public int? PatientGroesse { get; set; }
        public bool isLG { get; set; }
        public bool KumuMibi { get; set; }
    }

    /// <summary>
    /// One row of db_box.GetAufProb: a sample of the order.
    /// </summary>
    public class VAULT_prbData
    {
        public string PrbID { get; set; }
        public string Material { get; set; }
        public string MaterialLang { get; set; }
        /// <summary>
        /// PrbIndx is a string here, while VAULT_BoxJsonPark.PrbIndex is an int, so matching the
        /// two needs a conversion: the text 02 parses to 2.
        /// </summary>
        public string PrbIndx { get; set; }
        public DateTime? AngelegtDate { get; set; }
        public string Sammelmenge { get; set; }
        public string Sammelzeit { get; set; }
        public string ProbZusatz { get; set; }
        /// <summary>
        /// AngelegtDate and AbnahmeDate are DateTime? here, while the result row's AbnahmeDate is a
        /// string, so a value can't be assigned from one to the other without conversion.
        /// </summary>
        public DateTime? AbnahmeDate { get; set; }
    }

    /// <summary>
    /// One row of db_box.GetAufInhalt: a result with its billing positions.
    /// </summary>
    public class VAULT_contentData
    {
        public string AuftragsID { get; set; }
        public string Material { get; set; }
        public string ProbeErg { get; set; }
        public string MaterialName { get; set; }
        public string USKrzl { get; set; }
        public string USName { get; set; }
        public string USNameClr { get; set; }
        public string USNameClrLong { get; set; }
        public string Kurztext { get; set; }
        /// <summary>
        /// Ergebnis exists in several text forms (BefLangErg, ClrErgebnis, NoFormatErgebnis,
        /// Rohergebnis, LDTErgebnis, HL7Ergebnis and more). All of them are separate strings, and
        /// nothing here derives one from another.
        /// </summary>
        public string Ergebnis { get; set; }
        public string BefLangErg { get; set; }
        public string ClrErgebnis { get; set; }
        public string NoFormatErgebnis { get; set; }
        public string Einheit { get; set; }
        public string Interpretation { get; set; }
        public string Version { get; set; }
        public string AbbrTyp { get; set; }
        public string AStatus { get; set; }
        public string NormVon { get; set; }
        public string NormBis { get; set; }
        public string RefBereich { get; set; }
        public string RefBereichLang { get; set; }
        public string NormText { get; set; }
        public string USMethode { get; set; }
        public string USMethodeKrzl { get; set; }
        public string USText { get; set; }
        public string LDTUSText { get; set; }
        public string USInterpret { get; set; }
        public string OriginKrzl { get; set; }
        public string OriginEbene { get; set; }
        public string OriginPrint { get; set; }
        public string OriginPrintKrzl { get; set; }
        public string ErrorBearbText { get; set; }
        public string RefTyp { get; set; }
        public string RefTypLang { get; set; }
        public string USEbene { get; set; }
        public string USVersion { get; set; }
        public string Rohergebnis { get; set; }
        public string NormTyp { get; set; }
        public string LDTErgebnis { get; set; }
        public string LDTTEErgebnis { get; set; }
        public string LDTNormVon { get; set; }
        public string LDTNormBis { get; set; }
        public string LDTRefBereich { get; set; }
        public string LDTRefBereichLang { get; set; }
        public string LDTStatus { get; set; }
        public string LDTPatho { get; set; }
        public string LDTNormText { get; set; }
        public string LDTNormZusatzText { get; set; }
        /// <summary>
        /// PosAbrechnung and ProfilAbrechnung are single strings; the numbered slots below are
        /// separate properties, and nothing here keeps them in step.
        /// </summary>
        public string PosAbrechnung { get; set; }
        public string ProfilAbrechnung { get; set; }
        public string NormZusatz { get; set; }
        public string Sammelmenge { get; set; }
        public string SammelUnit { get; set; }
        public string SammelGesamt { get; set; }
        public string SammelZeit { get; set; }
        public string AbnahmeDate { get; set; }
        public string AbnhameZeit { get; set; }
        public string LDTKrzlAlt { get; set; }
        public string LDTEinheit { get; set; }
        public string LDTPosPreis { get; set; }
        public string LDTMultipl { get; set; }
        public string LDTProfilPosPreis { get; set; }
        public string LDTProfilMultipl { get; set; }
        public string LDTStorno { get; set; }
        public string LDTUSNRAlt { get; set; }
        public string MatKrzl { get; set; }
        public string OriginLDTPrint { get; set; }
        public string ANStatus { get; set; }
        /// <summary>
        /// Billing positions come in fixed numbered slots, 1 to 3 for positions and 1 to 2 for
        /// profile positions, so a row carries at most three and two of them. The price of each
        /// slot is a string, and its multiplier is an int? that can be null.
        /// </summary>
        public string PosAbrechnung1 { get; set; }
        public string LDTPosPreis1 { get; set; }
        public string PosAbrechnung2 { get; set; }
        public string LDTPosPreis2 { get; set; }
        public string PosAbrechnung3 { get; set; }
        public string LDTPosPreis3 { get; set; }
        public string HL7Ergebnis { get; set; }
        public string LastHL7Ergebnis { get; set; }
        public string OrigPrbID { get; set; }
        public string WerteTyp { get; set; }
        public string RefOrigTyp { get; set; }
        public string OriginKrzlAlt { get; set; }
        public string IndiceText { get; set; }
        public string OriginKrzlLDT { get; set; }
        public string ErgText { get; set; }
        public string LOINCID { get; set; }
        /// <summary>
        /// isPatho and isDone are bool? with three states; storniert and Aktiv are plain bools that
        /// are false unless set.
        /// </summary>
        public bool? isPatho { get; set; }
        public bool storniert { get; set; }
        public bool? isDone { get; set; }
        public bool Aktiv { get; set; }
        public string DrawData { get; set; }
        public string PosAbrechnungName1 { get; set; }
        public int? PosMultAbrechnung1 { get; set; }
        public string PosAbrechnungName2 { get; set; }
        public int? PosMultAbrechnung2 { get; set; }
        public string PosAbrechnungName3 { get; set; }
        public int? PosMultAbrechnung3 { get; set; }
        public string ProfilPosAbrechnung1 { get; set; }
        public string ProfilPosAbrechnungName1 { get; set; }
        public int? ProfilPosMultAbrechnung1 { get; set; }
        public string ProfilLDTPosPreis1 { get; set; }
        public string ProfilPosAbrechnung2 { get; set; }
        public string ProfilPosAbrechnungName2 { get; set; }
        public int? ProfilPosMultAbrechnung2 { get; set; }
        public string ProfilLDTPosPreis2 { get; set; }
    }

    /// <summary>
    /// One row of dbo.getBefVerantwortTbl: a person responsible for the report.
    /// </summary>
    public class VAULT_befverantw
    {
        /// <summary>
        /// Every column is a string and may be null; nothing here requires a name.
        /// </summary>
        public string UsrKrzl { get; set; }
        public string Name { get; set; }
        public string Nachname { get; set; }
        public string Vorname { get; set; }
        public string Titel { get; set; }
        public string Tel { get; set; }
        public string FAX { get; set; }
        public string Mail { get; set; }
        public string Anrede { get; set; }
    }

    /// <summary>
    /// One row of db_box.getRoutingData: a routing of the report.
    /// </summary>
    public class VAULT_routData
    {
        public string BefArt { get; set; }
        public string BefSubArt { get; set; }
        public string FaxNr { get; set; }
        public string Printer { get; set; }
        public string Layout { get; set; }
        /// <summary>
        /// StationsW is the only non-text column of a routing and is false unless set.
        /// </summary>
        public bool StationsW { get; set; }
    }

    /// <summary>
    /// One row of db_box.getAuftragLGMDZiffern or getAuftragLaborBudget: a billing number of the order.
    /// </summary>
    public class VAULT_accounting
    {
        /// <summary>
        /// id is a plain int and is 0 when unset; ZifferPreis is text, so any arithmetic on it
        /// needs parsing.
        /// </summary>
        public int id { get; set; }
        public string EBMKapitel { get; set; }
        public string ZifferID { get; set; }
        public string ZifferStr { get; set; }
        public string Bezeichnung { get; set; }
        public string ZifferPreis { get; set; }
    }

    /// <summary>
    /// One row of db_box.BOXJsonPark: the parked JSON of one sample of a cumulated order.
    /// </summary>
    public class VAULT_BoxJsonPark
    {
        public int id { get; set; }
        public string AuftragsID { get; set; }
        public string PrbID { get; set; }
        /// <summary>
        /// An int that is 0 when unset, so it can't tell a missing index from index 0.
        /// </summary>
        public int PrbIndex { get; set; }
        public string BefState { get; set; }
        /// <summary>
        /// BefJSON holds JSON as text. It isn't parsed or checked here, so a reader must handle
        /// text that isn't valid JSON.
        /// </summary>
        public string BefJSON { get; set; }
    }
}
