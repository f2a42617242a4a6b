/*
 * JSON record whose Id is read from and written to the FirmCustomFieldId property.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitTypeCustomFieldJson : JsonRecord<long>
{
    [JsonPropertyName("FirmCustomFieldId")]
    public override long Id
    {
        get => base.Id;
        init => base.Id = value;
    }
}
