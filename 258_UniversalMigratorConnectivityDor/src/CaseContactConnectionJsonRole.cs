/*
 * Record for one role a contact holds within a case connection, keyed through IHasId by its role
 * id.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Dordelio;

public record CaseContactConnectionJsonRole
    : JsonBase
    , IHasId<string>
{
    public string CaseContactConnectionRoleId { get; init; }
    public string RoleOnCase { get; init; }

    string IHasId<string>.Id { get { return this.CaseContactConnectionRoleId; } }
}
