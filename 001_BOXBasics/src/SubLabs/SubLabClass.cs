/*
 * Describes one sub-lab of a laboratory: its two Guids, name, printed address and contact block,
 * logo and a set of LDT-named strings. It is the element type of Synk_fulldata.subLabClasses.
 * Every property except CorporateLawInformation wraps a private int_ field;
 * CorporateLawInformation is an auto-property with the same plain get and set behavior. No value
 * is validated or derived.
 */
using System;

namespace BOXBasics.SubLabs {
    public class SubLabClass {
        private Guid int_LabID;
        private Guid int_subLabGuid;
        private string int_subLabName;
        private string int_PrintName;
        private string int_PrintStreet;
        private string int_PrintStreetNr;
        private string int_PrintAddedAddress;
        private string int_PrintPostCode;
        private string int_PrintCity;
        private string int_PrintCountry;
        private string int_Tel;
        private string int_Fax;
        private string int_Mail;
        private string int_Web;
        private string int_PrintAddressFieldLine;
        private string int_Logo;
        private string int_LDT8300;
        private string int_LDT8320;
        private string int_LDT8321;
        private string int_LDT8322;
        private string int_LDT8323;

        /// <summary>
        /// Both Guids default to Guid.Empty, so an instance whose IDs were never assigned still
        /// yields a value rather than null. LabID and subLabGuid are independent, and nothing links
        /// them.
        /// </summary>
        public Guid LabID { get => int_LabID; set => int_LabID = value; }
        public Guid subLabGuid { get => int_subLabGuid; set => int_subLabGuid = value; }
        public string subLabName { get => int_subLabName; set => int_subLabName = value; }
        public string PrintName { get => int_PrintName; set => int_PrintName = value; }
        public string PrintStreet { get => int_PrintStreet; set => int_PrintStreet = value; }
        public string PrintStreetNr { get => int_PrintStreetNr; set => int_PrintStreetNr = value; }
        public string PrintAddedAddress { get => int_PrintAddedAddress; set => int_PrintAddedAddress = value; }
        public string PrintPostCode { get => int_PrintPostCode; set => int_PrintPostCode = value; }
        public string PrintCity { get => int_PrintCity; set => int_PrintCity = value; }
        public string PrintCountry { get => int_PrintCountry; set => int_PrintCountry = value; }
        public string Tel { get => int_Tel; set => int_Tel = value; }
        public string Fax { get => int_Fax; set => int_Fax = value; }
        public string Mail { get => int_Mail; set => int_Mail = value; }
        public string Web { get => int_Web; set => int_Web = value; }
        /// <summary>
        /// PrintAddressFieldLine is its own string. It is not assembled from PrintName, PrintStreet
        /// or the other address parts.
        /// </summary>
        public string PrintAddressFieldLine { get => int_PrintAddressFieldLine; set => int_PrintAddressFieldLine = value; }
        public string CorporateLawInformation { get; set; }
        /// <summary>
        /// Logo is stored as a plain string; this class neither loads nor checks it.
        /// </summary>
        public string Logo { get => int_Logo; set => int_Logo = value; }
        public string LDT8300 { get => int_LDT8300; set => int_LDT8300 = value; }
        public string LDT8320 { get => int_LDT8320; set => int_LDT8320 = value; }
        public string LDT8321 { get => int_LDT8321; set => int_LDT8321 = value; }
        public string LDT8322 { get => int_LDT8322; set => int_LDT8322 = value; }
        public string LDT8323 { get => int_LDT8323; set => int_LDT8323 = value; }
    }
}
