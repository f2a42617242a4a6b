using System;

namespace CYNOVIA.Clio.Http.Data.ExternalProperties
{
    public record class DateTimeOffsetExternalPropertyDefinition(string Name) : ExternalPropertyDefinition<DateTimeOffset?>(Name)
    {
        /// <summary>
        /// Unparseable text, including null, reads as null instead of throwing.
        /// </summary>
        protected override DateTimeOffset? FromString(string Value) => DateTimeOffset.TryParse(Value, result: out var Result) switch
        {
            false => null,
            _ => Result
        };

        /// <summary>
        /// Round-trip format that keeps the offset and seven fraction digits. A null value gives
        /// null, which then counts as removal.
        /// </summary>
        protected override string ToString(DateTimeOffset? Value) => Value?.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzzzz");
    }
}
