/*
 * Holds the two nullable foreign keys of a preset record; both are read through the same custom
 * nullable long converter.
 */
namespace CYNOVIA.FenviRex;

using System.Text.Json.Serialization;

public record RelationshipTypeCustomFieldPresetForeignKeysJson : ForeignKeysJson
{
    [JsonConverter(typeof(System.Text.Json.Serialization.LongParseJsonConverter_Nullable))]
    public long? ParticipantType { get; init; }

    [JsonConverter(typeof(System.Text.Json.Serialization.LongParseJsonConverter_Nullable))]
    public long? ParticipantDataField { get; init; }
}
