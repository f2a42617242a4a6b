/*
 * Models a contact website address with a RefTable and RefId pair; unlike ContactPhoneJson, it
 * inherits the plain JsonRecord and declares its own long Id.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

[JsonRecordContract]
public partial record ContactWebsiteJson : JsonRecord
{
    [JsonPropertyName(nameof(Id))]
    public long Id { get; init; } = default!;

    [JsonPropertyName(nameof(WebsiteAddress))]
    public string WebsiteAddress { get; init; } = default!;

    [JsonPropertyName(nameof(RefId))]
    public long RefId { get; init; } = default!;

    [JsonPropertyName(nameof(RefTable))]
    public ContactReferenceTable RefTable { get; init; } = default!;

    [JsonPropertyName(nameof(IsDeleted))]
    public bool? IsDeleted { get; init; } = default!;

    /// <summary>
    /// Debugger text lists the Id, the address and the deleted status, treating a null IsDeleted as
    /// false.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(WebsiteAddress).Status.IsDeleted(IsDeleted.GetValueOrDefault());
}
