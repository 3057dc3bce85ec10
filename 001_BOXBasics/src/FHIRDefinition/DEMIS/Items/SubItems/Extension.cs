/*
 * An Extension carries a url plus either a valueString or a Valuecoding valueIdentifier, chosen by
 * constructor, with the other left null. The string form null-checks both arguments and the
 * Valuecoding form checks neither. Valuecoding itself requires both system and code.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Extension
    {
        public Extension(string url, string valueString)
        {
            this.url = url ?? throw new ArgumentNullException(nameof(url));
            this.valueString = valueString ?? throw new ArgumentNullException(nameof(valueString));
        }

        public Extension(string url, Valuecoding valueIdentifier)
        {
            this.url = url;
            this.valueIdentifier = valueIdentifier;
        }

        public string url { get; }
        public string valueString { get; }
        public Valuecoding valueIdentifier { get; }
    }

    public class Valuecoding
    {
        public Valuecoding(string system, string code)
        {
            this.system = system ?? throw new ArgumentNullException(nameof(system));
            this.code = code ?? throw new ArgumentNullException(nameof(code));
        }

        public string system { get; }
        public string code { get; }
    }
}
