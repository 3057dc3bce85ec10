/*
 * Holds one customer's identity, address and contact data as a flat record of strings, and is
 * embedded in each order's main details through JSON_maindetail.main_customer. Every public
 * property passes straight through to a private field. No value is checked, trimmed or derived,
 * and every value starts as null.
 */
namespace BOXBasics.JSONDefinition {
    using Newtonsoft.Json;

    /// <summary>
    /// Json.NET by default reads and writes public properties, not private fields, so the JSON keys
    /// are cust_ID, cust_name and so on. Renaming a property changes the stored key.
    /// </summary>
    public class JSON_customer {
        private string customer_ID;
        private string customer_statID;
        private string customer_name;
        private string customer_statname;
        private string customer_statnameshort;
        private string customer_BSNR;
        private string customer_LANR;
        private string customer_street;
        private string customer_streetnr;
        private string customer_AddrExt;
        private string customer_postcode;
        private string customer_city;
        private string customer_country;
        private string customer_tour;
        private string customer_tel;
        private string customer_fax;
        private string customer_CustIDTour;
        private string customer_salut;
        /// <summary>
        /// cust_ID and cust_statID are separate identifiers, each held as text. Leading zeros are
        /// kept, and comparing two IDs is a string comparison.
        /// </summary>
        public string cust_ID { get => customer_ID; set => customer_ID = value; }
        public string cust_statID { get => customer_statID; set => customer_statID = value; }
        public string cust_name { get => customer_name; set => customer_name = value; }
        public string cust_statname { get => customer_statname; set => customer_statname = value; }
        public string cust_statnameshort { get => customer_statnameshort; set => customer_statnameshort = value; }
        public string cust_BSNR { get => customer_BSNR; set => customer_BSNR = value; }
        public string cust_LANR { get => customer_LANR; set => customer_LANR = value; }
        public string cust_street { get => customer_street; set => customer_street = value; }
        public string cust_streetnr { get => customer_streetnr; set => customer_streetnr = value; }
        public string cust_AddrExt { get => customer_AddrExt; set => customer_AddrExt = value; }
        public string cust_postcode { get => customer_postcode; set => customer_postcode = value; }
        public string cust_city { get => customer_city; set => customer_city = value; }
        public string cust_country { get => customer_country; set => customer_country = value; }
        public string cust_tour { get => customer_tour; set => customer_tour = value; }
        public string cust_tel { get => customer_tel; set => customer_tel = value; }
        public string cust_fax { get => customer_fax; set => customer_fax = value; }
        public string cust_CustIDTour { get => customer_CustIDTour; set => customer_CustIDTour = value; }
        public string cust_salut { get => customer_salut; set => customer_salut = value; }
    };
}
