/*
 * Binds the generic search results wrapper to person results and adds no members.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record PersonSearchResultsJson
  : SearchResultsJson<PersonSearchResultJson>
{
}
