/*
 * Maps one LegalServer team member from JSON, covering identity, contact names, phones, addresses,
 * lookup values for role, program and types, and an active flag. The lookup values and addresses
 * default to null when the JSON omits them, and Active defaults to false.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LegalServer;

public record UserJson : UuidBase<long>
{
    /// <summary>
    /// The override only forwards to the base Uuid so that this record reads and writes it under
    /// the JSON name user_uuid.
    /// </summary>
    [JsonPropertyName("user_uuid")]
    public override string? Uuid
    {
        get => base.Uuid;
        init => base.Uuid = value;
    }
    public string? Contact_Uuid { get; init; }
    public string? First { get; init; }
    public string? Middle { get; init; }
    public string? Last { get; init; }
    public string? Salutation { get; init; }
    public string? Suffix { get; init; }
    public string? Title { get; init; }
    public string? Email { get; init; }
    public string? Login { get; init; }
    public bool Active { get; init; } = false;
    public ImmutableArray<LookupValueJson?>? Types { get; init; } = null;
    public LookupValueJson? Role { get; init; } = null;
    public LookupValueJson? Program { get; init; } = null;
    public string? Phone_Fax { get; init; }
    public string? Phone_Home { get; init; }
    public string? Phone_Mobile { get; init; }
    public string? Phone_Other { get; init; }
    public string? Phone_Business { get; init; }
    public AddressJson? Address_Home { get; init; } = null;
    public AddressJson? Address_Work { get; init; } = null;
    public AddressJson? Address_Mailing { get; init; } = null;

    /// <summary>
    /// The debugger display shows the first and last names as data and the email as postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(new[] { First, Last }!)
        .Postfix.Add(Email);
}
