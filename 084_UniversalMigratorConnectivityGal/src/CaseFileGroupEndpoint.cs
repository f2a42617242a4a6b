using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public class CaseFileGroupEndpoint
        : Endpoint<CaseFileGroupJson>
{
    /// <summary>
    /// Read only: case file groups can be listed but not created here.
    /// </summary>
    protected override IAsyncEnumerable<CaseFileGroupJson> ListInternalAsync(CancellationToken Token)
            =>  ListAsync<CaseFileGroupJson>("/dynamic/API/V1/casefilegroups", Token);
}
