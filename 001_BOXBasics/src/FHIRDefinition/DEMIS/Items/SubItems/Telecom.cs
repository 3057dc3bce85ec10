/*
 * Contact point with a system enum, a value string, a use enum and an optional extension list.
 * Both enums carry StringEnumConverter, so Json.NET writes their member names instead of numbers,
 * and renaming a member changes the output. The three-argument form leaves extension null, while
 * the four-argument form requires it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Telecom
    {
        public Telecom(TelecomSystem system, string value, TelecomIntentedUse use, List<Extension> extension)
        {
            this.system = system;
            this.value = value ?? throw new ArgumentNullException(nameof(value));
            this.use = use;
            this.extension = extension ?? throw new ArgumentNullException(nameof(extension));
        }

        public Telecom(TelecomSystem system, string value, TelecomIntentedUse use)
        {
            this.system = system;
            this.value = value ?? throw new ArgumentNullException(nameof(value));
            this.use = use;
        }

        public List<Extension> extension { get; }
        [JsonConverter(typeof(StringEnumConverter))] public TelecomSystem system { get; }
        public string value { get; }
        [JsonConverter(typeof(StringEnumConverter))] public TelecomIntentedUse use { get; }

    }
}
