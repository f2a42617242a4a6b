/*
 * Holds one expense activity record read from JSON, adding cost, billing, user, vendor and amount
 * fields to those of ExternalJsonBase. Its debugger display extends the base display with the
 * description.
 */
using System;
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    public record ExpenseActivityJson : ExternalJsonBase
    {
        /// <summary>
        /// Both lookup IDs are read and written through SalesforceIdConverter instead of the
        /// default string handling.
        /// </summary>
        [JsonConverter(typeof(SalesforceIdConverter))]
        public string seltalio_time__lit_Cost_Code__c { get; init; }
        [JsonConverter(typeof(SalesforceIdConverter))]
        public string seltalio_time__lit_Bill_Lookup__c { get; init; }
        public string seltalio_time__lit_Rate__c { get; init; }
        public string seltalio_time__lit_User__c { get; init; }
        public string seltalio_time__lit_Vendor__c { get; init; }
        public string lit_Matter__c { get; init; }
        /// <summary>
        /// Date and billable flag are non-nullable, so an absent JSON property leaves their default
        /// values.
        /// </summary>
        public DateTimeOffset seltalio_time__lit_Date__c { get; init; }
        public bool seltalio_time__lit_Billable__c { get; init; }
        /// <summary>
        /// Nullable decimals keep a missing or null amount distinct from zero.
        /// </summary>
        public decimal? seltalio_time__lit_Quantity__c { get; init; }
        public decimal? seltalio_time__lit_Amount__c { get; init; }
        public decimal? seltalio_time__lit_Billed_Amount__c { get; init; }
        public string seltalio_time__lit_Description__c { get; init; }
        public string seltalio_time__lit_Type__c { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        { return base.GetDebuggerDisplayBuilder(Builder).Data.Add(seltalio_time__lit_Description__c); }
    }
}
