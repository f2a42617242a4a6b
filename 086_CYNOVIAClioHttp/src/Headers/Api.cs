/*
 * Reads the API version header from a response into a nullable Version and passes it to the
 * debugger display.
 */
using System.Linq;

namespace CYNOVIA.Clio.Http.Headers
{

    public record Api : DisplayRecord
    {
        public static readonly string Version_Header = "X-API-VERSION";

        public Version? Version { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Version);


        public Api(HttpResponseMessage? This = default)
        {
            if (This != null)
            {
                this.Version = ParseVersion(This);
            }
        }


        /// <summary>
        /// Uses only the first header value. A missing header, or text that Version.TryParse
        /// rejects, gives null. For example, a lone "4" without a minor part gives null, while
        /// "4.0.0" gives 4.0.0.
        /// </summary>
        public static Version? ParseVersion(HttpResponseMessage? This)
        {
            Version? result = null;
            if (This.Headers.TryGetValues(Version_Header, out var values)
                && values.FirstOrDefault() is string value
                && Version.TryParse(value, out var parsed))
            {
                result = parsed;
            }

            return result;
        }
    }
}
