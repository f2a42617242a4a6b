/*
 * Carries a presigned URL from a response and shows that URL in the debugger display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
    public record PresignedUrlResponse : JsonRecord
    {
        public string PresignedUrl { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(PresignedUrl);
        }
    }
}
