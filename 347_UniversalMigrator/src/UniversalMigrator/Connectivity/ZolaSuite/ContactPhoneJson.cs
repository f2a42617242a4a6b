/*
 * Models one phone entry of a contact, with a long identifier inherited from JsonRecord<long>;
 * every JSON key comes from nameof, so renaming a property also renames the key it reads and
 * writes.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

[JsonRecordContract]
public partial record ContactPhoneJson : JsonRecord<long>
{
    [JsonPropertyName(nameof(PhoneNumber))]
    public string PhoneNumber { get; init; } = default!;

    [JsonPropertyName(nameof(PhoneType))]
    public ContactPhoneType PhoneType { get; init; } = default!;

    [JsonPropertyName(nameof(PhoneTypeName))]
    public string PhoneTypeName { get; init; } = default!;

    [JsonPropertyName(nameof(IsPrimary))]
    public bool? IsPrimary { get; init; } = default!;

    [JsonPropertyName(nameof(PhoneRefTable))]
    public ContactReferenceTable PhoneRefTable { get; init; } = default!;

    [JsonPropertyName(nameof(PhoneRefId))]
    public long PhoneRefId { get; init; } = default!;

    [JsonPropertyName(nameof(IsDeleted))]
    public bool? IsDeleted { get; init; } = default!;

    /// <summary>
    /// Debugger text shows the inherited Id, the phone type and the number; a null IsDeleted is
    /// shown as not deleted because GetValueOrDefault yields false.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Type.Add(PhoneType).Data.Add(PhoneNumber).Status.IsDeleted(IsDeleted.GetValueOrDefault());
}
