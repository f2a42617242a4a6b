/*
 * Extracts the bulk action identifier header from a response as a nullable long and adds it to the
 * Id part of the debugger display.
 */
using System.Linq;

namespace CYNOVIA.Clio.Http.Headers
{

    public record BulkAction : DisplayRecord
    {
        public static readonly string Id_Header = "X-Bulk-Action";

        public long? Id { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(Id);


        public BulkAction(HttpResponseMessage? This = default)
        {
            if (This != null)
            {
                this.Id = ParseId(This);
            }
        }


        /// <summary>
        /// Expects a non-null response, which the constructor ensures. Only the first value counts,
        /// and non-numeric or out-of-range text such as "abc" yields null instead of throwing.
        /// </summary>
        public static long? ParseId(HttpResponseMessage? This)
        {
            long? result = null;
            if (This.Headers.TryGetValues(Id_Header, out var values)
                && values.FirstOrDefault() is string value
                && long.TryParse(value, out long parsed))
            {
                result = parsed;
            }

            return result;
        }
    }
}
