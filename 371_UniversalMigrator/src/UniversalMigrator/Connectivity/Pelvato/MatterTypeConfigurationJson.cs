/*
 * Models one matter type configuration as read from JSON: its items, version and publish data, and
 * nested settings changes, identified by MatterTypeId.
 */
namespace UniversalMigrator.Connectivity.Pelvato;
public record MatterTypeConfigurationJson : System.Text.Json.JsonRecord, System.Data.IHasId<string>
{
    /// <summary>
    /// Explicit implementation, so Id is reachable only through the IHasId interface and always
    /// returns MatterTypeId.
    /// </summary>
    string System.Data.IHasId<string>.Id => MatterTypeId;
    /// <summary>
    /// Binds the JSON key "$sbEntityType" to JsonType, since a C# identifier cannot start with "$".
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("$sbEntityType")]
    public string JsonType { get; init; }
    public string MatterTypeId { get; init; }
    public string DefaultClient { get; init; }
    public string DefaultOtherSide { get; init; }
    public string InitiatingParty { get; init; }
    public string RespondingParty { get; init; }
    public bool DoNotGroupBySubItems { get; init; }
    /// <summary>
    /// Nullable so that a missing or null value stays distinct from an explicit false.
    /// </summary>
    public bool? NotActingAsAttorney { get; init; }
    public string UserId { get; init; }
    /// <summary>
    /// Has no initializer, so if deserialization never sets it this is a default ImmutableArray,
    /// which throws when enumerated; check IsDefault first.
    /// </summary>
    public System.Collections.Immutable.ImmutableArray<MatterTypeConfigurationJsonItem> Items { get; init; }
    public System.Collections.Immutable.ImmutableArray<string> possibleClients { get; init; }
    public string PublishId { get; init; }
    public System.DateTime PublishedAt { get; init; }
    public string MatterTypeVersionId { get; init; }
    public bool IsMerged { get; init; }
    public bool IsFromServer { get; init; }
    public System.DateTime ValidFrom { get; init; }
    /// <summary>
    /// Nullable, unlike ValidFrom, so a record may carry no end value.
    /// </summary>
    public System.DateTime? ValidTo { get; init; }
    public string BaseVersionId { get; init; }
    /// <summary>
    /// e.g. "DeletedItems":[{"Id":"deletedItem898DLQ4YL0H4DHXUFJM0EY7DOWLLXQDS","Name":"Payment Instruction Form"},{"Id":"deletedItemZ2QE6EPZ5N53DYOMNLYKFAAB3IGTCL6B","Name":"Payment Instruction Form"},{"Id":"deletedItemD1JSBM3OA6G5VRGYYY778Q44I2C3M7XS","Name":"Payment Instruction Form"},{"Id":"deletedItemPDZZT3MBPUPTJHEJVBEI9UIK5QIZ1U58","Name":"Payment Instruction Form"},{"Id":"deletedItemI2DQH7L44F5RRPH21GS4WJSBXRJCDSZA","Name":"Trust account deposit form"}]
    /// </summary>
    public System.Collections.Immutable.ImmutableArray<object>? DeletedItems { get; init; }
    /// <summary>
    /// e.g. "alphabeticNumberingItems":["itemSBJ6A2X2M5I95MMIP0MOQF4TSFJVZV6J"],
    /// </summary>
    public System.Collections.Immutable.ImmutableArray<string>? alphabeticNumberingItems { get; init; }
    /// <summary>
    /// Nested overrides record with its own "$sbEntityType" key.
    /// </summary>
    public MatterTypeConfigurationJsonOverrides settingsChanges { get; init; }
    public string VersionId { get; init; }
}
