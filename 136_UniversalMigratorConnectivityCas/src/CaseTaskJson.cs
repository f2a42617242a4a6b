/*
 * Case task record pairing CaseTaskJsonAttributes with CaseTaskJsonRelationships.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record CaseTaskJson : JsonBase<string, CaseTaskJsonAttributes, CaseTaskJsonRelationships>
{
}
