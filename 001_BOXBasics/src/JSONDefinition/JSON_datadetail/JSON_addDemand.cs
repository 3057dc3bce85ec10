/*
 * Records one follow-up demand or message attached to an order, listed in
 * JSON_fulldata.full_addDemand.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail {
    using System;

    public class JSON_addDemand {
        private Guid adddemand_id;
        private JSON_enums.AddDemandTypes adddemand_type;
        private DateTime adddemand_send;
        private string adddemand_sender;
        private string adddemand_text;
        /// <summary>
        /// executed is nullable while send is not. An entry can exist without an execution time,
        /// but send reads DateTime.MinValue if it was never assigned.
        /// </summary>
        private DateTime? adddemand_executed;

        public Guid id { get => adddemand_id; set => adddemand_id = value; }
        public JSON_enums.AddDemandTypes type { get => adddemand_type; set => adddemand_type = value; }
        public DateTime send { get => adddemand_send; set => adddemand_send = value; }
        public string sender { get => adddemand_sender; set => adddemand_sender = value; }
        public string text { get => adddemand_text; set => adddemand_text = value; }
        public DateTime? executed { get => adddemand_executed; set => adddemand_executed = value; }
    }
}
