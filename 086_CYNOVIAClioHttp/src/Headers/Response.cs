/*
 * Collects general facts about a response: the Location header, the server Date header and the
 * status code, which is taken from the message itself rather than from any header. The debugger
 * display adds nothing beyond the base record.
 */
using System.Linq;
using System.Net;

namespace CYNOVIA.Clio.Http.Headers
{

    public record Response : DisplayRecord
    {
        public static readonly string ServerDate_Header = "Date";

        public Uri? Location { get; init; }
        public DateTimeOffset? ServerDate { get; init; }
        public HttpStatusCode? StatusCode { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder);
        public Response(HttpResponseMessage? This = default)
        {
            if (This != null)
            {
                this.Location = ParseLocation(This);
                this.ServerDate = ParseServerDate(This);
                this.StatusCode = This.StatusCode;
            }
        }


        /// <summary>
        /// Relies on the typed Location property of the response headers instead of raw string
        /// values.
        /// </summary>
        public static Uri? ParseLocation(HttpResponseMessage? This) =>
            This.Headers.Location;
        /// <summary>
        /// Parses the first Date value with DateTimeOffset.TryParse; absent or unparsable text
        /// gives null.
        /// </summary>
        public static DateTimeOffset? ParseServerDate(HttpResponseMessage? This)
        {
            DateTimeOffset? result = null;
            if (This.Headers.TryGetValues(ServerDate_Header, out var values)
                && values.FirstOrDefault() is string value
                && DateTimeOffset.TryParse(value, out var parsed))
            {
                result = parsed;
            }

            return result;
        }
    }
}
