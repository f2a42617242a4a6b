using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO for a reference-data entry keyed by a string code.
/// </summary>
public record StringEnumerationJson : EnumerationJson<string>;
