using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO for a reference-data entry keyed by an integer id, used by the currency and state lists.
/// </summary>
public record LongEnumerationJson : EnumerationJson<long>;
