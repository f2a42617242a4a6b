/*
 * Holds one API error entry, its message and error code; its debugger display adds the code to the
 * type part and the message to the data part.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record ErrorJson : JsonRecord
{
    public string Message { get; init; }
    public string ErrorCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
        )
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(ErrorCode)
            .Data.Add(Message);
}
