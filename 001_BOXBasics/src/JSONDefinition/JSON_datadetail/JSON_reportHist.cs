using System;
using System.Numerics;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Report History contains for each Protocol-Entry a log of the previous report´s status 
    /// In this case all Protocol-entries will have a reporthist 
    /// </summary>
    public class JSON_reportHist
    {
        /// <summary>
        /// Version and id default to 0 and Guid.Empty; no increment or link to a protocol entry is
        /// enforced here.
        /// </summary>
        private int rep_Version;
        private Guid rep_ID;
        public int report_Version { get => rep_Version; set => rep_Version = value; }
        public Guid report_ID { get => rep_ID; set => rep_ID = value; }

        public JSON_reportHist()
        {
        }
    }
}
