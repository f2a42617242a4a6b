/*
 * Reply data for a version download request: the URL to fetch the file from, which also shows in
 * the debugger display.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public record DocumentVersionDownloadJson : JsonRecord
{
    public string? Url { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Url)
            ;
    }
}
