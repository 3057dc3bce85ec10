/*
 * Holds one HL7 row type together with its row data list; the empty constructor leaves both fields
 * at their default values.
 */
using System.Collections.Generic;
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodeler.Conversions.JSONToHL7.HL7Conversion
{
    public class KumulatedDatas
    {
        public Conversion_enums.HL7RowTypes hl7RowType;
        public List<ConversionHL7_RowData> hl7RowData;
        public KumulatedDatas()
        {
        }
    }
}
