using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

/// <summary>
/// Seltalio form of the shared version comment record; no added fields.
/// </summary>
public record ContentVersionCommentJson : ContentVersionCommentJsonBase;
