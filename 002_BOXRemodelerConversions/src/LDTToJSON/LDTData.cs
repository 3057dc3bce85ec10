/*
 * Gathers the values parsed from an LDT message into JSON_fulldata reports and turns them into
 * JSONContent. Each setLDTContentMain call names a root and a property, and the value goes to the
 * report, list item or sub-object being filled. When a list's opening property is set again, a new
 * report or list item starts; openers tracks this per list by identity. setProperties remembers
 * what was set on each object, so a repeated text is appended. Once all values are in,
 * getContentData or GetJSONContents build the output.
 */
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BOXRemodeler.Conversions.LDTToJSON
{
    /// <summary>
    /// Collects the values of an LDT message, field by field, into one report or, for a file of
    /// several reports, into a list of them.
    /// </summary>
    public class LDTData
    {
        /// <summary>
        /// Filled in order; the last report is always the one being written to.
        /// </summary>
        private readonly List<JSON_fulldata> reports = new List<JSON_fulldata>();
        /// <summary>
        /// For each target object, by reference, the properties already set through setProperty;
        /// this decides whether a string is appended or set.
        /// </summary>
        private readonly Dictionary<object, HashSet<string>> setProperties = new Dictionary<object, HashSet<string>>(ReferenceEqualityComparer.Instance);
        /// <summary>
        /// For each list, by reference, the property that first opened an item; setting it again
        /// opens the next item. In multi mode the reports list is a key as well.
        /// </summary>
        private readonly Dictionary<object, string> openers = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);

        /// <summary>
        /// Only the second constructor sets these. With the parameterless one, everything stays in
        /// one report and the other settings stay null or false.
        /// </summary>
        private readonly bool isMulti;
        private readonly int? validTill;
        private readonly bool setuniqueCust;
        private readonly bool isLDT3;
        private readonly Dictionary<string, string> sampleIndexes;
        private readonly int? setResultOnText;
        private readonly string setResultText;

        public LDTData()
        {
        }

        /// <summary>
        /// For a file of several reports: the main-detail property that opened the current report,
        /// set again, opens the next one. sampleIndexes maps a sample ident (7364) to its index (8429).
        /// </summary>
        public LDTData(int? validTill, bool setuniqueCust, bool isLDT3, Dictionary<string, string> sampleIndexes, int? setResultOnText, string setResultText)
        {
            isMulti = true;
            this.validTill = validTill;
            this.setuniqueCust = setuniqueCust;
            this.isLDT3 = isLDT3;
            this.sampleIndexes = sampleIndexes;
            this.setResultOnText = setResultOnText;
            this.setResultText = setResultText;
        }

        private JSON_fulldata current
        {
            get
            {
                // The first report is made on first use, so current never meets an empty list.
                if (reports.Count == 0) reports.Add(new JSON_fulldata { full_maindetail = new JSON_maindetail() });
                return reports[^1];
            }
        }

        /// <summary>
        /// Sets jsonField ("root.property") of the current report. A value that doesn't convert to
        /// the property's type is not set.
        /// </summary>
        public void setLDTContentMain(string jsonField, object value, string specialField, string clientID)
        {
            string[] fieldSplit = jsonField?.Split(".");
            // Anything but exactly root.property, or a null value, is ignored; a.b.c has three
            // parts and is dropped.
            if (fieldSplit == null || fieldSplit.Length != 2 || value == null) return;
            string property = fieldSplit[1];

            if (isMulti && (fieldSplit[0] == "JSON_maindetail" || fieldSplit[0] == "full_maindetail"))
            {
                // Example: if property P was the first main-detail property set, the next value
                // for P adds a new report, and everything after it goes there.
                if (openers.TryGetValue(reports, out string opener) && opener == property) reports.Add(new JSON_fulldata { full_maindetail = new JSON_maindetail() });
                if (!openers.ContainsKey(reports)) openers[reports] = property;
            }
            JSON_fulldata jFull = current;
            JSON_maindetail main = jFull.full_maindetail;
            // Set on every call, even when the root is unknown and the call returns below; the
            // last client ID wins.
            main.main_OriginID = clientID;

            object target;
            switch (fieldSplit[0])
            {
                case "JSON_maindetail":
                case "full_maindetail":
                    target = main;
                    break;
                case "JSON_customer":
                case "main_customer":
                    target = main.main_customer ??= new JSON_customer();
                    break;
                case "JSON_patient":
                case "main_patient":
                    target = main.main_patient ??= new JSON_patient();
                    break;
                case "JSON_samples":
                case "full_samples":
                    target = getListItem(jFull.full_samples ??= new List<JSON_samples>(), property);
                    break;
                case "JSON_snglcontent":
                case "full_singlecont":
                    target = getListItem(jFull.full_singlecont ??= new List<JSON_snglcontent>(), property);
                    // In LDT3 the sample reference comes as an ident and is turned into the sample
                    // index through sampleIndexes; an ident not in the map stays as it came.
                    if (isLDT3 && property == "scont_prbindx" && sampleIndexes != null && sampleIndexes.TryGetValue(value.ToString(), out string index)) value = index;
                    break;
                case "JSON_accounting":
                case "full_accounting":
                    target = getListItem(jFull.full_accounting ??= new List<JSON_accounting>(), property);
                    break;
                case "scont_accounting":
                    // Billing of a result goes to the last result; if there is none, an empty
                    // result is made for it.
                    JSON_snglcontent result = (jFull.full_singlecont ??= new List<JSON_snglcontent>()).LastOrDefault();
                    if (result == null) jFull.full_singlecont.Add(result = new JSON_snglcontent());
                    target = getListItem(result.scont_accounting ??= new List<JSON_accounting>(), property);
                    break;
                case "JSON_SpecialField":
                case "full_specialField":
                    target = jFull.full_specialField ??= new JSON_SpecialField();
                    break;
                default:
                    return;
            }

            setProperty(target, property, value);
            // The same value, already translated, is also copied to the named property of the
            // special field.
            if (!string.IsNullOrEmpty(specialField)) setProperty(jFull.full_specialField ??= new JSON_SpecialField(), specialField, value);
        }

        /// <summary>
        /// The current item of a list; the property that opened it, set again, opens the next.
        /// </summary>
        private T getListItem<T>(List<T> list, string property) where T : new()
        {
            // Example: the first value for full_samples opens a sample and records its property,
            // say sample_ID. The next sample_ID opens a second sample, while other properties keep
            // going to the newest one.
            if (list.Count == 0 || (openers.TryGetValue(list, out string opener) && opener == property))
            {
                list.Add(new T());
                if (!openers.ContainsKey(list)) openers[list] = property;
            }
            return list[^1];
        }

        /// <summary>
        /// Converts the value the way JSONContent does, enums by name. A string set again gets the
        /// new value after a line break; other types are overwritten.
        /// </summary>
        private void setProperty(object target, string property, object value)
        {
            PropertyInfo info = target.GetType().GetProperty(property);
            if (info == null || !info.CanWrite) return;
            Type type = Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType;
            object converted;
            try
            {
                if (type.IsInstanceOfType(value)) converted = value;
                else if (type.IsEnum)
                {
                    // Enum.TryParse also accepts numbers, so IsDefined rejects a number with no
                    // member; a rejected value leaves the property unset.
                    if (!Enum.TryParse(type, value.ToString(), out converted) || !Enum.IsDefined(type, converted)) return;
                }
                else converted = Convert.ChangeType(value, type);
            }
            catch
            {
                // A failed conversion leaves the property unchanged and not marked as set.
                return;
            }

            if (!setProperties.TryGetValue(target, out HashSet<string> done)) setProperties[target] = done = new HashSet<string>();
            // Only strings are appended: a property set to Line1 and then Line2 ends as Line1, a
            // line break, Line2. Numbers and dates are replaced.
            if (converted is string text && done.Contains(property)) converted = info.GetValue(target) + Environment.NewLine + text;
            info.SetValue(target, converted);
            done.Add(property);
        }

        /// <summary>
        /// Adds the sample with its index to the current report, once.
        /// </summary>
        public void SetSampleIndex(string sampleID, string sampleIndex)
        {
            List<JSON_samples> samples = current.full_samples ??= new List<JSON_samples>();
            // A sample ID that is already present keeps its first index.
            if (samples.Any(x => x.sample_ID == sampleID)) return;
            samples.Add(new JSON_samples { sample_ID = sampleID, sample_Index = sampleIndex });
            // Marked as set, so a later value for either property of this sample is appended
            // instead of replacing it.
            setProperties[samples[^1]] = new HashSet<string> { "sample_ID", "sample_Index" };
            // sample_ID becomes the opener, so a later sample_ID for full_samples starts a new
            // sample.
            if (!openers.ContainsKey(samples)) openers[samples] = "sample_ID";
        }

        public JSONContent getContentData(int? validTill, bool setuniqueCust)
        {
            return getContentData(current, validTill, setuniqueCust);
        }

        public List<JSONContent> GetJSONContents()
        {
            // One JSONContent per collected report, using the settings given to the constructor.
            return reports.Select(x => getContentData(x, validTill, setuniqueCust)).ToList();
        }

        private JSONContent getContentData(JSON_fulldata jFull, int? validTill, bool setuniqueCust)
        {
            if (setResultOnText.HasValue)
            {
                // Results longer than setResultOnText characters move into the text. With 20 and a
                // 35-character result, the text becomes that result, a line break and the old
                // text, and the result becomes setResultText. This changes the stored report, so a
                // second call works on the changed values.
                foreach (JSON_snglcontent result in (jFull.full_singlecont ?? new List<JSON_snglcontent>()).Where(x => x.scont_result?.Length > setResultOnText))
                {
                    result.scont_text = result.scont_result + (string.IsNullOrEmpty(result.scont_text) ? "" : Environment.NewLine + result.scont_text);
                    result.scont_result = setResultText;
                }
            }

            JSONContent jCont = new JSONContent();
            jCont.SetNewData(validTill);
            jCont.SetHeadData(jFull.full_maindetail, setuniqueCust);
            jCont.SetPrbData(jFull.full_samples);
            jCont.SetContData(jFull.full_singlecont);
            jCont.SetAccData(jFull.full_accounting);
            jCont.SetSpecialField(jFull.full_specialField);
            return jCont;
        }
    }
}
