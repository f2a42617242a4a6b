/*
 * Reads the request identifier header from a response as a nullable Guid for debugger display.
 */
using System.Linq;

namespace CYNOVIA.Clio.Http.Headers
{

    public record Request : DisplayRecord
    {
        public static readonly string Id_Header = "X-Request-Id";

        public Guid? Id { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Id);


        public Request(HttpResponseMessage? This = default)
        {
            if (This != null)
            {
                this.Id = ParseId(This);
            }
        }


        /// <summary>
        /// Only the first header value is tried. Guid.TryParse accepts common forms such as 32 hex
        /// digits with or without hyphens or braces; a missing header or any other text gives null.
        /// </summary>
        public static Guid? ParseId(HttpResponseMessage? This)
        {
            Guid? result = null;
            if (This.Headers.TryGetValues(Id_Header, out var values)
                && values.FirstOrDefault() is string value
                && Guid.TryParse(value, out var parsed))
            {
                result = parsed;
            }

            return result;
        }
    }
}
