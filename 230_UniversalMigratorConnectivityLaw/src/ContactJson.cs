/*
 * Holds one contact as read from JSON, keyed by the long inherited from JsonBase<long>. The three
 * date properties go through NullableDateTimeOffsetParseJsonConverter. The address, email, phone
 * and tag lists go through EmbeddedJsonConverter<ApiClientSerializer>. All properties are
 * init-only, so they are set only while the record is built.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record ContactJson : JsonBase<long>
{
    public string? Uuid { get; init; }
    public ContactJsonType Type { get; init; }
    public string? Number { get; init; }
    public string? Name { get; init; }
    public string? First_Name { get; init; }
    public string? Middle_Name { get; init; }
    public string? Last_Name { get; init; }
    public string? Titile { get; init; }
    public string? Website { get; init; }

    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Created_At { get; init; }

    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Updated_At { get; init; }
    public long? Team_Id { get; init; }
    public long? Company_Id { get; init; }
    public long? Source_Id { get; init; }
    public long? Referred_By { get; init; }
    public string? Box_Folder_Id { get; init; }
    public bool? Is_Lead { get; init; }
    public string? Ledes_Client_Id { get; init; }

    [JsonConverter(typeof(NullableDateTimeOffsetParseJsonConverter))]
    public DateTimeOffset? Date_Of_Birthday { get; init; }
    public string? Note { get; init; }
    /// <summary>
    /// With no converter attribute, each element is read as a CustomFieldValueJson by the
    /// serializer's ordinary rules. The nullable wrapper keeps an absent list null, not an empty
    /// array.
    /// </summary>
    public ImmutableArray<CustomFieldValueJson>? Custom_Fields { get; init; }

    /// <summary>
    /// The same closed converter type is applied to each of the four nested lists below.
    /// </summary>
    [JsonConverter(typeof(EmbeddedJsonConverter<ApiClientSerializer>))]
    public ImmutableArray<AddressJson>? Addresses { get; init; }

    [JsonConverter(typeof(EmbeddedJsonConverter<ApiClientSerializer>))]
    public ImmutableArray<EmailJson>? Emails { get; init; }

    [JsonConverter(typeof(EmbeddedJsonConverter<ApiClientSerializer>))]
    public ImmutableArray<PhoneJson>? Phones { get; init; }

    [JsonConverter(typeof(EmbeddedJsonConverter<ApiClientSerializer>))]
    public ImmutableArray<TagJson>? Tags { get; init; }
}
