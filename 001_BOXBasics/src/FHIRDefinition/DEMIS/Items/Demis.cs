/*
 * Builds the object tree that Json.NET turns into JSON, with each property name used as the key. A
 * DemisRoot holds named Parameter items. Each Parameter wraps one Resource, and its entry list
 * holds Entry objects with their contained resource. Constructors reject null for the parts they
 * require, so a root, parameter or meta cannot be made without them. ReturnEntry is the read side
 * and keeps each returned resource as a raw JObject.
 */
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using BOXBasics.FHIRDefinition.DEMIS.Items.Response;

namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    /// <summary>
    /// Top-level object whose parameter list is kept by reference, so items added to that list
    /// after construction are still serialized.
    /// </summary>
    public class DemisRoot
    {
        public DemisRoot(string resourceType, List<Parameter> parameter)
        {
            this.resourceType = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }

        public string resourceType { get; }
        public List<Parameter> parameter { get; }
    }

    public class Entry
    {
        public Entry(string fullUrl, ResourceCont resource)
        {
            this.fullUrl = fullUrl ?? throw new ArgumentNullException(nameof(fullUrl));
            this.resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }

        /// <summary>
        /// Leaves fullUrl null, which Json.NET writes as null unless the serializer settings drop
        /// nulls.
        /// </summary>
        public Entry(ResourceCont resource)
        {
            this.resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }

        /// <summary>
        /// Leaves both properties null so they can be assigned later through the setters; no null
        /// checks run on this path.
        /// </summary>
        public Entry()
        {
        }

        public string fullUrl { get; set; }
        public ResourceCont resource { get; set; }
    }

    public class EntryReference
    {
        public EntryReference(string reference)
        {
            this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
        }

        public string reference { get; }
    }

    public class Meta
    {
        /// <summary>
        /// lastUpdated may be null but profile may not; an empty profile list passes the check.
        /// </summary>
        public Meta(DateTime? lastUpdated, List<string> profile)
        {
            this.lastUpdated = lastUpdated;
            this.profile = profile ?? throw new ArgumentNullException(nameof(profile));
        }

        public DateTime? lastUpdated { get; }
        public List<string> profile { get; }
    }

    public class Parameter
    {
        public Parameter(string name, Resource resource)
        {
            this.name = name ?? throw new ArgumentNullException(nameof(name));
            this.resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }
        public string name { get; set; }
        public Resource resource { get; set; }
    }
    public class Resource
    {
        public Resource(string resourceType, Meta meta, Identifier identifier, string type, DateTime timestamp, List<Entry> entry)
        {
            this.resourceType = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
            this.meta = meta ?? throw new ArgumentNullException(nameof(meta));
            this.identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
            this.type = type ?? throw new ArgumentNullException(nameof(type));
            this.timestamp = timestamp;
            this.entry = entry ?? throw new ArgumentNullException(nameof(entry));
        }

        /// <summary>
        /// Shorter form for resources without an identifier: identifier stays null and timestamp
        /// stays at default(DateTime), the year-1 value, because DateTime cannot be null.
        /// </summary>
        public Resource(string resourceType, Meta meta, string type, List<Entry> entry)
        {
            this.resourceType = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
            this.meta = meta ?? throw new ArgumentNullException(nameof(meta));
            this.type = type ?? throw new ArgumentNullException(nameof(type));
            this.entry = entry ?? throw new ArgumentNullException(nameof(entry));
        }

        /// <summary>
        /// Used when the caller fills the properties one by one, which bypasses every null check in
        /// the other constructors.
        /// </summary>
        public Resource()
        {

        }


        public string resourceType { get; set; }
        public Meta meta { get; set; }
        public Identifier identifier { get; set; }
        public string type { get; set; }
        public DateTime timestamp { get; set; }
        public List<Entry> entry { get; set; }
    }

    /// <summary>
    /// Read-side counterpart of Entry: resource is a JObject, so any returned resource can be read
    /// by key without a matching class.
    /// </summary>
    public class ReturnEntry
    {
        public ReturnEntry()
        {
        }

        public string fullUrl { get; set; }
        public JObject resource { get; set; }
    }
}
