/*
 * Address value for the request tree, built through one of six constructors that differ in which
 * parts they require. The first two reject null for every argument they take. The other four store
 * whatever they are given, null included, and leave the members they do not set null. No member
 * has a setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Address
    {
        public Address(List<Extension> extension, List<string> line, string city, string state, string postalCode, string country)
        {
            this.extension = extension ?? throw new ArgumentNullException(nameof(extension));
            this.line = line ?? throw new ArgumentNullException(nameof(line));
            this.city = city ?? throw new ArgumentNullException(nameof(city));
            this.state = state ?? throw new ArgumentNullException(nameof(state));
            this.postalCode = postalCode ?? throw new ArgumentNullException(nameof(postalCode));
            this.country = country ?? throw new ArgumentNullException(nameof(country));
        }
        public Address(List<string> line, string city, string state, string postalCode, string country)
        {
            this.line = line ?? throw new ArgumentNullException(nameof(line));
            this.city = city ?? throw new ArgumentNullException(nameof(city));
            this.state = state ?? throw new ArgumentNullException(nameof(state));
            this.postalCode = postalCode ?? throw new ArgumentNullException(nameof(postalCode));
            this.country = country ?? throw new ArgumentNullException(nameof(country));
        }

        /// <summary>
        /// City and postal code only; extension, state and country stay null.
        /// </summary>
        public Address(string city, string postalCode)
        {
            line = line;
            this.city = city;
            this.postalCode = postalCode;
        }
        /// <summary>
        /// Same as the city-and-postal-code form plus an extension list, which may be null here.
        /// </summary>
        public Address(List<Extension> extension, string city, string postalCode)
        {
            this.extension = extension;
            line = line;
            this.city = city;
            this.postalCode = postalCode;
        }

        public Address(string city, string state, string postalCode, string country)
        {
            this.city = city;
            this.state = state;
            this.postalCode = postalCode;
            this.country = country;
        }
        /// <summary>
        /// Unchecked counterpart of the constructor without line: any argument may be null.
        /// </summary>
        public Address(List<Extension> extension, string city, string state, string postalCode, string country)
        {
            this.extension = extension;
            this.city = city;
            this.state = state;
            this.postalCode = postalCode;
            this.country = country;
        }

        public List<Extension> extension { get; }
        public List<string> line { get; }
        /// <summary>
        /// The DefaultValue and JsonProperty attributes after this declaration belong to state, not
        /// city, so Json.NET omits state when it equals the empty string.
        /// </summary>
        public string city { get; }[DefaultValue("")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string state { get; }
        public string postalCode { get; }
        public string country { get; }
    }
}
