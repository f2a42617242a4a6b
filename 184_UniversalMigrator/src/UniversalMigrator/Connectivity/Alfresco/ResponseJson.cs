/*
 * Reply shape carrying an optional "error" object, left null when the key is absent.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Alfresco;

public record ResponseJson : JsonRecord
{
    #region Properties
    [JsonPropertyName("error")]
    public ErrorJson? Error { get; init; }
    #endregion
}
