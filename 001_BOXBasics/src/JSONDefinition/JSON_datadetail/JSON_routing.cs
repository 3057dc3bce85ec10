using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Object contains a long list of automatically generated protocol´entries. 
    /// A protocol is always connected to either the outer subobject (children of samples) or 
    /// a subobject (with substructure reportings) or an own single report.
    /// Every protocol is a change of the report. Therefore, the protocol must contain information about the archived old version of the report.
    /// Protocol can log entries like "print of report", "transmitted via fax", "postprocessing of column" etc.
    /// Was for example list of routing. 
    /// </summary>
    public class JSON_routing
    {
        /// <summary>
        /// Both the type and the state default to their enum zero values when missing.
        /// </summary>
        private JSON_enums.routingTypes routing_type;
        private JSON_enums.routingStates _routing_state;
        private string routing_layout;         
        /// <summary>
        /// Still kept and serialized through route_subtype, so removing it would change the stored
        /// shape.
        /// </summary>
        private string routing_subtype; // Is not applicable anymore ! 
        private string routing_subtypedetail;
        private string routing_receiverdetail;
        private bool routing_byStat;
        /// <summary>
        /// Null means the route has not run yet.
        /// </summary>
        private DateTime? routing_executed;
        /// <summary>
        /// Null means no start restriction is recorded.
        /// </summary>
        private DateTime? valid_from;
      
        private Guid routing_id;

        private JSON_printerDefinition routing_printerdefinition;
        /// <summary>
        /// Defaults to Guid.Empty when no rule triggered the route.
        /// </summary>
        private Guid routing_triggering_rule_id;
        /// <summary>
        /// Nullable, so absent, true and false are three distinct states.
        /// </summary>
        private bool? routing_fixed_route;
                             
        /// <summary>
        /// The backing field has a leading underscore, but the serialized name follows the
        /// property.
        /// </summary>
        public JSON_enums.routingStates routing_state { get => _routing_state; set => _routing_state = value; }
        public JSON_enums.routingTypes route_type { get => routing_type; set => routing_type = value; }
        public string route_layout { get => routing_layout; set => routing_layout = value; }
        public string route_subtype { get => routing_subtype; set => routing_subtype = value; }
        public string route_subtypedetail { get => routing_subtypedetail; set => routing_subtypedetail = value; }
        public string route_receiverdetail { get => routing_receiverdetail; set => routing_receiverdetail = value; }
        public bool route_byStat { get => routing_byStat; set => routing_byStat = value; }
        public DateTime? route_validFrom { get => valid_from; set => valid_from = value; }
        public DateTime? route_executed { get => routing_executed; set => routing_executed = value; }
        
        public Guid route_id { get => routing_id; set => routing_id = value; }
        public JSON_printerDefinition route_printerDefinition { get => routing_printerdefinition; set => routing_printerdefinition = value; }
        /// <summary>
        /// These two properties lack the route_ prefix; their names are part of the serialized
        /// contract.
        /// </summary>
        public Guid triggering_rule_id { get => routing_triggering_rule_id; set => routing_triggering_rule_id = value; }
        public bool? fixed_route { get => routing_fixed_route; set => routing_fixed_route = value; }


        public JSON_routing()
        {
        }
    }
}
