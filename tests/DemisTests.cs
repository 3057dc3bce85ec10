/*
 * Checks the FHIR notification classes in both directions with Newtonsoft.Json. A Parameters root
 * that wraps a document Bundle is serialized and read back as a JObject, and a Parameters answer
 * string is deserialized into DemisResponse. The first test expects the telecom enums to be
 * written as member names rather than numbers, and unset properties to be left out of the output.
 */
using System;
using System.Collections.Generic;
using BOXBasics.FHIRDefinition.DEMIS.Items;
using BOXBasics.FHIRDefinition.DEMIS.Items.Response;
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BOXTests
{
    public class DemisTests
    {
        [Fact]
        public void Notification_SerializesToFhirJson_WithTelecomCodesAsNames()
        {
            // The section entry refers to Observation/o1 by reference only; no such resource is in
            // the bundle, and only the reference string is checked.
            ResourceCont composition = new ResourceCont
            {
                resourceType = "Composition",
                id = "c1",
                status = "final",
                type = new TypeCont(new List<Coding> { new Coding("http://loinc.org", "34782-3") }),
                subject = new Subject("Patient/p1"),
                author = new List<Author> { new Author("PractitionerRole/r1") },
                title = "Erregernachweis",
                section = new List<Section> { new Section(new Code("Labor"), new List<EntryReference> { new EntryReference("Observation/o1") }) },
            };
            ResourceCont patient = new ResourceCont
            {
                resourceType = "Patient",
                id = "p1",
                name = new List<Name> { new Name("official", "Muster", new List<string> { "Erika" }) },
                gender = "female",
                birthDate = "1980-05-17",
                telecom = new List<Telecom> { new Telecom(TelecomSystem.phone, "0301234", TelecomIntentedUse.home) },
                address = new List<Address> { new Address("Berlin", "10115") },
            };
            // After serialization the entries sit at parameter[0].resource.entry in the order
            // given here, with the composition at index 0 and the patient at index 1, which the
            // indexes below rely on.
            Resource bundle = new Resource("Bundle", new Meta(null, new List<string> { "https://demis.rki.de/fhir/StructureDefinition/NotificationBundleLaboratory" }),
                new Identifier("https://demis.rki.de/fhir/NamingSystem/NotificationBundleId", "b1"), "document", new DateTime(2024, 1, 31, 8, 0, 0),
                new List<Entry> { new Entry("urn:uuid:c1", composition), new Entry("urn:uuid:p1", patient) });
            DemisRoot root = new DemisRoot("Parameters", new List<Parameter> { new Parameter("content", bundle) });

            // Parsing into a JObject lets the assertions address fields by their JSON names, so
            // property order and formatting don't affect the result.
            JObject json = JObject.Parse(JsonConvert.SerializeObject(root));

            JToken entries = json["parameter"][0]["resource"]["entry"];
            Assert.Equal("Composition", (string)entries[0]["resource"]["resourceType"]);
            Assert.Equal("Observation/o1", (string)entries[0]["resource"]["section"][0]["entry"][0]["reference"]);
            // TelecomSystem.phone must appear as the string "phone", not as its numeric value; the
            // same holds for TelecomIntentedUse.home below.
            Assert.Equal("phone", (string)entries[1]["resource"]["telecom"][0]["system"]);
            Assert.Equal("home", (string)entries[1]["resource"]["telecom"][0]["use"]);
            Assert.Equal("Erika", (string)entries[1]["resource"]["name"][0]["given"][0]);
            // The patient never sets valueString, so the key must be missing; the JObject indexer
            // gives null for an absent key.
            Assert.Null(entries[1]["resource"]["valueString"]);
        }

        [Fact]
        public void DemisAnswer_DeserializesWithItsIssues()
        {
            // Issues appear in two places: nested inside the operationOutcome resource, and in a
            // top-level issues array. Both must map.
            string answer = @"{ ""resourceType"": ""Parameters"",
                ""meta"": { ""lastUpdated"": ""2024-01-31T08:00:00Z"", ""profile"": [ ""p"" ] },
                ""parameter"": [ { ""name"": ""operationOutcome"", ""resource"": { ""resourceType"": ""OperationOutcome"",
                    ""issue"": [ { ""severity"": ""error"", ""code"": ""processing"", ""diagnostics"": ""Bundle invalid"", ""details"": { ""text"": ""missing subject"" } } ] } } ],
                ""issues"": [ { ""severity"": ""warning"", ""code"": ""informational"" } ] }";

            DemisResponse response = JsonConvert.DeserializeObject<DemisResponse>(answer);

            Assert.Equal("p", response.meta.profile[0]);
            // Reaching issue through parameter and resource shows that the nested resource
            // deserializes into a type that has its own issue list.
            Issues issue = response.parameter[0].resource.issue[0];
            Assert.Equal("error", issue.severity);
            Assert.Equal("missing subject", issue.details.text);
            Assert.Equal("warning", response.issues[0].severity);
        }
    }
}
