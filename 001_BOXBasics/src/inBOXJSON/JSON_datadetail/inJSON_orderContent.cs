/*
 * Holds one order content item as properties with cont_ names over content_ backing fields, with
 * no logic beyond storing values. Defaults are null for the strings and cont_price, false for
 * cont_exclude, and member 0 for cont_orderContentType.
 */
using BOXBasics.SubLabs;

namespace BOXBasics.inBOXJSON.JSON_datadetail
{
    public class inJSON_orderContent
    {
        private inJSON_enums.OrderContentType content_orderContentType;

        public inJSON_enums.OrderContentType cont_orderContentType
        {
            get { return content_orderContentType; }
            set { content_orderContentType = value; }
        }

        private string content_krzl;
        
        public string cont_krzl
        {
            get { return content_krzl; }
            set { content_krzl = value; }
        }

        private string content_name;
        
        public string cont_name
        {
            get { return content_name; }
            set { content_name = value; }
        }

        private string content_text;

        public string cont_text
        {
            get { return content_text; }
            set { content_text = value; }
        }

        private bool content_exclude;
        public bool cont_exclude
        {
            get { return content_exclude; }
            set { content_exclude = value; }
        }

        
        private string content_sampleID;

        public string cont_sampleID
        {
            get { return content_sampleID; }
            set { content_sampleID = value; }
        }

        /// <summary>
        /// Nullable so an item without a price stays distinct from a price of 0; as a double it
        /// cannot hold 0.1 exactly.
        /// </summary>
        private double? content_price;

        public double? cont_price
        {
            get { return content_price; }
            set { content_price = value; }
        }
    }
}
