/*
 * Holds the data of one sample: identifiers, material, extraction and receive dates, info text, a
 * list of status values, collection amount and time, and an optional JSON_nonMedical block. Each
 * property maps to one private field, and the empty constructor leaves all of them null.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Sample Datasets destribe the samples that were accepted in the laboratory
    /// </summary>
    public class JSON_samples
    {
        private string sampledata_ID;
        /// <summary>
        /// Index and ID are independent strings; nothing here keeps them unique or related to each
        /// other.
        /// </summary>
        private string sampledata_Index;
        private string sampledata_matshort;
        private string sampledata_mat;
        private DateTime? sampledata_extractdate;
        private DateTime? sampledata_receivedate;
        private string sampledata_info;
        /// <summary>
        /// A list, so one sample can carry several status values at once, including duplicates. It
        /// is null until assigned.
        /// </summary>
        private List<JSON_enums.sampleStatus> sampledata_status;
        private string sampledata_collAmount;
        /// <summary>
        /// The collection time is text rather than DateTime, so unlike the two dates above it is
        /// not parsed or checked.
        /// </summary>
        private string sampledata_collTime;
        private JSON_nonMedical sampledata_nonMedical;  // Note. The JSON_nonMedical object has all the data regarding food probes 
     

        public string sample_ID { get => sampledata_ID; set => sampledata_ID= value; }
        public string sample_Index { get => sampledata_Index; set => sampledata_Index = value; }
        public string sample_matshort { get => sampledata_matshort; set => sampledata_matshort = value; }
        public string sample_mat { get => sampledata_mat; set => sampledata_mat = value; }
        public DateTime? sample_extractdate { get => sampledata_extractdate; set => sampledata_extractdate = value; }
        public DateTime? sample_receivedate { get => sampledata_receivedate; set => sampledata_receivedate = value; }
        public string sample_info { get => sampledata_info; set => sampledata_info = value; }
        public List<JSON_enums.sampleStatus> sample_status { get => sampledata_status; set => sampledata_status = value; }
        public string sample_collAmount { get => sampledata_collAmount; set => sampledata_collAmount = value; }
        public string sample_collTime { get => sampledata_collTime; set => sampledata_collTime = value; }
        public JSON_nonMedical sample_nonMedical { get => sampledata_nonMedical; set => sampledata_nonMedical = value; }
                
      

        public JSON_samples()
        {
        }
    }
}
