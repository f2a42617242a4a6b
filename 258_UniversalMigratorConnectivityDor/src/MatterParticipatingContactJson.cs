/*
 * Record pairing an optional case-contact connection with an optional role, taking its IHasId key
 * from the nested connection.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

public record MatterParticipatingContactJson
    : JsonBase
    , IHasId<string>
{
    //https://api.dordelio.com/swagger/ui/index#!/012.MatterParticipatingContact/012.MatterParticipatingContact_GetByID
    public MatterParticipatingContactJson_CaseContactConnection? CaseContactConnection { get; init; }
    //https://api.dordelio.com/swagger/ui/index#!/012.MatterParticipatingContact/012.MatterParticipatingContact_GetByID
    public MatterParticipatingContactJson_CaseContactConnectionRole? CaseContactConnectionRole { get; init; }

    /// <summary>
    /// Returns null when the connection is absent, so this id is nullable even though the interface
    /// is declared over string.
    /// </summary>
    string? IHasId<string>.Id { get { return this.CaseContactConnection?.CaseContactConnectionId; } }
}
