/*
 * Captures the events page token header from a response as a string, defaulting to empty rather
 * than null when nothing is read.
 */
using System.Linq;

namespace CYNOVIA.Clio.Http.Headers
{

    public record Events : DisplayRecord
    {
        public static readonly string Token_Header = "X-Events-Page-Token";

        public string Token { get; init; } = "";


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.AddExpression(Token, nameof(Token));


        public Events(HttpResponseMessage? This = default)
        {
            if (This != null)
            {
                this.Token = ParseToken(This);
            }
        }


        /// <summary>
        /// Returns the first header value unchanged, with no validation. When the header is missing
        /// the result is the empty string, which the record also keeps for a null response.
        /// </summary>
        public static string ParseToken(HttpResponseMessage? This)
        {
            var result = "";
            if (This.Headers.TryGetValues(Token_Header, out var values)
                && values.FirstOrDefault() is string value)
            {
                result = value;
            }

            return result;
        }
    }
}
