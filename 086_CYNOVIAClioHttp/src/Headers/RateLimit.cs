/*
 * Parses four rate-limit related headers of a response into nullable integers, using one static
 * parser per header, and formats them for debugger display. The constructor runs all four parsers
 * only when a response is given; otherwise each value stays null. Every parser reads just the
 * first value of its header and turns absent or non-integer text into null.
 */
using System.Linq;

namespace CYNOVIA.Clio.Http.Headers
{

    public record RateLimit : DisplayRecord
    {
        public static readonly string Reset_Header = "X-RateLimit-Reset";
        public static readonly string Limit_Header = "X-RateLimit-Limit";
        public static readonly string Remaining_Header = "X-RateLimit-Remaining";
        public static readonly string RetryAfter_Header = "Retry-After";

        public int? Reset { get; init; }
        public int? Limit { get; init; }
        public int? Remaining { get; init; }
        public int? Retry { get; init; }


        /// <summary>
        /// Shows remaining over limit: Remaining 45 and Limit 50 give "45/50". Null values print as
        /// empty, so with neither header present the text is just "/".
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add($"{Remaining}/{Limit}")
                .Postfix.AddExpression(Reset, nameof(Reset))
                .Postfix.AddExpression(Retry, nameof(Retry));


        public RateLimit(HttpResponseMessage? This = default)
        {
            if (This != null)
            {
                this.Reset = ParseReset(This);
                this.Limit = ParseLimit(This);
                this.Remaining = ParseRemaining(This);
                this.Retry = ParseRetry(This);
            }
        }


        /// <summary>
        /// Reset is kept as the raw integer from the header, with no conversion to a time here.
        /// </summary>
        public static int? ParseReset(HttpResponseMessage? This)
        {
            int? result = null;
            if (This.Headers.TryGetValues(Reset_Header, out var values)
                && values.FirstOrDefault() is string value
                && int.TryParse(value, out int parsed))
            {
                result = parsed;
            }

            return result;
        }


        public static int? ParseLimit(HttpResponseMessage? This)
        {
            int? result = null;
            if (This.Headers.TryGetValues(Limit_Header, out var values)
                && values.FirstOrDefault() is string value
                && int.TryParse(value, out int parsed))
            {
                result = parsed;
            }

            return result;
        }


        public static int? ParseRemaining(HttpResponseMessage? This)
        {
            int? result = null;
            if (This.Headers.TryGetValues(Remaining_Header, out var values)
                && values.FirstOrDefault() is string value
                && int.TryParse(value, out int parsed))
            {
                result = parsed;
            }

            return result;
        }


        /// <summary>
        /// Retry-After may carry either seconds or an HTTP date, but only the seconds form parses.
        /// So "120" gives 120, while a date-form value leaves Retry null.
        /// </summary>
        public static int? ParseRetry(HttpResponseMessage? This)
        {
            int? result = null;
            if (This.Headers.TryGetValues(RetryAfter_Header, out var values)
                && values.FirstOrDefault() is string value
                && int.TryParse(value, out int parsed))
            {
                result = parsed;
            }

            return result;
        }
    }
}
