/*
 * Describes one pathogen entry as strings plus a list of JSON_antibiotics. Each property maps to
 * one private field, and all start as null.
 */
using BOXBasics.JSONDefinition.JSON_datadetail;
using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// One possible pathogen 
    /// </summary>
    public class JSON_pathogens
    {
        private string pathogen_ID;
        /// <summary>
        /// A plain string; no check ties it to any JSON_samples instance or sample_ID value.
        /// </summary>
        private string pathogen_sampleID;
        private string pathogen_name;
        private string pathogen_nameShort;
        /// <summary>
        /// The amount and its word form are stored separately and are never derived from each
        /// other, so they can disagree if only one is set.
        /// </summary>
        private string pathogen_ammount;
        private string pathogen_ammountWord;
        private string pathogen_text;
        private string pathogen_methShort;
        private string pathogen_meth;
        /// <summary>
        /// Null until assigned; the setter keeps the caller's list reference rather than a copy.
        /// </summary>
        private List<JSON_antibiotics> pathogen_antibiotics;

        public string patho_ID { get => pathogen_ID; set => pathogen_ID = value; }
        public string patho_sampleID { get => pathogen_sampleID; set => pathogen_sampleID = value; }
        public string patho_name { get => pathogen_name; set => pathogen_name = value; }
        public string patho_nameShort { get => pathogen_nameShort; set => pathogen_nameShort = value; }
        public string patho_ammount { get => pathogen_ammount; set => pathogen_ammount = value; }
        public string patho_ammountWord { get => pathogen_ammountWord; set => pathogen_ammountWord = value; }
        public string patho_text { get => pathogen_text; set => pathogen_text = value; }
        public string patho_methShort { get => pathogen_methShort; set => pathogen_methShort = value; }
        public string patho_meth { get => pathogen_meth; set => pathogen_meth = value; }
        public List<JSON_antibiotics> patho_antibiotics { get => pathogen_antibiotics; set => pathogen_antibiotics = value; }

        public JSON_pathogens()
        {
        }
    }
}
