/*
 * Query endpoint that lists lawsuit phase types and deserializes them as LawSuitPhaseType1Json
 * records.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitPhaseType1Endpoint : QueryEndpoint<LawSuitPhaseType1Json>
{
    protected override String GetDefaultPath() => "/api/LawsuitPhaseType/GetLawsuitPhaseTypeList";

    public LawSuitPhaseType1Endpoint()
    {
    }
}
