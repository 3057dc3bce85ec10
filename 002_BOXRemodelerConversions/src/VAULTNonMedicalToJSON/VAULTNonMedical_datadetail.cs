/*
 * Three plain row classes for a non-medical order: the order head, one sample and one result, each
 * filled from the db_box result named in its summary. They carry no logic and no checks, so what a
 * property holds is what the row held. Almost every column is a string; the few typed members show
 * where a value is not free text.
 */
using System;

namespace BOXRemodeler.Conversions.VAULTNonMedicalToJSON
{
    /// <summary>
    /// One row of db_box.GetAufHeadBef: the head of a non-medical order.
    /// </summary>
    public class VAULTNonMedical_headData
    {
        public string AuftragsID { get; set; }
        public string Art { get; set; }
        public string KDKrzl { get; set; }
        public string KundeName { get; set; }
        public string KundeAddr { get; set; }
        public string KundePLZ { get; set; }
        public string KundeOrt { get; set; }
        public string KundeTour { get; set; }
        public string KundePLZORTTour { get; set; }
        public string KundeAnrede { get; set; }
        public string KundeLand { get; set; }
        public string KundeLandFull { get; set; }
        public string StatKrzl { get; set; }
        public string StationNameLTR { get; set; }
        public string StationName { get; set; }
        public string Telefon { get; set; }
        public string FaxNr { get; set; }
        public string Mail { get; set; }
        public string Patient { get; set; }
        public string PatientGeschl { get; set; }
        public string AuftragT { get; set; }
        public string DiagnoseT { get; set; }
        public string TherapieT { get; set; }
        public string PatID { get; set; }
        public string GeschlKompl { get; set; }
        public string AKZ { get; set; }
        public string AufBezeichnung { get; set; }
        public string Probennummern { get; set; }
        public string EntnahmeorteStellen { get; set; }
        public string Probenarten { get; set; }
        public string ProbenartenSngl { get; set; }
        public string Probennehmer { get; set; }
        public string Probenahmen { get; set; }
        /// <summary>
        /// Probenahmen and ProbenahmenDate are both strings, as are the other paired text and Date
        /// columns here, so no date parsing or culture is applied to them in this class.
        /// </summary>
        public string ProbenahmenDate { get; set; }
        public string Probeneingaenge { get; set; }
        public string ProbeneingaengeDate { get; set; }
        public string Untersuchungszeit { get; set; }
        public string UntersuchungszeitDate { get; set; }
        public string Bemerkungen { get; set; }
        public string Beurteilungen { get; set; }
        public string Verteiler { get; set; }
        public string VerteilerLM { get; set; }
        public string Entnahmeorte { get; set; }
        public string EntnahmeStellen { get; set; }
        public string ProbeMaterial { get; set; }
        public string MultiProbe { get; set; }
        public string MultiEntnahmeStelle { get; set; }
        public string MultiEntnahmeOrt { get; set; }
        public string ProbNahmTechn { get; set; }
        public string MultiEntnTechn { get; set; }
        public string Visitors { get; set; }
        public string Weather { get; set; }
        public string ADKrzl { get; set; }
        public string ADNameFull { get; set; }
        public string ADNameFullRTL { get; set; }
        public string ADName { get; set; }
        public string ADFirstName { get; set; }
        public string ADAnrede { get; set; }
        public string ADTitel { get; set; }
        public string ADTel { get; set; }
        public string ADFax { get; set; }
        public string ADMail { get; set; }
        public string UsrSign { get; set; }
        public string GWData { get; set; }
        /// <summary>
        /// Columns with and without the EN suffix are separate properties; nothing here fills one
        /// from the other.
        /// </summary>
        public string GWDataEN { get; set; }
        public string GWData2 { get; set; }
        public string GWData2LM { get; set; }
        public string GWData2LMEN { get; set; }
        public string GWData3 { get; set; }
        public string GWData4 { get; set; }
        public string GWData4EN { get; set; }
        public string GWData5 { get; set; }
        public string GWOrigins { get; set; }
        public string LMEntnahme { get; set; }
        public string LeadLabPrint { get; set; }
        public string UsrSignImg { get; set; }
        public string EntnAnzahlen { get; set; }
        public string EinlZustand { get; set; }
        public string EingTemp { get; set; }
        public string Verpackung { get; set; }
        public string ProbMenge { get; set; }
        public string SensorikDIN { get; set; }
        public string ProbNahmeStr { get; set; }
        public string MaxProbBezeichnung { get; set; }
        public string MaxProbArten { get; set; }
        public string MaxEntnahmeOrt { get; set; }
        public string MaxEntnahmeStelle { get; set; }
        public string MaxProbNahmTechnik { get; set; }
        public string ShortAddress { get; set; }
        public string WrittenAtCity { get; set; }
        public string AWEntnahme { get; set; }
        public string MultiMatData { get; set; }
        public string DakksSatz1 { get; set; }
        public string DakksSatz2 { get; set; }
        public string DakksSatz1En { get; set; }
        public string DakksSatz2En { get; set; }
        /// <summary>
        /// PBStatus and PBStatusText are separate strings; nothing here keeps them in step.
        /// </summary>
        public string PBStatus { get; set; }
        public string PBStatusText { get; set; }
        /// <summary>
        /// The typed members of the head: LabSubGuid and AufDatum are nullable and can stay null.
        /// Sensorik and Kennzeichnung have three states, true, false and null, and a reader must
        /// decide how to treat null.
        /// </summary>
        public Guid? LabSubGuid { get; set; }
        public DateTime? AufDatum { get; set; }
        public bool? Sensorik { get; set; }
        public bool? Kennzeichnung { get; set; }
    }

    /// <summary>
    /// One row of db_box.GetAufProbBef: a non-medical sample.
    /// </summary>
    public class VAULTNonMedical_prbData
    {
        public string PrbID { get; set; }
        /// <summary>
        /// PrbIndx is a string, so sample indexes compare as text: 2 and 02 are different values.
        /// </summary>
        public string PrbIndx { get; set; }
        public string AltAufIndex { get; set; }
        public string Material { get; set; }
        public string MaterialLang { get; set; }
        public string ProbInfos { get; set; }
        public string Menge { get; set; }
        public string Zustand { get; set; }
        public string Sammelmenge { get; set; }
        public string AufID { get; set; }
        public string Entnahmestelle { get; set; }
        public string EntnahmestelleExt { get; set; }
        public string Entnahmeort { get; set; }
        public string EntnahmeortExt { get; set; }
        public string Temp { get; set; }
        /// <summary>
        /// Temp, TempMin and TempMax stay text. Comparing Temp against TempMin and TempMax needs
        /// parsing first, and text that isn't a number can't be compared at all.
        /// </summary>
        public string TempMin { get; set; }
        public string TempMax { get; set; }
        public string Hinweis { get; set; }
        public string ProbNehmer { get; set; }
        public string ProbNehmTechnik { get; set; }
        public string ProbNehmTechSEBAM { get; set; }
        public string ProbenZusatz { get; set; }
        /// <summary>
        /// ProbNahmeDat, ProbNahmeDatKurz and ProbNahmeZeit are text, while the four dates below
        /// are DateTime?; only those four can be compared or formatted as dates without parsing.
        /// </summary>
        public string ProbNahmeDat { get; set; }
        public string ProbNahmeDatKurz { get; set; }
        public string ProbNahmeZeit { get; set; }
        public string Bewertung { get; set; }
        public string AWEntnahme { get; set; }
        public string LMContent { get; set; }
        public string SP_Aussehen { get; set; }
        public string SP_Geruch { get; set; }
        public string SP_Geschmack { get; set; }
        public string SP_Textur { get; set; }
        public string SP_Verpackung { get; set; }
        public string SP_Methode { get; set; }
        /// <summary>
        /// Nullable, so each of these four can be null; a reader has to check HasValue before using
        /// the date.
        /// </summary>
        public DateTime? Angelegt { get; set; }
        public DateTime? Abnahme { get; set; }
        public DateTime? ProbEingangDat { get; set; }
        public DateTime? USBeginn { get; set; }
        /// <summary>
        /// A string like the status columns of the other rows, so status values compare as text.
        /// </summary>
        public string BearbStatus { get; set; }
    }

    /// <summary>
    /// One row of db_box.GetAufInhaltBef: a non-medical result.
    /// </summary>
    public class VAULTNonMedical_contentData
    {
        public string AuftragsID { get; set; }
        public string Material { get; set; }
        public string MaterialClr { get; set; }
        public string ProbeErg { get; set; }
        public string USKrzl { get; set; }
        public string USEbene { get; set; }
        public string USVersion { get; set; }
        public string ExtUSKrzl { get; set; }
        public string Kurztext { get; set; }
        public string Texte { get; set; }
        /// <summary>
        /// Ergebnis, NormVon and NormBis are all text. Comparing them as numbers needs parsing, and
        /// the decimal sign depends on the culture the reader chooses.
        /// </summary>
        public string Ergebnis { get; set; }
        public string Einheit { get; set; }
        public string Interpretation { get; set; }
        public string AbbrTyp { get; set; }
        public string AStatus { get; set; }
        public string NormVon { get; set; }
        public string NormBis { get; set; }
        public string NormText { get; set; }
        public string NormCont { get; set; }
        public string OriginKrzl { get; set; }
        public string Origin { get; set; }
        public string Rohergebnis { get; set; }
        public string Befundergebnis { get; set; }
        public string BefundergebnisClr { get; set; }
        public string USDruBezeichnung { get; set; }
        public string USMethode { get; set; }
        public string USRefQuelle { get; set; }
        public string USRefQuelleExt { get; set; }
        public string StdErgebnis { get; set; }
        public string ProfilBefTitel { get; set; }
        public string MasterProfilBefTitel { get; set; }
        /// <summary>
        /// From here to ProbNahmeZeit, together with Material above, the row repeats the sample
        /// row's columns under the same names and types, so a value can be assigned between the two
        /// without conversion. Only EntnahmestelleExt and EntnahmeortExt of the sample row have no
        /// counterpart here, and ProbNahme has none there.
        /// </summary>
        public string MaterialLang { get; set; }
        public string ProbInfos { get; set; }
        public string Menge { get; set; }
        public string Zustand { get; set; }
        public string Sammelmenge { get; set; }
        public string AufID { get; set; }
        public string Entnahmestelle { get; set; }
        public string Entnahmeort { get; set; }
        public string Temp { get; set; }
        public string TempMin { get; set; }
        public string TempMax { get; set; }
        public string Hinweis { get; set; }
        public string ProbNehmer { get; set; }
        public string ProbNehmTechnik { get; set; }
        public string ProbNehmTechSEBAM { get; set; }
        public string ProbenZusatz { get; set; }
        public string ProbNahme { get; set; }
        public string ProbNahmeDat { get; set; }
        public string ProbNahmeDatKurz { get; set; }
        public string ProbNahmeZeit { get; set; }
        public string Grenzwert { get; set; }
        public string GrenzwertALL { get; set; }
        public string USText { get; set; }
        public string GesHeader { get; set; }
        public string NormTextL { get; set; }
        public string VorbehSEBAM { get; set; }
        public string BG { get; set; }
        public string VerArbFaktor { get; set; }
        public string GrenzWertOriginal { get; set; }
        public string USVersand { get; set; }
        public string USVersandEN { get; set; }
        public string USAkkr { get; set; }
        public string USAkkrEN { get; set; }
        public string ENUSDruBezeichnung { get; set; }
        public string ENProfilBefTitel { get; set; }
        public string ENMasterProfilBefTitel { get; set; }
        public string OriginEbene { get; set; }
        public string OriginShort { get; set; }
        public string UntersuchungIntern { get; set; }
        /// <summary>
        /// Prüfbereich contains a non-ASCII letter, which C# allows in identifiers; any reference
        /// must use that exact spelling.
        /// </summary>
        public string Prüfbereich { get; set; }
        public string Fachbereich { get; set; }
        public string Arbeitsplatz { get; set; }
        /// <summary>
        /// isPathol and isDone are bool? and can be null as well as true or false, while Aktiv is a
        /// plain bool that is false unless set.
        /// </summary>
        public bool? isPathol { get; set; }
        public string USMethodeKrzl { get; set; }
        public bool? isDone { get; set; }
        public bool Aktiv { get; set; }
    }
}
