/*
 * Pairs a required Collector with an optional Collected. The one-argument form leaves collected
 * null. The two-argument form accepts null for collected but still rejects a null collector.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Collection
    {
        public Collection(Collector collector)
        {
            this.collector = collector ?? throw new ArgumentNullException(nameof(collector));
        }

        public Collection(Collector collector, Collected collected)
        {
            this.collector = collector ?? throw new ArgumentNullException(nameof(collector));
            this.collected = collected;
        }

        public Collector collector { get; }
        public Collected collected { get; }
    }
}
