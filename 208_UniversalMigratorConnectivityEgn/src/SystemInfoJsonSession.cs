/*
 * Holds session data with a CSRF token, which the debugger display adds after the base display's
 * data.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record SystemInfoJsonSession : JsonRecord
{
    public string? CsrfToken { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(CsrfToken)
        ;
}
