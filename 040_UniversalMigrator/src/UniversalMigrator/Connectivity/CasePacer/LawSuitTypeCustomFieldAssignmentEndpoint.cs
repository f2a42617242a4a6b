/*
 * Query endpoint that lists lawsuit type custom field assignments and returns them as
 * LawSuitTypeCustomFieldAssignmentJson records.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public class LawSuitTypeCustomFieldAssignmentEndpoint : QueryEndpoint<LawSuitTypeCustomFieldAssignmentJson>
{
    protected override String GetDefaultPath() => "/api/LawsuitTypeCustomFieldAssignment/GetLawsuitTypeCustomFieldAssignmentList";

    public LawSuitTypeCustomFieldAssignmentEndpoint()
    {
    }
}
