/*
 * Query endpoint that returns lawsuit party types as LawSuitPartyTypeJson records.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitPartyTypeEndpoint : QueryEndpoint<LawSuitPartyTypeJson>
{
    protected override String GetDefaultPath() => "/api/LawsuitPartyType/GetLawsuitPartyTypeList";

    public LawSuitPartyTypeEndpoint()
    {
    }
}
