/*
 * Shape a response JSON is read into: the parameterless constructor and setters let Json.NET fill
 * resourceType, meta, parameter and issues by name.
 */
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;
using System.Collections.Generic;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class DemisResponse
    {
        public DemisResponse()
        {
        }

        public string resourceType { get; set; }
        public Meta meta { get; set; }
        public List<ReturnParameter> parameter { get; set; }
        public List<Issues> issues { get; set; }

    }
}
