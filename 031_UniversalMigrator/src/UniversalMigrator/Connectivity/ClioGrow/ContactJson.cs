/*
 * Models a contact as it arrives in JSON. It carries name parts, creation and update timestamps,
 * optional linked ids, and lists of employers, custom values, phones, emails, addresses and tags,
 * plus an optional referrer. Every property is marked required, so each initializer must set all
 * of them.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public record ContactJson : SlugJson<ContactJson>
{
    public required string Full_Name { get; init; }

    public required ContactJsonType Type { get; init; }

    public required DateTimeJson Created_At { get; init; }

    public required DateTimeJson Updated_At { get; init; }

    /// <summary>
    /// Required yet nullable: the value must be assigned, but null is accepted; the same holds for
    /// the other nullable members below.
    /// </summary>
    public required long? Source_Id { get; init; }

    public required long? Status_Id { get; init; }

    public required long? Clio_Id { get; init; }

    public required string? First_Name { get; init; }

    public required string? Middle_Name { get; init; }

    public required string? Last_Name { get; init; }

    public required string? Prefix { get; init; }

    public required DateTime? Date_Of_Birth_Standard { get; init; }

    public required ImmutableList<EmployerJson> Companies { get; init; }

    public required ImmutableList<CustomFieldValueJson> Custom_Values { get; init; }

    public required ImmutableList<PhoneNumberJson> Phone_Numbers { get; init; }

    public required ImmutableList<EmailAddressJson> Email_Addresses { get; init; }

    public required ImmutableList<PostalAddressJson> Addresses { get; init; }

    public required ImmutableList<TagJson> Tags { get; init; }

    public required SlugJson? Referrer { get; init; }

    /// <summary>
    /// Builds on the base debugger text, adding the contact type as its type part and the full name
    /// as its data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Full_Name);
}
