/*
 * Holds a printer name, a duplex flag, a source and a paper setting, each in one private field.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public class JSON_printerDefinition
    {
        private string printerDef_printerName;
        private bool printerDef_printDuplex;
        private string printerDef_printerSource;
        private string printerDef_printerPaper;
        public string printDef_printerName { get => printerDef_printerName; set => printerDef_printerName = value; }
        /// <summary>
        /// Defaults to false on a new instance, so duplex stays off unless a caller sets it.
        /// </summary>
        public bool printDef_printDuplex { get => printerDef_printDuplex; set => printerDef_printDuplex = value; }
        public string printDef_printerSource { get => printerDef_printerSource; set => printerDef_printerSource = value; }
        public string printDef_printerPaper { get => printerDef_printerPaper; set => printerDef_printerPaper = value; }

        public JSON_printerDefinition()
        {
        }
    }
}
