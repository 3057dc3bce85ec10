/*
 * Describes one billing line of an order (chapter, item ID and name, a count and a price) and is
 * kept in JSON_fulldata.full_accounting.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail {
    using System;

    public class JSON_accounting {
        private string accounting_Chapter;
        private string accounting_ID;
        private string accounting_IDName;
        private Int32 accounting_IDCount;
        private Int32 accounting_IDPrice;
        private string accounting_IDPriceStr;
        private string accounting_AddInfo;
        public string acc_Chapter { get => accounting_Chapter; set => accounting_Chapter = value; }
        public string acc_ID { get => accounting_ID; set => accounting_ID = value; }
        public string acc_IDName { get => accounting_IDName; set => accounting_IDName = value; }
        public int acc_IDCount { get => accounting_IDCount; set => accounting_IDCount = value; }
        /// <summary>
        /// acc_IDPrice and acc_IDPriceStr are stored independently. Setting one never updates the
        /// other, so a writer must fill both if readers use either.
        /// </summary>
        public int acc_IDPrice { get => accounting_IDPrice; set => accounting_IDPrice = value; }
        public string acc_IDPriceStr { get => accounting_IDPriceStr; set => accounting_IDPriceStr = value; }
        public string acc_AddInfo { get => accounting_AddInfo; set => accounting_AddInfo = value; }
    }
}
