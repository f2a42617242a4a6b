/*
 * Holds one contact record: identity, name, address, contact and source fields, mostly as
 * init-only nullable strings.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ContactJson: JsonBase<string>
{
    public string? EntityCode { get; init; }

    public string? Branch { get; init; }

    public string? CalendarTimezone { get; init; }

    /// <summary>
    /// Nullable, so a missing category list is null and distinct from an empty array.
    /// </summary>
    public System.Collections.Immutable.ImmutableArray<string>? Category { get; init; }

    /// <summary>
    /// Not declared nullable, so a record created without it keeps the default value of
    /// ContactJsonType.
    /// </summary>
    public UniversalMigrator.Connectivity.SimpleLaw.ContactJsonType ClientType { get; init; }

    public string? Name { get; init; }

    /// <summary>
    /// ContactFirstName and ContactLastName are separate fields from FirstName and LastName below.
    /// </summary>
    public string? ContactFirstName { get; init; }

    public string? ContactLastName { get; init; }

    public string? Salutation { get; init; }

    public string? FirstName { get; init; }

    public string? LastName { get; init; }

    public string? Street { get; init; }

    public string? City { get; init; }

    public string? State { get; init; }

    public string? StateAbbr { get; init; }

    public string? Country { get; init; }

    public string? County { get; init; }

    public string? Zip { get; init; }

    public string? Email { get; init; }

    public string? UserId { get; init; }

    public string? InterestedIn { get; init; }

    public string? Mobile { get; init; }

    public string? MobilePrefix { get; init; }

    public string? PreferredPronouns { get; init; }

    public string? SourceFrom { get; init; }

    public string? SourcePerson { get; init; }

    public string? Subject { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        // The debugger display shows ClientType in the type slot and Name as data.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(ClientType).Data.Add(Name);
    }
}
