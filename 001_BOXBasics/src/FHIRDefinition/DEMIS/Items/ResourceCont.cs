/*
 * Plain data holder for one FHIR resource of any kind. Each resource type fills only the members
 * it uses and leaves the rest null, and the JsonObject setting makes Newtonsoft.Json leave out
 * every null member when it writes the object.
 */
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    /// <summary>
    /// The FHIR resource inside a bundle entry (Composition, Patient, Organization, Specimen,
    /// Observation ...). Only the elements that are set are written.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ResourceCont
    {
        public ResourceCont()
        {
        }

        public string resourceType { get; set; }
        public string id { get; set; }
        public Meta meta { get; set; }
        public Identifier identifier { get; set; }
        public string status { get; set; }
        public TypeCont type { get; set; }
        /// <summary>
        /// A list that is set but empty is not null, so it is still written, as an empty array.
        /// </summary>
        public List<Category> category { get; set; }
        public Code code { get; set; }
        public Subject subject { get; set; }
        /// <summary>
        /// Nullable, so an unset date is null and is left out when written; a date that is set is
        /// written in Newtonsoft.Json's default date format.
        /// </summary>
        public DateTime? date { get; set; }
        public List<Author> author { get; set; }
        public string title { get; set; }
        public List<Section> section { get; set; }
        public List<Name> name { get; set; }
        public List<Telecom> telecom { get; set; }
        public List<Address> address { get; set; }
        public List<Contact> contact { get; set; }
        public string gender { get; set; }
        public string birthDate { get; set; }
        public List<Extension> extension { get; set; }
        public PractitionerReference practitioner { get; set; }
        public OrganizationReference organization { get; set; }
        public Collection collection { get; set; }
        public DateTime? receivedTime { get; set; }
        public List<SpecimenReference> specimen { get; set; }
        public string valueString { get; set; }
        public List<Interpretation> interpretation { get; set; }
        public Method method { get; set; }
        public List<Note> note { get; set; }
    }
}
