/*
 * Query endpoint that lists lawsuit types as LawSuitTypeJson records.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitTypeEndpoint : QueryEndpoint<LawSuitTypeJson>
{
    protected override String GetDefaultPath() => "/api/LawsuitType/GetLawsuitTypeList";

    /// <summary>
    /// This yields one default argument, Filter set to "Show = Y", which is produced lazily.
    /// </summary>
    protected override IEnumerable<(String, String?)> GetDefaultArgs()
    {
        yield return ("Filter", "Show = Y");
    }

    public LawSuitTypeEndpoint()
    {
    }
}
