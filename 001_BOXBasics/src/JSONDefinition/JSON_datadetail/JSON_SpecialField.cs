/*
 * Holds fifteen independent text values in a plain container: each public property reads and
 * writes exactly one private field, and no property touches another. The parameterless constructor
 * sets nothing, so every value is null until a caller assigns it. Nothing here checks or
 * normalizes what is stored.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    public class JSON_SpecialField
    {
        private string special_COVTestungen;
        private string special_COVBeauftragungsgrund;
        private string special_COVBetreutIn;
        private string special_COVTaetigkeitIn;
        private string special_COVEinrichtung;
        private string special_COVEinverstaendnis;
        /// <summary>
        /// Held as a string rather than a Guid, so any text is accepted, including an empty or
        /// malformed value. Callers that need a Guid must parse it themselves and handle a failed
        /// parse.
        /// </summary>
        private string special_COVGUID;
        private string special_COVIDOEGD;
        private string special_COVTelefon;
        private string special_COVBeauftragung;
        private string special_COVPLZOEGD;
        private string special_COVRechtGL;
        private string special_COVKVZiffer;
        private string special_COVBestPCR;
        private string special_COVVarPCR;

        public string COVTestungen { get => special_COVTestungen; set => special_COVTestungen = value; }
        public string COVBeauftragungsgrund { get => special_COVBeauftragungsgrund; set => special_COVBeauftragungsgrund = value; }
        public string COVBetreutIn { get => special_COVBetreutIn; set => special_COVBetreutIn = value; }
        public string COVTaetigkeitIn { get => special_COVTaetigkeitIn; set => special_COVTaetigkeitIn = value; }
        public string COVEinrichtung { get => special_COVEinrichtung; set => special_COVEinrichtung = value; }
        /// <summary>
        /// Stored as text, not bool, so whatever representation the caller chooses is kept
        /// unchanged and must be interpreted by whoever reads it.
        /// </summary>
        public string COVEinverstaendnis { get => special_COVEinverstaendnis; set => special_COVEinverstaendnis = value; }
        public string COVGUID { get => special_COVGUID; set => special_COVGUID = value; }
        public string COVIDOEGD { get => special_COVIDOEGD; set => special_COVIDOEGD = value; }
        public string COVTelefon { get => special_COVTelefon; set => special_COVTelefon = value; }
        public string COVBeauftragung { get => special_COVBeauftragung; set => special_COVBeauftragung = value; }
        public string COVPLZOEGD { get => special_COVPLZOEGD; set => special_COVPLZOEGD = value; }
        public string COVRechtGL { get => special_COVRechtGL; set => special_COVRechtGL = value; }
        public string COVKVZiffer { get => special_COVKVZiffer; set => special_COVKVZiffer = value; }
        public string COVBestPCR { get => special_COVBestPCR; set => special_COVBestPCR = value; }
        public string COVVarPCR { get => special_COVVarPCR; set => special_COVVarPCR = value; }

        /// <summary>
        /// Leaves every field at null, so an object built here and never filled carries fifteen
        /// null values.
        /// </summary>
        public JSON_SpecialField()
        {
        }
    }
}
