/*
 * Holds one antibiotic test result as five strings: name, sort position, MHK value, resistance and
 * norm.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail {
    public class JSON_antibiotics {
        private string antibiotic_name;
        /// <summary>
        /// The sort position is text, so ordering by it without parsing is textual: "10" comes
        /// before "9".
        /// </summary>
        private string antibiotic_sortPos;
        private string antibiotic_MHK;
        private string antibiotic_resistance;
        private string antibiotic_norm;

        public string antibio_name { get => antibiotic_name; set => antibiotic_name = value; }
        public string antibio_norm { get => antibiotic_norm; set => antibiotic_norm = value; }
        public string antibio_sortPos { get => antibiotic_sortPos; set => antibiotic_sortPos = value; }
        public string antibio_MHK { get => antibiotic_MHK; set => antibiotic_MHK = value; }
        public string antibio_resistance { get => antibiotic_resistance; set => antibiotic_resistance = value; }
    }
}
