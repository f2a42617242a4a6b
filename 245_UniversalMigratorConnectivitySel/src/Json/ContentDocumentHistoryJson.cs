using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

/// <summary>
/// Seltalio form of the shared history record; it adds no fields.
/// </summary>
public record ContentDocumentHistoryJson : ContentDocumentHistoryJsonBase;
