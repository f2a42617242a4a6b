/*
 * Query endpoint that lists sub-phase types as LawSuitPhaseType2Json records from the
 * LawsuitPhaseType API path.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitPhaseType2Endpoint : QueryEndpoint<LawSuitPhaseType2Json>
{
    protected override String GetDefaultPath() => "/api/LawsuitPhaseType/GetLawsuitSubPhaseTypeList";

    public LawSuitPhaseType2Endpoint()
    {
    }
}
