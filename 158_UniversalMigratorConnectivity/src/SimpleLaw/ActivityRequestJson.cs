/*
 * Builds the dynamic request body for an activity by passing each optional property to AddProperty
 * under a camelCase key. The calls are chained onto the content that
 * BaseRequestJson.GetNextContent produces. Derived records call this override first and then
 * append their own keys.
 */
using System;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record ActivityRequestJson : BaseRequestJson
    {
        public Optional<string> ParentId { get; init; }
        public Optional<string> ParentType { get; init; }
        public Optional<string> ActivityTypeId { get; init; }
        public Optional<string> BillingPersonId { get; init; }
        public Optional<string> ArInvoiceId { get; init; }
        public Optional<string> Billable { get; init; }
        public Optional<DateTimeOffset?> Date { get; init; }
        public Optional<string> Description { get; init; }
        public Optional<decimal> Amount { get; init; }

        /// <summary>
        /// Starts from the base content, or from a new ExpandoObject when the base returns null, so
        /// keys added higher in the chain are kept.
        /// </summary>
        protected override ExpandoObject GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(ParentId, "parentId")
            .AddProperty(ParentType, "parentType")
            .AddProperty(ActivityTypeId, "activityTypeId")
            .AddProperty(BillingPersonId, "billingPersonId")
            .AddProperty(ArInvoiceId, "arInvoiceId")
            .AddProperty(Billable, "billable")
            .AddProperty(Date, "date", RequestJson.UtcDateTimeConverter, true)
            .AddProperty(Description, "description")
            .AddProperty(Amount, "amount");
    }
}
