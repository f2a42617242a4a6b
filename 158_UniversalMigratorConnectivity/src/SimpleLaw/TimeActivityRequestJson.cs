/*
 * Extends the activity request body with time-entry fields (two UTBMS identifiers, hours, minutes,
 * rate and rate type), appended after the keys ActivityRequestJson adds.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record TimeActivityRequestJson : UniversalMigrator.Connectivity.SimpleLaw.ActivityRequestJson
    {
        public Optional<string> UtbmsTaskCodeId { get; init; }
        public Optional<string> UtbmsActivityId { get; init; }
        /// <summary>
        /// Hours and Minutes are separate doubles, each sent under its own key with no conversion
        /// between them.
        /// </summary>
        public Optional<double> Hours { get; init; }
        public Optional<double> Minutes { get; init; }
        public Optional<decimal> Rate { get; init; }
        public Optional<string> RateType { get; init; }

        protected override ExpandoObject GetNextContent() => (base.GetNextContent() ?? new ExpandoObject())
            .AddProperty(UtbmsTaskCodeId, "utbmsTaskCodeId")
            .AddProperty(UtbmsActivityId, "utbmsActivityId")
            .AddProperty(Hours, "hours")
            .AddProperty(Minutes, "minutes")
            .AddProperty(Rate, "rate")
            .AddProperty(RateType, "rateType");
    }
}
