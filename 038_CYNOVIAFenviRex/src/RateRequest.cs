/*
 * Gathers the fields to send for a rate, each wrapped in an Optional. GetNextContent adds each one
 * under its wire name to a new ExpandoObject, and the unit id goes under links.unit. Only
 * IsActive, IsFixedFee and IsCustomRate pass the extra RequestBase.BoolValue and true arguments to
 * AddProperty.
 */
using System;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.FenviRex
{
    public class RateRequest : RequestBase
    {
        /// <summary>
        /// Amount, StartDate and DecimalPlacesDisplayed rely on inferred type arguments, whereas
        /// DisplayTimeInMinutes and Unit_Id pin bool? and long?. The extra BoolValue and true
        /// arguments on the last three calls affect only those keys, not IncludesTax.
        /// </summary>
        protected override object GetNextContent() => 
            new ExpandoObject()
                .AddProperty(CustomName, "customName")
                .AddProperty(Amount, "amount")
                .AddProperty<bool?>(DisplayTimeInMinutes, "displayTimeInMinutes")
                .AddProperty(StartDate, "startDate")
                .AddProperty(DecimalPlacesDisplayed, "decimalPlacesDisplayed")
                .AddProperty<long?>(Unit_Id, "links.unit")
                .AddProperty(this.Name, "name")
                .AddProperty(this.Rate, "rate")
                .AddProperty(this.CostRate, "costRate")
                .AddProperty(this.IncludesTax, "includesTax")
                .AddProperty(this.IsActive, "isActive", RequestBase.BoolValue, true)
                .AddProperty(this.IsFixedFee, "isFixedFee", RequestBase.BoolValue, true)
                .AddProperty(this.IsCustomRate, "isCustomRate", RequestBase.BoolValue, true);

        public Optional<string?> CustomName { get; set; } = new Optional<string?>();
        /// <summary>
        /// Mirrors RateJson's required decimal Amount but stays non-nullable here. Rate and
        /// CostRate below are separate nullable decimals.
        /// </summary>
        public Optional<decimal> Amount { get; set; } = new Optional<decimal>();
        public Optional<bool?> DisplayTimeInMinutes { get; set; } = new Optional<bool?>();
        public Optional<DateTime?> StartDate { get; set; } = new Optional<DateTime?>();
        /// <summary>
        /// Nullable here, although RateJson requires DecimalPlacesDisplayed as a short.
        /// </summary>
        public Optional<short?> DecimalPlacesDisplayed { get; set; } = new Optional<short?>();
        public Optional<long?> Unit_Id { get; set; } = new Optional<long?>();
        /// <summary>
        /// Name through IsCustomRate have no counterpart in RateJson, so a value sent here is not
        /// read back through that record.
        /// </summary>
        public Optional<string?> Name { get; set; } = new Optional<string?>();
        public Optional<decimal?> Rate { get; set; } = new Optional<decimal?>();
        public Optional<decimal?> CostRate { get; set; } = new Optional<decimal?>();
        public Optional<bool?> IncludesTax { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsActive { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsFixedFee { get; set; } = new Optional<bool?>();
        public Optional<bool?> IsCustomRate { get; set; } = new Optional<bool?>();
    }
}
