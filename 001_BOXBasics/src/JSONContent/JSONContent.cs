/*
 * Holds one order document in memory and converts it to and from JSON text. SetNewData, LoadJSON
 * or setFullData fills the single field. The Set… methods replace its sections, and getJSON or
 * getFullData hand it back out after recomputing main_uniqueCustID. executeGWRules runs rule lists
 * against the document. Conditions read fields through getContent, which maps a "prefix.property"
 * name to the header, its customer or patient, or one sample, single content or accounting item.
 * Rules that match write through setContent, and each successful write adds a TRANSFORM protocol
 * entry. SetHeadData through SetPathogens return false until a document exists.
 */
using GraphQL;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BOXBasics.JSONContent
{
    public class JSONContent
    {
        /// <summary>
        /// The one document every method reads or changes; it stays null until SetNewData, LoadJSON
        /// or setFullData assigns it.
        /// </summary>
        private BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata JSBefFull;

        /// <summary>
        /// Returns 200 with JSONDoc set to the serialized document, or 500 when anything in the try
        /// throws, leaving JSONDoc as the caller passed it.
        /// </summary>
        public int getJSON(ref string JSONDoc, string Version)
        {
            try
            {
                // Recomputed right before serialization so the text carries a main_uniqueCustID
                // that matches the current origin and customer data.
                SetUniqueCustomerId(true);
                JSONDoc = JsonConvert.SerializeObject(JSBefFull);
                return 200;
            }
            catch
            {
                return 500;
            }           
        }

        /// <summary>
        /// Replaces the held document with the parsed one and returns 200; on a parse exception it
        /// returns 500 and the previous document stays in place, because the assignment never
        /// happens.
        /// </summary>
        public int LoadJSON(string JSONDoc, string Version)
        {
            try
            {
                JSBefFull = JsonConvert.DeserializeObject<BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata>(JSONDoc);
                return 200;
            }
            catch (Exception)
            {
                return 500;
            }
        }

        /// <summary>
        /// Discards any held document and starts an empty one stamped with the local time zone ID
        /// and marked active. A validTill of 30 sets the validity to the current local time plus 30
        /// days, and null leaves it unset. Always returns true.
        /// </summary>
        public bool SetNewData(int? validTill)
        {
            JSBefFull = new BOXBasics.JSONDefinition.JSON_datadetail.JSON_fulldata();
            JSBefFull.full_timezoneStr = TimeZoneInfo.Local.Id;
            JSBefFull.full_isActive = true;
            if (validTill != null)
            {
                JSBefFull.full_reportValidTill = DateTime.Now.AddDays((int)validTill);
            }
            return true;
        }

        /// <summary>
        /// Installs the header and, unless setuniqueCust is false, derives main_uniqueCustID from
        /// it at once.
        /// </summary>
        public bool SetHeadData(JSONDefinition.JSON_maindetail jSON_Maindetail, bool setuniqueCust = true)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            JSBefFull.full_maindetail = jSON_Maindetail;
            SetUniqueCustomerId(setuniqueCust);
            return true;
        }

        public bool SetPrbData(List<JSONDefinition.JSON_datadetail.JSON_samples> jSON_Samples)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            JSBefFull.full_samples = jSON_Samples;            
            return true;
        }

        public bool SetContData(List<JSONDefinition.JSON_datadetail.JSON_snglcontent> jSON_Content)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            JSBefFull.full_singlecont = jSON_Content;
            return true;
        }

        /// <summary>
        /// Gives every incoming protocol entry a fresh GUID, replacing any ID it arrived with, and
        /// then stores the list; a null list is stored as null without error.
        /// </summary>
        public bool SetProtData(List<JSONDefinition.JSON_datadetail.JSON_protocol> jSON_Prot)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            foreach(var p in jSON_Prot ?? Enumerable.Empty<JSONDefinition.JSON_datadetail.JSON_protocol>())
            {
                p.prot_ID = Guid.NewGuid();
            }

            JSBefFull.full_protocoll = jSON_Prot;
            return true;
        }

        /// <summary>
        /// Gives every routing entry a fresh GUID before storing, the same way SetProtData treats
        /// protocol entries; a null list is stored as null.
        /// </summary>
        public bool SetRouteData(List<JSONDefinition.JSON_datadetail.JSON_routing> jSON_Route)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            foreach (var r in jSON_Route ?? Enumerable.Empty<JSONDefinition.JSON_datadetail.JSON_routing>())
            {
                r.route_id = Guid.NewGuid();
            }
            JSBefFull.full_routing = jSON_Route;            
            return true;
        }

        public bool SetAccData(List<JSONDefinition.JSON_datadetail.JSON_accounting> jSON_Acc)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            JSBefFull.full_accounting = jSON_Acc;            
            return true;
        }

        public bool SetSpecialField(JSONDefinition.JSON_datadetail.JSON_SpecialField jSpecial)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            JSBefFull.full_specialField = jSpecial;            
            return true;
        }
        
        public bool SetPathogens(List<JSONDefinition.JSON_datadetail.JSON_pathogens> jPathogens)
        {
            if (JSBefFull == null)
            {
                return false;
            }
            JSBefFull.full_pathogens = jPathogens;
            return true;
        }



        /// <summary>
        /// Returns the held object itself, so later changes by the caller act on this document. The
        /// unique customer ID is recomputed first unless setuniqueCust is false.
        /// </summary>
        public JSONDefinition.JSON_datadetail.JSON_fulldata getFullData(bool setuniqueCust = true)
        {
            SetUniqueCustomerId(setuniqueCust);
            return JSBefFull;
        }

        /// <summary>
        /// Adopts the caller's object as the held document; the new document stays assigned even
        /// when recomputing the customer ID throws and false is returned.
        /// </summary>
        public bool setFullData(JSONDefinition.JSON_datadetail.JSON_fulldata jFulldata, bool setuniqueCust = true)
        {
            try
            {
                JSBefFull = jFulldata;
                SetUniqueCustomerId(setuniqueCust);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false instead of throwing when there is no document or no header to write the
        /// sub ID into.
        /// </summary>
        public bool setLabSubID(string subLabID)
        {
            try
            {
                JSBefFull.full_maindetail.main_OriginSubID = subLabID;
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
            // Does nothing when disabled or when there is no header. Without a customer, the ID is
            // main_OriginID alone. Otherwise origin, cust_ID and cust_statID are joined by
            // underscores, e.g. "L1", "4711" and "02" give "L1_4711_02".
            if (!setuniqueCust || JSBefFull?.full_maindetail == null)
            {
                return;
            }
            if (JSBefFull.full_maindetail.main_customer == null)
            {
                JSBefFull.full_maindetail.main_uniqueCustID = JSBefFull.full_maindetail.main_OriginID;
                return;
            }
            JSBefFull.full_maindetail.main_uniqueCustID = JSBefFull.full_maindetail.main_OriginID + "_" + JSBefFull.full_maindetail.main_customer.cust_ID + "_" + JSBefFull.full_maindetail.main_customer.cust_statID;
            return;
        }

        #region SONSTIGE


        /// <summary>
        /// Builds main_uniqueJobID from a token list, or copies main_AuftragsID when the list is
        /// null. Tokens starting with "#" are placeholders for header values; any other "#" token
        /// adds nothing. Other tokens are literals whose first character is dropped. For example,
        /// ["#AuftragsID", "_01"] with order "123" gives "12301". Needs a document with a header.
        /// </summary>
        public void setUniqueJobID(List<string> Content)
        {
            if (Content == null)
            {
                JSBefFull.full_maindetail.main_uniqueJobID = JSBefFull.full_maindetail.main_AuftragsID;
            }
            else
            {
                String jContent = "";
                foreach(string c in Content)
                {
                    try
                    {
                        // A null token throws here and falls to the catch, which adds nothing for
                        // it.
                        if (c.StartsWith("#"))
                        {
                            switch (c)
                            {
                                case "#AuftragsID":
                                    jContent += JSBefFull.full_maindetail.main_AuftragsID;
                                    break;
                                case "#aufDate":
                                    // A missing order date adds nothing instead of failing.
                                    jContent += JSBefFull.full_maindetail.main_aufDate?.ToString("yyyyMMdd");
                                    break;
                                case "#customerID":
                                    jContent += JSBefFull.full_maindetail.main_customer.cust_ID;
                                    break;
                            }                            
                        }
                        else
                        {
                            // Dropping the first character means a one-character literal adds
                            // nothing. An empty token throws and ends in the catch, also adding
                            // nothing.
                            jContent += c.Substring(1);
                        }
                    }
                    catch
                    {
                        // Any failure, such as a missing customer for "#customerID", appends the
                        // raw token instead, so the job ID would contain "#customerID" itself.
                        jContent += c;
                    }
                }
                JSBefFull.full_maindetail.main_uniqueJobID = jContent;
            }



            #endregion

        }

        /// <summary>
        /// Applies each rule whose customer is empty or equals the document's cust_ID. Item matches
        /// are collected first, then the conditions are checked once with no item in scope. The
        /// rule is skipped when neither gives a match. Otherwise every follow is written at header
        /// level when that check passed, and to each matched item. Rules run in list order, so
        /// later rules see values written by earlier ones.
        /// </summary>
        public void executeGWRules(List<GWClientDefinition.GWClient_datadetail.GWClient_Rules> gwRules)
        {            
            if (gwRules == null)
                return;

            // Requires a header with a customer; only a null gwRules list returns before this
            // read.
            string fullID = JSBefFull.full_maindetail.main_customer.cust_ID;

            foreach (var jrule in gwRules)
            {
                if (!String.IsNullOrEmpty(jrule.customer) && jrule.customer != fullID)
                    continue;

                bool ruleCompleted = false;
                List<JSONDefinition.JSON_datadetail.JSON_snglcontent> foundContents = new List<JSONDefinition.JSON_datadetail.JSON_snglcontent> { };
                List<JSONDefinition.JSON_datadetail.JSON_samples> foundSamples = new List<JSONDefinition.JSON_datadetail.JSON_samples> { };
                List<JSONDefinition.JSON_datadetail.JSON_accounting> foundAcc = new List<JSONDefinition.JSON_datadetail.JSON_accounting> { };
                bool findContents=false;
                bool findSamples=false;
                bool findAcc=false;
                // Only the text before the first dot decides which list a condition refers to, and
                // both the full_… and JSON_… prefixes count. Header, customer and patient
                // conditions mark no list, so a rule with only such conditions collects no items.
                foreach (var jcondition in jrule.conditions)
                {
                    if (jcondition.ContentName.Split(".")[0] == "full_singlecont" || jcondition.ContentName.Split(".")[0] == "JSON_snglcontent")
                    {
                        findContents=true;
                    }
                    else if (jcondition.ContentName.Split(".")[0] == "full_samples" || jcondition.ContentName.Split(".")[0] == "JSON_samples")
                    {
                        findSamples=true;
                    }
                    else if (jcondition.ContentName.Split(".")[0] == "full_accounting" || jcondition.ContentName.Split(".")[0] == "JSON_accounting")
                    {
                        findAcc = true;
                    }

                }
                bool condeqs = false;

                if (findContents)
                {
                    foreach (var content in JSBefFull.full_singlecont)
                    {
                        condeqs = false;
                        // An item matches only if every condition holds with that item in scope.
                        // Conditions naming another list read a null item and give "", so they
                        // hold only when they expect "" or "*". A rule with no conditions matches
                        // no item, because condeqs stays false.
                        foreach (var jcondition in jrule.conditions)
                        {
                            if (jcondition.ContentOldContent == "*")
                                condeqs = true;
                            else
                                condeqs = (jcondition.ContentOldContent == getContent(JSBefFull, content, null, null, jcondition.ContentName, false).ToString());
                            if (!condeqs)
                                break;
                        }
                        if (condeqs)
                            foundContents.Add(content);
                    }
                }

                // Samples and accounting items are scanned only when their list exists; a null
                // list just leaves no matches.
                if (findSamples && JSBefFull.full_samples != null)
                {
                    foreach (var sample in JSBefFull.full_samples)
                    {
                        condeqs = false;
                        foreach (var jcondition in jrule.conditions)
                        {
                            if (jcondition.ContentOldContent == "*")
                                condeqs = true;
                            else
                                condeqs = (jcondition.ContentOldContent == getContent(JSBefFull, null, sample, null, jcondition.ContentName, false).ToString());
                            if (!condeqs)
                                break;
                        }
                        if (condeqs)
                            foundSamples.Add(sample);
                    }
                }

                if (findAcc && JSBefFull.full_accounting != null)
                {
                    foreach (var acc in JSBefFull.full_accounting)
                    {
                        condeqs = false;
                        foreach (var jcondition in jrule.conditions)
                        {
                            if (jcondition.ContentOldContent == "*")
                                condeqs = true;
                            else
                                condeqs = (jcondition.ContentOldContent == getContent(JSBefFull, null, null, acc, jcondition.ContentName, false).ToString());
                            if (!condeqs)
                                break;
                        }
                        if (condeqs)
                            foundAcc.Add(acc);
                    }
                }


                condeqs = false;
                // Checks the conditions with no item in scope. Header, customer and patient fields
                // are read as usual, while item-prefixed fields read as "". A rule with item
                // conditions therefore completes only when those expect "*" or "", and a rule with
                // no conditions never completes.
                foreach (var jcondition in jrule.conditions)
                {
                    if (jcondition.ContentOldContent == "*")
                        ruleCompleted = true;
                    else
                        ruleCompleted = (jcondition.ContentOldContent == getContent(JSBefFull, null, null, null, jcondition.ContentName, false).ToString());
                    if (!ruleCompleted)
                        break;
                }

                // Wenn nix gefunden wird und die Regel auch nicht zutrifft, machen wir nix und springen zur nächsten Regel
                if (!ruleCompleted && foundContents.Count <= 0 && foundSamples.Count <= 0 && foundAcc.Count <= 0)
                    continue;


                foreach (var jfollow in jrule.follows)
                {
                    // setContent strips the "|#|" markers and may apply a factor through the ref,
                    // so every target starts again from the follow's own value.
                    String jfcontent = jfollow.ContentNewContent;
                    String oldField;
                    // Writing with no item in scope only works for header, customer or patient
                    // targets. An item-prefixed target returns false here, so nothing is logged
                    // for it.
                    if (ruleCompleted)
                    {
                        if (setContent(JSBefFull, null, null, null, jfollow.ContentName, ref jfcontent, out oldField, jfollow.Factor))
                        {
                            // One protocol entry per successful write, holding the rule ID and
                            // name, the field, and the old and new text; full_protocoll must
                            // already be a list for this to work.
                            JSBefFull.full_protocoll.Add(new JSONDefinition.JSON_datadetail.JSON_protocol
                            {
                                prot_ID = Guid.NewGuid(),
                                prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                prot_type = JSONDefinition.JSON_enums.protocolTypes.TRANSFORM,
                                prot_time = DateTime.Now,
                                prot_info = String.Format("Importregel {0} ({1}) {2} OLD: {3} NEW: {4}", jrule.id, jrule.name, jfollow.ContentName, oldField, jfcontent)
                            });
                        }
                    }

                    if (foundContents.Count > 0)                    
                    {
                        foreach(var fcont in foundContents)
                        {
                            jfcontent = jfollow.ContentNewContent;
                            // A follow whose target names a different list than this item finds no
                            // item to write, returns false and adds no protocol entry.
                            if (setContent(JSBefFull, fcont, null, null, jfollow.ContentName, ref jfcontent, out oldField, jfollow.Factor))
                            {
                                JSBefFull.full_protocoll.Add(new JSONDefinition.JSON_datadetail.JSON_protocol
                                {
                                    prot_ID = Guid.NewGuid(),
                                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                    prot_type = JSONDefinition.JSON_enums.protocolTypes.TRANSFORM,
                                    prot_time = DateTime.Now,
                                    prot_info = String.Format("Importregel {0} ({1}) {2} OLD: {3} NEW: {4}", jrule.id, jrule.name, jfollow.ContentName, oldField, jfcontent)
                                });
                            }
                        }
                    }
                    if (foundSamples.Count > 0)
                    {
                        foreach (var fsample in foundSamples)
                        {
                            jfcontent = jfollow.ContentNewContent;
                            if (setContent(JSBefFull, null, fsample, null, jfollow.ContentName, ref jfcontent, out oldField, jfollow.Factor))
                            {
                                JSBefFull.full_protocoll.Add(new JSONDefinition.JSON_datadetail.JSON_protocol
                                {
                                    prot_ID = Guid.NewGuid(),
                                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                    prot_type = JSONDefinition.JSON_enums.protocolTypes.TRANSFORM,
                                    prot_time = DateTime.Now,
                                    prot_info = String.Format("Importregel {0} ({1}) {2} OLD: {3} NEW: {4}", jrule.id, jrule.name, jfollow.ContentName, oldField, jfcontent)
                                });
                            }
                        }
                    }
                    if (foundAcc.Count > 0)
                    {
                        foreach (var facc in foundAcc)
                        {
                            jfcontent = jfollow.ContentNewContent;
                            if (setContent(JSBefFull, null, null, facc, jfollow.ContentName, ref jfcontent, out oldField, jfollow.Factor))
                            {
                                JSBefFull.full_protocoll.Add(new JSONDefinition.JSON_datadetail.JSON_protocol
                                {
                                    prot_ID = Guid.NewGuid(),
                                    prot_outSys = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss tt"),
                                    prot_type = JSONDefinition.JSON_enums.protocolTypes.TRANSFORM,
                                    prot_time = DateTime.Now,
                                    prot_info = String.Format("Importregel {0} ({1}) {2} OLD: {3} NEW: {4}", jrule.id, jrule.name, jfollow.ContentName, oldField, jfcontent)
                                });
                            }
                        }
                    }
                    
                }
            }

        }

        /// <summary>
        /// Reads one property named "prefix.property", where the prefix picks the header, its
        /// customer or patient, or the item passed in. A name without exactly one dot, an unknown
        /// prefix, a missing object or a null value gives "", or null when returnNull is set. For
        /// example, "full_samples.sample_ID" with no sample gives "".
        /// </summary>
        private object getContent(JSONDefinition.JSON_datadetail.JSON_fulldata jCont, JSONDefinition.JSON_datadetail.JSON_snglcontent jSngl, JSONDefinition.JSON_datadetail.JSON_samples jSample, JSONDefinition.JSON_datadetail.JSON_accounting jAcc, string jField, bool returnNull = false)
        {
            if (jField?.Split(".").Length != 2)
                return returnNull ? null : "";

            // Both prefix styles map to the same objects, so "full_maindetail.x" and
            // "JSON_maindetail.x" read the same field.
            var types = new Dictionary<string, object>
            {
                { "JSON_maindetail", jCont.full_maindetail },
                { "JSON_customer", jCont.full_maindetail?.main_customer },
                { "JSON_patient", jCont.full_maindetail?.main_patient },
                { "JSON_samples", jSample },
                { "JSON_snglcontent", jSngl },
                { "JSON_accounting", jAcc },
                { "full_maindetail", jCont.full_maindetail },
                { "main_customer", jCont.full_maindetail?.main_customer },
                { "main_patient", jCont.full_maindetail?.main_patient },
                { "full_samples", jSample },
                { "full_singlecont", jSngl },
                { "full_accounting", jAcc }
            };

            if (!types.TryGetValue(jField.Split(".")[0], out object obj))
                return returnNull ? null : "";

            var propVal = obj == null ? null : obj.GetPropertyValue(jField.Split(".")[1]);
            if (propVal == null)
                return returnNull ? null : "";

            return propVal;
        }

        /// <summary>
        /// Writes one field named "prefix.property" and returns whether the write went through.
        /// oldContent receives the field's prior text. newContent comes back through the ref with
        /// the "|#|" markers removed and any factor applied, which is the text the caller logs.
        /// </summary>
        private bool setContent(JSONDefinition.JSON_datadetail.JSON_fulldata jCont, JSONDefinition.JSON_datadetail.JSON_snglcontent jSngl, JSONDefinition.JSON_datadetail.JSON_samples jSample, JSONDefinition.JSON_datadetail.JSON_accounting jAcc, string jField, ref string newContent, out string oldContent, float? Factor)
        {
            if (jField?.Split(".").Length != 2)
            {
                oldContent = "";
                return false;
            }

            // A leading marker puts the new text after the old value and a trailing one puts it
            // before, e.g. old "ABC" with "|#|-1" gives "ABC-1". With markers at both ends,
            // appending wins.
            bool append = newContent.StartsWith("|#|");
            bool prepend = newContent.EndsWith("|#|");

            newContent = newContent.Replace("|#|", "");
            
            // Read before anything changes, so the protocol shows the value as it was; an empty or
            // unknown field reads as "".
            oldContent = getContent(jCont, jSngl, jSample, jAcc, jField).ToString();

            // With a factor, newContent stops being a value and becomes the number of decimals.
            // For example, old "2.5", factor 2 and newContent "1" format 5 with "N1" as "5.0",
            // with the separator from the current culture. An empty newContent means no decimals.
            if (Factor != null)
            {
                Single.TryParse(oldContent, out float num);
                // When the old value is zero or does not parse, scaling is skipped and newContent
                // is written as given.
                if (num != 0)                
                    newContent = (num * (float)Factor).ToString("N" + (newContent=="" ? "0" : newContent));                
            }


            string[] newContParts = newContent?.Split(".");
            Object newCont = null;
            // A value of the form "prefix.property" is treated as a field reference and replaced
            // by that field's current value, kept as it is when it names no field (a scaled "5.0").
            if (newContParts.Length == 2)
            {
                newCont = getContent(jCont, jSngl, jSample, jAcc, newContent, true)?.ToString();
            }
            if (newCont == null)
                newCont = newContent;

            // The markers work on the resolved value, so an appended field reference adds that
            // field's current text to the old value.
            if (append)
                newCont = oldContent + newCont;
            else if (prepend)
                newCont = newCont + oldContent;


            // Folds the full_… and main_… prefixes into their JSON_… names, so the write switch
            // below needs only one case per object.
            switch (jField.Split(".")[0])
            {
                case "full_maindetail":
                    jField = "JSON_maindetail." + jField.Split(".")[1];
                    break;
                case "main_customer":
                    jField = "JSON_customer." + jField.Split(".")[1];
                    break;
                case "main_patient":
                    jField = "JSON_patient." + jField.Split(".")[1];
                    break;
                case "full_samples":
                    jField = "JSON_samples." + jField.Split(".")[1];
                    break;
                case "full_singlecont":
                    jField = "JSON_snglcontent." + jField.Split(".")[1];
                    break;
                case "full_accounting":
                    jField = "JSON_accounting." + jField.Split(".")[1];
                    break;
            }


            bool setSuccess = false;
            switch (jField.Split(".")[0])
            {
                // Header writes try four ways in turn and stop at the first that SetValue accepts:
                // conversion to the nullable property's underlying type, the plain string, an int
                // parse, and a bool parse. For a non-nullable property GetUnderlyingType gives
                // null, so the first attempt throws and only the fallbacks can set it. When all
                // four fail, false is returned.
                case "JSON_maindetail":
                    try
                    {
                        newCont = Convert.ChangeType(newCont, Nullable.GetUnderlyingType(JSBefFull.full_maindetail.GetType().GetProperty(jField.Split(".")[1]).PropertyType));
                        JSBefFull.full_maindetail.GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_maindetail, newCont);
                        setSuccess = true;
                    }
                    catch
                    {
                        try
                        {
                            newCont = (String)newCont;                            
                            JSBefFull.full_maindetail.GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_maindetail, newCont);
                            setSuccess = true;
                        }
                        catch
                        {
                            try
                            {
                                newCont = Int32.Parse((String)newCont);
                                JSBefFull.full_maindetail.GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_maindetail, newCont);
                                setSuccess = true;
                            }
                            catch
                            {
                                try
                                {
                                    newCont = Boolean.Parse((String)newCont);
                                    JSBefFull.full_maindetail.GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_maindetail, newCont);
                                    setSuccess = true;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    break;
                // Customer and patient writes try the nullable conversion and otherwise pass the
                // text as it is. A failing SetValue is not caught here, so it leaves the method as
                // an exception rather than returning false.
                case "JSON_customer":
                    try
                    {
                        newCont = Convert.ChangeType(newCont, Nullable.GetUnderlyingType(JSBefFull.full_maindetail.main_customer.GetType().GetProperty(jField.Split(".")[1]).PropertyType));
                    }
                    catch
                    {
                        newCont = (String)newCont;
                    }
                    JSBefFull.full_maindetail.main_customer.GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_maindetail.main_customer, newCont);
                    setSuccess = true;
                    break;
                case "JSON_patient":
                    try
                    {
                        newCont = Convert.ChangeType(newCont, Nullable.GetUnderlyingType(JSBefFull.full_maindetail.main_patient.GetType().GetProperty(jField.Split(".")[1]).PropertyType));
                    }
                    catch
                    {
                        newCont = (String)newCont;
                    }
                    JSBefFull.full_maindetail.main_patient.GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_maindetail.main_patient, newCont);
                    setSuccess = true;
                    break;
                case "JSON_samples":
                    if (jSample != null)
                    {
                        for (int i = 0; i < JSBefFull.full_samples.Count; i++)
                        {
                            // The sample is found again in full_samples by sample_ID, or by
                            // sample_Index when the stored sample has no ID, and only the first
                            // match is written.
                            if ((JSBefFull.full_samples[i].sample_ID != null && JSBefFull.full_samples[i].sample_ID == jSample.sample_ID)
                                || (JSBefFull.full_samples[i].sample_ID == null && JSBefFull.full_samples[i].sample_Index == jSample.sample_Index))
                            {
                                try
                                {
                                    newCont = Convert.ChangeType(newCont, Nullable.GetUnderlyingType(JSBefFull.full_samples[i].GetType().GetProperty(jField.Split(".")[1]).PropertyType));
                                }
                                catch
                                {
                                    newCont = (String)newCont;
                                }
                                JSBefFull.full_samples[i].GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_samples[i], newCont);
                                setSuccess = true;
                                break;
                            }
                        }
                    }
                    break;
                case "JSON_snglcontent":
                    if (jSngl != null)
                    {
                        for (int i = 0; i < JSBefFull.full_singlecont.Count; i++)
                        {
                            // Contents are matched by reference, so only the very object collected
                            // during matching is changed; another object with equal values does
                            // not count.
                            if (JSBefFull.full_singlecont[i] == jSngl)
                            {
                                try
                                {
                                    try
                                    {
                                        newCont = Convert.ChangeType(newCont, Nullable.GetUnderlyingType(JSBefFull.full_singlecont[i].GetType().GetProperty(jField.Split(".")[1]).PropertyType));
                                    }
                                    catch
                                    {
                                        newCont = (String)newCont;
                                    }
                                    JSBefFull.full_singlecont[i].GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_singlecont[i], newCont);
                                    setSuccess = true;
                                    break;
                                }
                                catch
                                {
                                    // If setting the converted or raw value fails, int and then
                                    // bool parsing are tried, the same fallbacks the header uses.
                                    try
                                    {
                                        newCont = Int32.Parse((String)newCont);
                                        JSBefFull.full_singlecont[i].GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_singlecont[i], newCont);
                                        setSuccess = true;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            newCont = Boolean.Parse((String)newCont);
                                            JSBefFull.full_singlecont[i].GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_singlecont[i], newCont);
                                            setSuccess = true;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "JSON_accounting":
                    if (jAcc != null)
                    {
                        for (int i = 0; i < JSBefFull.full_accounting.Count; i++)
                        {
                            // Accounting items are matched by reference as well. Unlike contents,
                            // a failing SetValue here is not caught.
                            if (JSBefFull.full_accounting[i] == jAcc)
                            {
                                try
                                {
                                    newCont = Convert.ChangeType(newCont, Nullable.GetUnderlyingType(JSBefFull.full_accounting[i].GetType().GetProperty(jField.Split(".")[1]).PropertyType));
                                }
                                catch
                                {
                                    newCont = (String)newCont;
                                }
                                JSBefFull.full_accounting[i].GetType().GetProperty(jField.Split(".")[1]).SetValue(JSBefFull.full_accounting[i], newCont);
                                setSuccess = true;
                                break;
                            }
                        }
                    }
                    break;
            }

            // False when the target item was not found or every conversion failed; the caller then
            // writes no protocol entry.
            return setSuccess;
        }

    }
}
