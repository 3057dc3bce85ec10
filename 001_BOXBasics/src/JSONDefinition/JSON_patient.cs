/*
 * Holds one patient's names, birth date, identifiers, sex, address, insurance, body measures and
 * pregnancy data, and is embedded in JSON_maindetail.main_patient. Most properties pass straight
 * through to private fields. pat_sexString is the exception: a computed view over pat_sex with no
 * field of its own. Its getter turns the enum into a German word through GetGenderAsText. Its
 * setter normalizes the text and maps it back through GetGenderAsEnum, so the text and the enum
 * can never disagree.
 */
namespace BOXBasics.JSONDefinition {
    using System;
    using System.Linq;
    
    public class JSON_patient {
        private string patient_name;
        private string patient_lastname;
        private string patient_firstname;
        private string patient_titel;
        private string patient_namePre;
        private string patient_namePost;
        private DateTime? patient_birthdate;
        private long? patient_eternalPatID;
        private string patient_locPatID;
        private string patient_CustPatID;
        private string patient_CustPatID2;
        /// <summary>
        /// This field defaults to sexEnum.M, the first member. A patient whose sex is never set
        /// reads as M, and pat_sexString returns "männlich", not "unbekannt".
        /// </summary>
        private JSON_enums.sexEnum patient_sex;
        private string patient_street;
        private string patient_streetnr;
        private string patient_AddrExt;
        private string patient_postcode;
        private string patient_city;
        private string patient_country;
        private string patient_InsurerID;
        private string patient_InsuranceID;
        /// <summary>
        /// Weight and size are non-nullable, so an unset value reads as 0 and cannot be told apart
        /// from a stored zero. Birth date, the eternal ID and age in days are nullable and read
        /// null instead.
        /// </summary>
        private Single patient_Weight;
        private Int32 patient_Size;
        private string patient_pregnancy;
        private bool patient_isPregnant;
        private int? patient_AgeInDays;

        public string pat_name { get => patient_name; set => patient_name = value; }
        public string pat_lastname { get => patient_lastname; set => patient_lastname = value; }
        public string pat_firstname { get => patient_firstname; set => patient_firstname = value; }
        public string pat_titel { get => patient_titel; set => patient_titel = value; }
        public string pat_namePre { get => patient_namePre; set => patient_namePre = value; }
        public string pat_namePost { get => patient_namePost; set => patient_namePost = value; }
        public DateTime? pat_birthdate {
            get { return patient_birthdate; }
            set { patient_birthdate = value; }
        }
        public long? pat_eternalPatID { get => patient_eternalPatID; set => patient_eternalPatID = value; }
        public string pat_locPatID { get => patient_locPatID; set => patient_locPatID = value; }
        public string pat_CustPatID { get => patient_CustPatID; set => patient_CustPatID = value; }
        public string pat_CustPatID2 { get => patient_CustPatID2; set => patient_CustPatID2 = value; }
        public JSON_enums.sexEnum pat_sex { get => patient_sex; set => patient_sex = value; }
        /// <summary>
        /// The round trip is stable for every member: each enum maps to a word that maps back to
        /// it. U goes to "unbekannt", which falls to the default branch and returns U again.
        /// </summary>
        public string pat_sexString {
            get { return GetGenderAsText(pat_sex); }
            set { pat_sex = GetGenderAsEnum(value); }
        }
        public string pat_street { get => patient_street; set => patient_street = value; }
        public string pat_streetnr { get => patient_streetnr; set => patient_streetnr = value; }
        public string pat_AddrExt { get => patient_AddrExt; set => patient_AddrExt = value; }
        public string pat_postcode { get => patient_postcode; set => patient_postcode = value; }
        public string pat_city { get => patient_city; set => patient_city = value; }
        public string pat_country { get => patient_country; set => patient_country = value; }
        public string pat_InsurerID { get => patient_InsurerID; set => patient_InsurerID = value; }
        public string pat_InsuranceID { get => patient_InsuranceID; set => patient_InsuranceID = value; }
        public float pat_weight { get => patient_Weight; set => patient_Weight = value; }
        public int pat_Size { get => patient_Size; set => patient_Size = value; }
        public string pat_pregnancy { get => patient_pregnancy; set => patient_pregnancy = value; }
        public bool pat_isPregnant { get => patient_isPregnant; set => patient_isPregnant = value; }
        public int? pat_AgeInDays { get => patient_AgeInDays; set => patient_AgeInDays = value; }
        /// <summary>
        /// Return gender as text
        /// </summary>
        /// <param name="gender">gender as enum</param>
        /// <returns>gender as string</returns>
        private string GetGenderAsText(JSON_enums.sexEnum gender) {
            // The default branch covers U and also any number cast into sexEnum that has no named
            // member.
            switch (gender) {
                case JSON_enums.sexEnum.M:
                    return "männlich";
                case JSON_enums.sexEnum.W:
                    return "weiblich";
                case JSON_enums.sexEnum.D:
                    return "divers";
                case JSON_enums.sexEnum.X:
                    return "unbestimmt";
                default:
                    return "unbekannt";
            }
        }

        /// <summary>
        /// Returns a string value for a gender from the db as enum 
        /// </summary>
        /// <param name="gender">string value</param>
        /// <returns>enum value</returns>
        private JSON_enums.sexEnum GetGenderAsEnum(string gender) {
            // Null stays null through the null-conditional call and then reaches the default
            // branch. Otherwise surrounding spaces and case are removed, so " Weiblich " becomes
            // "weiblich" and maps to W.
            gender = gender?.Trim().ToLower();

            switch (gender) {
                case "männlich":
                    return JSON_enums.sexEnum.M;
                case "weiblich":
                    return JSON_enums.sexEnum.W;
                case "divers":
                    return JSON_enums.sexEnum.D;
                case "unbestimmt":
                    return JSON_enums.sexEnum.X;
                // Any text outside the four German words, including an empty string or an English
                // word such as "male", yields U rather than throwing.
                default:
                    return JSON_enums.sexEnum.U;
            }
        }
    }
}
