/*
 * A contact reference in a matter's other-parties list, together with its role.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record MatterParticipatingContactListJsonOtherParty : ContactRefJson
{
    public string? Role { get; init; }
}
