/*
 * Holds name, identifier, address and contact strings for one person, each property backed by one
 * private field. The constructor sets nothing, so all sixteen values start as null, and no
 * property derives or checks another.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Describes a person (subobjectStructure), as doctor for example 
    /// </summary>
    public class JSON_person
    {
        /// <summary>
        /// The combined name is stored on its own. Setting person_firstname, person_lastname or
        /// person_titel never updates it, and setting it never fills those fields.
        /// </summary>
        private string personDat_name;
        private string personDat_firstname;
        private string personDat_lastname;
        private string personDat_titel;
        private string personDat_bsnr;
        private string personDat_lanr;
        private string personDat_street;
        private string personDat_streetnr;
        private string personDat_addrExt;
        /// <summary>
        /// The postcode is text, so leading zeros and non-numeric formats are kept; no format check
        /// is made.
        /// </summary>
        private string personDat_postcode;
        private string personDat_city;
        private string personDat_country;
        private string personDat_tel;
        private string personDat_fax;
        private string personDat_mail;
        private string personDat_salut;

        /// <summary>
        /// Alle Daten das Arztes auf einmal 
        /// </summary>
        public string person_name { get => personDat_name; set => personDat_name = value; }
        public string person_firstname { get => personDat_firstname; set => personDat_firstname = value; }
        public string person_lastname { get => personDat_lastname; set => personDat_lastname = value; }
        public string person_titel { get => personDat_titel; set => personDat_titel = value; }
        /// <summary>
        /// Both identifiers are free strings with no length or digit check here.
        /// </summary>
        public string person_bsnr { get => personDat_bsnr; set => personDat_bsnr = value; }
        public string person_lanr { get => personDat_lanr; set => personDat_lanr = value; }
        public string person_street { get => personDat_street; set => personDat_street = value; }
        public string person_streetnr { get => personDat_streetnr; set => personDat_streetnr = value; }
        public string person_addrExt { get => personDat_addrExt; set => personDat_addrExt = value; }
        public string person_postcode { get => personDat_postcode; set => personDat_postcode = value; }
        public string person_city { get => personDat_city; set => personDat_city = value; }
        public string person_country { get => personDat_country; set => personDat_country = value; }
        /// <summary>
        /// Phone, fax and mail are stored as given; nothing checks their format or whether any
        /// contact value is present.
        /// </summary>
        public string person_tel { get => personDat_tel; set => personDat_tel = value; }
        public string person_fax { get => personDat_fax; set => personDat_fax = value; }
        public string person_mail { get => personDat_mail; set => personDat_mail = value; }
        public string person_salut { get => personDat_salut; set => personDat_salut = value; }

        public JSON_person()
        {
        }
    }
}
