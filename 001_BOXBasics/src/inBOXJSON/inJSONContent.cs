/*
 * Keeps one inbound order document in memory, following the same pattern as JSONContent.
 * SetNewData, LoadJSON or setFullData fills the single field, SetHeadData, SetPrbData and
 * SetContData replace its sections, and getJSON or getFullData hand it out. main_uniqueCustID is
 * recomputed by SetHeadData, getFullData and setFullData, but not by getJSON. setUniqueJobID
 * builds a job ID from tokens.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BOXBasics.inBOXJSON
{
    public class inJSONContent
    {
        /// <summary>
        /// The one document every method works on; it stays null until SetNewData, LoadJSON or
        /// setFullData assigns it.
        /// </summary>
        private BOXBasics.inBOXJSON.JSON_datadetail.inJSON_fulldata JSFull;

        /// <summary>
        /// Serializes the document as it stands, without recomputing main_uniqueCustID. Returns 200
        /// on success and 500 when serialization throws.
        /// </summary>
        public int getJSON(ref string JSONDoc, string Version)
        {
            try
            {                
                JSONDoc = JsonConvert.SerializeObject(JSFull);
                return 200;
            }
            catch
            {
                return 500;
            }
        }

        /// <summary>
        /// Returns 200 after replacing the held document, or 500 on a parse exception, leaving the
        /// previous document in place.
        /// </summary>
        public int LoadJSON(string JSONDoc, string Version)
        {
            try
            {
                JSFull = JsonConvert.DeserializeObject<BOXBasics.inBOXJSON.JSON_datadetail.inJSON_fulldata>(JSONDoc);
                return 200;
            }
            catch
            {
                return 500;
            }
        }

        /// <summary>
        /// Replaces any held document with an empty one stamped with the local time zone ID. Unlike
        /// JSONContent.SetNewData, it sets neither the active flag nor a validity date.
        /// </summary>
        public bool SetNewData(int? validTill)
        {
            JSFull = new BOXBasics.inBOXJSON.JSON_datadetail.inJSON_fulldata();
            JSFull.full_timezoneStr = TimeZoneInfo.Local.Id;
            return true;
        }

        public bool SetHeadData(JSONDefinition.JSON_maindetail jSON_Maindetail, bool setuniqueCust = true)
        {
            if (JSFull == null)
            {
                return false;
            }
            JSFull.full_maindetail = jSON_Maindetail;
            SetUniqueCustomerId(setuniqueCust);
            return true;
        }

        public bool SetPrbData(List<JSONDefinition.JSON_datadetail.JSON_samples> jSON_Samples)
        {
            if (JSFull == null)
            {
                return false;
            }
            JSFull.full_samples = jSON_Samples;
            return true;
        }

        public bool SetContData(List<BOXBasics.inBOXJSON.JSON_datadetail.inJSON_orderContent> jSON_Content)
        {
            if (JSFull == null)
            {
                return false;
            }
            JSFull.full_OrderContents = jSON_Content;
            return true;
        }


        /// <summary>
        /// Returns the held object itself after recomputing the unique customer ID, unless
        /// setuniqueCust is false.
        /// </summary>
        public BOXBasics.inBOXJSON.JSON_datadetail.inJSON_fulldata getFullData(bool setuniqueCust = true)
        {
            SetUniqueCustomerId(setuniqueCust);
            return JSFull;
        }

        public bool setFullData(BOXBasics.inBOXJSON.JSON_datadetail.inJSON_fulldata jFulldata, bool setuniqueCust = true)
        {
            try
            {
                JSFull = jFulldata;
                SetUniqueCustomerId(setuniqueCust);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool setLabSubID(String subLabID)
        {
            try
            {
                JSFull.full_maindetail.main_OriginSubID = subLabID;
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Hilfsfunktion um setzen der "uniqueCustID"
        private void SetUniqueCustomerId(bool setuniqueCust)
        {
            // Same rule as JSONContent: main_OriginID alone without a customer, otherwise origin,
            // cust_ID and cust_statID joined by underscores.
            if (!setuniqueCust || JSFull?.full_maindetail == null)
            {
                return;
            }
            if (JSFull.full_maindetail.main_customer == null)
            {
                JSFull.full_maindetail.main_uniqueCustID = JSFull.full_maindetail.main_OriginID;
                return;
            }
            JSFull.full_maindetail.main_uniqueCustID = JSFull.full_maindetail.main_OriginID + "_" + JSFull.full_maindetail.main_customer.cust_ID + "_" + JSFull.full_maindetail.main_customer.cust_statID;
            return;
        }


        #region SONSTIGE
        /// <summary>
        /// Same token scheme as JSONContent.setUniqueJobID, except that #aufDate reads
        /// main_aufDate.Value. A missing date therefore throws into the catch, and the literal
        /// "#aufDate" is appended.
        /// </summary>
        public void setUniqueJobID(List<string> Content)
        {
            if (Content == null)
            {
                JSFull.full_maindetail.main_uniqueJobID = JSFull.full_maindetail.main_AuftragsID;
            }
            else
            {
                String jContent = "";
                foreach (string c in Content)
                {
                    try
                    {
                        if (c.StartsWith("#"))
                        {
                            switch (c)
                            {
                                case "#AuftragsID":
                                    jContent += JSFull.full_maindetail.main_AuftragsID;
                                    break;
                                case "#aufDate":
                                    jContent += JSFull.full_maindetail.main_aufDate.Value.ToString("yyyyMMdd");
                                    break;
                                case "#customerID":
                                    jContent += JSFull.full_maindetail.main_customer.cust_ID;
                                    break;
                            }
                        }
                        else
                        {
                            jContent += c.Substring(1);
                        }
                    }
                    catch
                    {
                        jContent += c;
                    }
                }
                JSFull.full_maindetail.main_uniqueJobID = jContent;
            }
        } 
        #endregion
    }
}
