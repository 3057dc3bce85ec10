/*
 * Defines the inbound order document stored as a MongoDB document through IDocument with Id and
 * Version. It holds a JSON_maindetail header, a list of order contents, samples, the orderer, a
 * time zone ID, a protocol list and an active flag, each exposed as a property over a private
 * backing field. inJSON_enums lists the order content kinds.
 */
using GraphQL;
using MongoDB.Bson.Serialization.Attributes;
using MongoDbGenericRepository.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BOXBasics.inBOXJSON.JSON_datadetail
{
    public class inJSON_enums
    {
        /// <summary>
        /// Numbered explicitly from 0 to 2, so a kind stored as a number keeps its meaning if the
        /// members are reordered.
        /// </summary>
        public enum OrderContentType
        {            
            parameter = 0,
            profile = 1,
            text = 2,            
        }
    }
    public class inJSON_fulldata : IDocument
    {
        private JSONDefinition.JSON_maindetail fulldata_maindetail;
        private List<inJSON_orderContent> fulldata_OrderContents;
        private List<JSONDefinition.JSON_datadetail.JSON_samples> fulldata_samples;
        private string fulldata_orderedBy;
        private string fulldata_timezoneStr;
        private List<JSONDefinition.JSON_datadetail.JSON_protocol> fulldata_protocoll;
        private bool fulldata_isActive;

        public JSONDefinition.JSON_maindetail full_maindetail { get => fulldata_maindetail; set => fulldata_maindetail = value; }
        public List<inJSON_orderContent> full_OrderContents { get => fulldata_OrderContents; set => fulldata_OrderContents = value; }
        public List<JSONDefinition.JSON_datadetail.JSON_samples> full_samples { get => fulldata_samples; set => fulldata_samples = value; }
        public string full_orderedBy { get => fulldata_orderedBy; set => fulldata_orderedBy = value; }
        public string full_timezoneStr { get => fulldata_timezoneStr; set => fulldata_timezoneStr = value; }

        /// <summary>
        /// Id and Version satisfy IDocument and, unlike the full_ properties, are auto-properties
        /// with no backing field.
        /// </summary>
        public Guid Id { get; set; }
        public int Version { get; set; }
        public List<JSONDefinition.JSON_datadetail.JSON_protocol> full_protocoll { get => fulldata_protocoll; set => fulldata_protocoll = value; }
        public bool full_isActive { get => fulldata_isActive; set => fulldata_isActive = value; }
    }
} 
