/*
 * Exercises JSONContent, the report document, and inJSONContent, the order document. Both are
 * built from a shared head through the Set methods, written with getJSON and read back with
 * LoadJSON. The report is also run through gateway rules with executeGWRules. Head supplies the
 * origin, customer and statID from which the unique keys are built. RuleDocument supplies four
 * results, with each short name used twice, so that a single rule can match more than once. The
 * return code 200 marks a successful write or load, and 500 marks a failed one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXBasics.inBOXJSON;
using BOXBasics.inBOXJSON.JSON_datadetail;
using BOXBasics.JSONContent;
using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.JSON_datadetail;
using Xunit;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXTests
{
    public class DocumentTests
    {
        /// <summary>
        /// Also used by Hl7ExportTests. The unique customer key is the origin ID, the customer ID
        /// and the statID joined by underscores, so L1, 4711 and 02 give L1_4711_02.
        /// </summary>
        internal static JSON_maindetail Head()
        {
            return new JSON_maindetail
            {
                main_OriginID = "L1",
                main_AuftragsID = "A12",
                main_aufDate = new DateTime(2024, 1, 31),
                main_jobStatus = jobStatus.fullReport,
                main_customer = new JSON_customer { cust_ID = "4711", cust_statID = "02", cust_name = "Praxis Muster" },
                main_patient = new JSON_patient { pat_lastname = "Muster", pat_firstname = "Erika", pat_sex = sexEnum.W, pat_birthdate = new DateTime(1980, 5, 17) },
            };
        }

        [Fact]
        public void ReportDocument_RoundTripsThroughJSON_AndBuildsItsKeys()
        {
            JSONContent doc = new JSONContent();
            doc.SetNewData(3);
            doc.SetHeadData(Head());
            doc.SetPrbData(new List<JSON_samples> { new JSON_samples { sample_ID = "P1", sample_Index = "1", sample_matshort = "S" } });
            doc.SetContData(new List<JSON_snglcontent> { new JSON_snglcontent { scont_krzl = "GLU", scont_result = "95", scont_status = parameterStatus.reported } });
            doc.SetAccData(new List<JSON_accounting> { new JSON_accounting { acc_ID = "32057", acc_IDCount = 2 } });
            doc.SetProtData(new List<JSON_protocol> { new JSON_protocol { prot_type = protocolTypes.INPUT, prot_info = "test" } });
            // An entry starting with # names a head field, and an entry starting with an
            // underscore adds the character after it literally. This list therefore gives A12, a
            // dash, and the order date as year, month and day digits.
            doc.setUniqueJobID(new List<string> { "#AuftragsID", "_-", "#aufDate" });
            // The executed assertion below shows that a list added through getFullData(false) is
            // kept in the written JSON, even though it is not passed through a Set method.
            doc.getFullData(false).full_addDemand = new List<JSON_addDemand> { new JSON_addDemand { text = "Nachforderung", executed = new DateTime(2024, 2, 1) } };

            string text = "";
            Assert.Equal(200, doc.getJSON(ref text, "1"));
            JSONContent back = new JSONContent();
            Assert.Equal(200, back.LoadJSON(text, "1"));
            JSON_fulldata full = back.getFullData(false);

            // Neither key is set by the test; both appear only after the write and load round
            // trip.
            Assert.Equal("L1_4711_02", full.full_maindetail.main_uniqueCustID);
            Assert.Equal("A12-20240131", full.full_maindetail.main_uniqueJobID);
            Assert.Equal(sexEnum.W, full.full_maindetail.main_patient.pat_sex);
            Assert.Equal(jobStatus.fullReport, full.full_maindetail.main_jobStatus);
            Assert.Equal("95", full.full_singlecont.Single().scont_result);
            Assert.Equal(parameterStatus.reported, full.full_singlecont.Single().scont_status);
            Assert.Equal("P1", full.full_samples.Single().sample_ID);
            Assert.Equal(2, full.full_accounting.Single().acc_IDCount);
            Assert.Equal(new DateTime(2024, 2, 1), full.full_addDemand.Single().executed);
            // The protocol entry was created without an ID, so a non-empty Guid shows that one was
            // assigned along the way.
            Assert.NotEqual(Guid.Empty, full.full_protocoll.Single().prot_ID);
            // After SetNewData(3), the validity date must lie more than two days ahead.
            Assert.True(full.full_reportValidTill > DateTime.Now.AddDays(2));
            // Malformed text gives the code 500 instead of throwing.
            Assert.Equal(500, back.LoadJSON("{ no json", "1"));
        }

        private static JSONContent RuleDocument()
        {
            JSONContent doc = new JSONContent();
            doc.SetNewData(null);
            doc.SetHeadData(Head());
            doc.SetContData(new List<JSON_snglcontent> {
                new JSON_snglcontent { scont_krzl = "GLU", scont_result = "95", scont_text = "Serum" },
                new JSON_snglcontent { scont_krzl = "NA", scont_result = "2.5" },
                new JSON_snglcontent { scont_krzl = "NA", scont_result = "4" },
                new JSON_snglcontent { scont_krzl = "GLU", scont_result = "88", scont_text = "Plasma" },
            });
            // The protocol starts empty, so the counts asserted later hold only the entries that
            // the rules add.
            doc.SetProtData(new List<JSON_protocol>());
            return doc;
        }

        /// <summary>
        /// Builds a rule with one condition and one follow. Rules with a null customer still fire
        /// below, while a rule for another customer does not.
        /// </summary>
        private static GWClient_Rules Rule(string customer, string condField, string condValue, string followField, string newContent, float? factor = null)
        {
            return new GWClient_Rules
            {
                name = "r",
                customer = customer,
                conditions = new List<GWClient_SnglRulesCondition> { new GWClient_SnglRulesCondition { ContentName = condField, ContentOldContent = condValue } },
                follows = new List<GWClient_SnglRulesFollow> { new GWClient_SnglRulesFollow { ContentName = followField, ContentNewContent = newContent, Factor = factor } },
            };
        }

        [Fact]
        public void ImportRules_ChangeTheMatchingResult_ScaleWithFactor_AndSkipOtherCustomers()
        {
            // The scaled results are expected with a decimal point, as "5.0" and "8.0", so the
            // culture is pinned to invariant.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            JSONContent doc = RuleDocument();
            // Condition paths work with either the full_singlecont or the JSON_snglcontent prefix.
            // For the NA rule, the result is the old value times the factor: 2.5 becomes 5.0 and 4
            // becomes 8.0. In the GLU text rule, |#| stands for the old text, so Serum becomes
            // "Serum, nüchtern". The 9999 rule is skipped.
            doc.executeGWRules(new List<GWClient_Rules> {
                Rule("4711", "full_singlecont.scont_krzl", "GLU", "full_singlecont.scont_result", "negativ"),
                Rule(null, "JSON_snglcontent.scont_krzl", "NA", "JSON_snglcontent.scont_result", "1", 2f),
                Rule(null, "JSON_snglcontent.scont_krzl", "GLU", "JSON_snglcontent.scont_text", "|#|, nüchtern"),
                Rule("9999", "full_singlecont.scont_krzl", "GLU", "full_singlecont.scont_text", "other"),
            });

            JSON_fulldata full = doc.getFullData();
            Assert.Equal("negativ", full.full_singlecont[0].scont_result);
            Assert.Equal("negativ", full.full_singlecont[3].scont_result);
            Assert.Equal("5.0", full.full_singlecont[1].scont_result);
            Assert.Equal("8.0", full.full_singlecont[2].scont_result);
            Assert.Equal("Serum, nüchtern", full.full_singlecont[0].scont_text);
            Assert.Equal("Plasma, nüchtern", full.full_singlecont[3].scont_text);
            // Six entries means two per applied rule: the two GLU results, the two NA results and
            // the two GLU texts.
            Assert.Equal(6, full.full_protocoll.Count);
            // Protocol entries follow the rule order, so index 3 is the second NA row of the
            // second rule, where 4 times 2 gives 8.0.
            Assert.Contains("OLD: 4 NEW: 8.0", full.full_protocoll[3].prot_info);
            Assert.All(full.full_protocoll, p => Assert.Equal(protocolTypes.TRANSFORM, p.prot_type));
            Assert.Contains("OLD: 95 NEW: negativ", full.full_protocoll[0].prot_info);
        }

        [Fact]
        public void ImportRules_FollowOnTheHead_AppendsAndReadsOtherFields()
        {
            JSONContent doc = RuleDocument();
            doc.executeGWRules(new List<GWClient_Rules> {
                Rule(null, "main_customer.cust_ID", "4711", "full_maindetail.main_text", "|#|main_customer.cust_name"),
                Rule(null, "main_customer.cust_ID", "0000", "full_maindetail.main_coding", "X"),
                Rule(null, "main_customer.cust_ID", "4711", "main_customer.cust_ID", "4712"),
            });

            string text = "";
            doc.getJSON(ref text, "1");
            // The customer key is rebuilt from the changed cust_ID when the JSON is written.
            Assert.Contains("\"main_uniqueCustID\":\"L1_4712_02\"", text);
            JSON_maindetail head = doc.getFullData().full_maindetail;
            Assert.Equal("Praxis Muster", head.main_text);
            Assert.Null(head.main_coding);
            Assert.Equal(2, doc.getFullData().full_protocoll.Count);
        }

        [Fact]
        public void OrderDocument_RoundTripsThroughJSON()
        {
            // The order-side document follows the same Set, getJSON and LoadJSON pattern, with
            // order contents in place of results.
            inJSONContent order = new inJSONContent();
            order.SetNewData(null);
            order.SetHeadData(Head());
            order.SetPrbData(new List<JSON_samples> { new JSON_samples { sample_ID = "P1" } });
            order.SetContData(new List<inJSON_orderContent> {
                new inJSON_orderContent { cont_orderContentType = inJSON_enums.OrderContentType.profile, cont_krzl = "LIP", cont_price = 12.5 },
                new inJSON_orderContent { cont_orderContentType = inJSON_enums.OrderContentType.text, cont_text = "nüchtern" },
            });
            // The customer ID, a slash and the order ID give 4711/A12.
            order.setUniqueJobID(new List<string> { "#customerID", "_/", "#AuftragsID" });

            string text = "";
            Assert.Equal(200, order.getJSON(ref text, "1"));
            inJSONContent back = new inJSONContent();
            Assert.Equal(200, back.LoadJSON(text, "1"));
            inJSON_fulldata full = back.getFullData(false);

            Assert.Equal("L1_4711_02", full.full_maindetail.main_uniqueCustID);
            Assert.Equal("4711/A12", full.full_maindetail.main_uniqueJobID);
            Assert.Equal(inJSON_enums.OrderContentType.profile, full.full_OrderContents[0].cont_orderContentType);
            Assert.Equal(12.5, full.full_OrderContents[0].cont_price);
            Assert.Equal("nüchtern", full.full_OrderContents[1].cont_text);
            Assert.Equal("P1", full.full_samples.Single().sample_ID);
        }
    }
}
