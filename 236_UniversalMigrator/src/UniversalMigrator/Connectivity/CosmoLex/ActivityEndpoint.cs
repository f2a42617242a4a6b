/*
 * Pages and fetches activities by string key, optionally narrowed to one matter through a query
 * parameter.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class ActivityEndpoint : Endpoint<string, ActivityJson>
{
    public required string? MatterId { get; init; } = default!;

    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "activities";

    protected override void FillPageUriParams(IDictionary<string, string> Target)
    {
        // A blank or null MatterId sends no matterId parameter.
        if (MatterId.IsNotBlank())
        {
            Target[/*lang=json,strict*/ "matterId"] = MatterId;
        }
    }
}
