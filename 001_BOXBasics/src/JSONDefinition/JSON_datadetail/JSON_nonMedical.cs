/*
 * Collects the details of one non-medical sample in a flat container: order text, type, status and
 * due date, sensory findings, labeling data, collection and receipt details, edit times and
 * extraction entries. Every public property reads and writes a single private field, with no
 * cross-checks between fields. The empty constructor assigns nothing, so strings, lists and
 * nullable dates start as null, both bools as false, and the three enum fields as value 0. The
 * nested JSON_foodLabeling and JSON_foodExtraction lists are held by reference.
 */
using BOXBasics.JSONDefinition.JSON_datadetail;
using System;
using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Non Medical Sample will be used to prepare and track food probes 
    /// </summary>
    public class JSON_nonMedical
    {
        private string nonMedical_orderDescription;
        /// <summary>
        /// These three enum types come from JSON_enums. A new instance holds value 0 of each,
        /// whether or not that value is a named member.
        /// </summary>
        private JSON_enums.nonMedicalType nonMedical_nonMedicalType;
        private JSON_enums.nonMedicalSampleStatus nonMedical_sampleStatus;
        /// <summary>
        /// Nullable, so an unset due date stays null rather than DateTime.MinValue; readers must
        /// test HasValue before using it.
        /// </summary>
        private DateTime? nonMedical_dueDate;
        /// <summary>
        /// Only a flag; it is not derived from the sensory text fields below. It can be false while
        /// they hold text, or true while they are null.
        /// </summary>
        private bool nonMedical_sensoryAnalysis;
        private string nonMedical_sensoryLook;
        private string nonMedical_sensorySmell;
        private string nonMedical_sensoryTaste;
        private string nonMedical_sensoryTexture;
        private string nonMedical_sensoryMethod;
        private string nonMedical_sensoryPackaging;
        /// <summary>
        /// Independent of nonMedical_foodLabeling: a true flag does not create the list, and a
        /// filled list does not set the flag.
        /// </summary>
        private bool nonMedical_Labeling;
        private List<JSON_foodLabeling> nonMedical_foodLabeling;
        private string nonMedical_sampleInfo;
        private JSON_enums.jobStatus nonMedical_jobStatus;
      
        private string nonMedical_collectionPlace;
        private string nonMedical_collectionSpot;
        /// <summary>
        /// The temperatures are strings, so no unit, number format or range check applies, and
        /// nothing compares TemperatureMin with TemperatureMax.
        /// </summary>
        private string nonMedical_Temperature;
        private string nonMedical_TemperatureMin;
        private string nonMedical_TemperatureMax;
        private string nonMedical_Note;
        private string nonMedical_SampleCollector;
        private string nonMedical_SampleCollectionType;
        private string nonMedical_SampleCollectorAdded;
        private DateTime? nonMedical_ReleaseDate;
        private string nonMedical_ReceiveTemperature;
        private string nonMedical_Packaging;
        private string nonMedical_SampleAmount;
        /// <summary>
        /// Edit start and end are separate nullable values. No order between them is enforced, and
        /// either one may be null on its own.
        /// </summary>
        private DateTime? nonMedical_EditStart;
        private DateTime? nonMedical_EditEnd;
        private string nonMedical_Visitors;
        private string nonMedical_Weather;
        /// <summary>
        /// Separate from nonMedical_SampleAmount; the two strings are never synchronized.
        /// </summary>
        private string nonMedical_Amount;
        private string nonMedical_ReceiveStatus;
        private List<JSON_foodExtraction> nonMedical_FoodExtraction;


        public string nonMed_orderDescription { get => nonMedical_orderDescription; set => nonMedical_orderDescription = value; }
        public JSON_enums.nonMedicalType nonMed_nonMedicalType { get => nonMedical_nonMedicalType; set => nonMedical_nonMedicalType = value; }
        public JSON_enums.nonMedicalSampleStatus nonMed_sampleStatus { get => nonMedical_sampleStatus; set => nonMedical_sampleStatus = value; }
        public DateTime? nonMed_dueDate { get => nonMedical_dueDate; set => nonMedical_dueDate = value; }
        public bool nonMed_sensoryAnalysis { get => nonMedical_sensoryAnalysis; set => nonMedical_sensoryAnalysis = value; }
        public string nonMed_sensoryLook { get => nonMedical_sensoryLook; set => nonMedical_sensoryLook = value; }
        public string nonMed_sensorySmell { get => nonMedical_sensorySmell; set => nonMedical_sensorySmell = value; }
        public string nonMed_sensoryTaste { get => nonMedical_sensoryTaste; set => nonMedical_sensoryTaste = value; }
        public string nonMed_sensoryTexture { get => nonMedical_sensoryTexture; set => nonMedical_sensoryTexture = value; }
        public string nonMed_sensoryMethod { get => nonMedical_sensoryMethod; set => nonMedical_sensoryMethod = value; }
        public string nonMed_sensoryPackaging { get => nonMedical_sensoryPackaging; set => nonMedical_sensoryPackaging = value; }
        public bool nonMed_Labeling { get => nonMedical_Labeling; set => nonMedical_Labeling = value; }

        /// <summary>
        /// Returns the stored reference, which is null until assigned. The setter keeps the
        /// caller's list itself, so edits made through either reference are shared.
        /// </summary>
        public List<JSON_foodLabeling> nonMed_foodLabeling { get => nonMedical_foodLabeling; set => nonMedical_foodLabeling = value; }
        public string nonMed_sampleInfo { get => nonMedical_sampleInfo; set => nonMedical_sampleInfo = value; }
        public JSON_enums.jobStatus nonMed_jobStatus { get => nonMedical_jobStatus; set => nonMedical_jobStatus = value; }
       
        public string nonMed_collectionPlace { get => nonMedical_collectionPlace; set => nonMedical_collectionPlace = value; }
        public string nonMed_collectionSpot { get => nonMedical_collectionSpot; set => nonMedical_collectionSpot = value; }
        public string nonMed_Temperature { get => nonMedical_Temperature; set => nonMedical_Temperature = value; }
        public string nonMed_TemperatureMin { get => nonMedical_TemperatureMin; set => nonMedical_TemperatureMin = value; }
        public string nonMed_TemperatureMax { get => nonMedical_TemperatureMax; set => nonMedical_TemperatureMax = value; }
        public string nonMed_Note { get => nonMedical_Note; set => nonMedical_Note = value; }
        public string nonMed_SampleCollector { get => nonMedical_SampleCollector; set => nonMedical_SampleCollector = value; }
        public string nonMed_SampleCollectionType { get => nonMedical_SampleCollectionType; set => nonMedical_SampleCollectionType = value; }
        public string nonMed_SampleCollectorAdded { get => nonMedical_SampleCollectorAdded; set => nonMedical_SampleCollectorAdded = value; }
        /// <summary>
        /// Nullable like the due date; it stays null when it is never assigned.
        /// </summary>
        public DateTime? nonMed_ReleaseDate { get => nonMedical_ReleaseDate; set => nonMedical_ReleaseDate = value; }
        public string nonMed_ReceiveTemperature { get => nonMedical_ReceiveTemperature; set => nonMedical_ReceiveTemperature = value; }
        public string nonMed_Packaging { get => nonMedical_Packaging; set => nonMedical_Packaging = value; }
        public string nonMed_SampleAmount { get => nonMedical_SampleAmount; set => nonMedical_SampleAmount = value; }
        public DateTime? nonMed_EditStart { get => nonMedical_EditStart; set => nonMedical_EditStart = value; }
        public DateTime? nonMed_EditEnd { get => nonMedical_EditEnd; set => nonMedical_EditEnd = value; }
        public string nonMed_Visitors { get => nonMedical_Visitors; set => nonMedical_Visitors = value; }
        public string nonMed_Weather { get => nonMedical_Weather; set => nonMedical_Weather = value; }
        public string nonMed_Amount { get => nonMedical_Amount; set => nonMedical_Amount = value; }
        public string nonMed_ReceiveStatus { get => nonMedical_ReceiveStatus; set => nonMedical_ReceiveStatus = value; }
        /// <summary>
        /// Same reference behavior as nonMed_foodLabeling: null until set, and the assigned list is
        /// stored without copying.
        /// </summary>
        public List<JSON_foodExtraction> nonMed_FoodExtraction { get => nonMedical_FoodExtraction; set => nonMedical_FoodExtraction = value; }


        /// <summary>
        /// Assigns nothing, so callers must create both lists before adding entries.
        /// </summary>
        public JSON_nonMedical()
        {
        }
    }
}
