/*
 * Holds system, code and an optional display. The two-argument constructor leaves display null.
 * The three-argument one requires all three, so a null display there throws instead of being left
 * out. No member can change after construction.
 */
using System;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Coding
    {
        public Coding(string system, string code)
        {
            this.system = system ?? throw new ArgumentNullException(nameof(system));
            this.code = code ?? throw new ArgumentNullException(nameof(code));
        }

        public Coding(string system, string code, string display)
        {
            this.system = system ?? throw new ArgumentNullException(nameof(system));
            this.code = code ?? throw new ArgumentNullException(nameof(code));
            this.display = display ?? throw new ArgumentNullException(nameof(display));
        }

        public string system { get; }
        public string code { get; }
        public string display { get; }
    }
}
