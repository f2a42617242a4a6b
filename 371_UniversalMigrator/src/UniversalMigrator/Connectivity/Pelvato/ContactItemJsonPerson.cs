/*
 * Describes a person from a contact's JSON: name parts such as title, first, middle and last name,
 * a suffix, other and earlier names, and an optional list of linked organizations. It extends
 * ContactItemJsonEntity, and its text, hash and equality members first defer to that base and then
 * add this record's eight values. Nothing here checks or combines the name parts.
 */
using System.Collections.Immutable;
using static System.DisplayBuilder;
using static System.StringExtensions;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Database;

namespace UniversalMigrator.Connectivity.Pelvato;

public record ContactItemJsonPerson : ContactItemJsonEntity
{
    public string? Title { get; init; }

    public string? FirstName { get; init; }

    public string? MiddleName { get; init; }

    public string? LastName { get; init; }

    public string? NameSuffix { get; init; }

    public string? OtherNames { get; init; }

    public string? PreviousNames { get; init; }

    /// <summary>
    /// A null value means the list is absent, which differs from an empty array. ImmutableArray
    /// compares by the underlying array reference, so two persons with equal organizations in
    /// separately built arrays hash and compare as different.
    /// </summary>
    public ImmutableArray<ContactItemJsonAssociatedOrganization>? AssosciatedOrganizations { get; init; }

    #region Automatic

    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append($$"""
            {{GetType().GetErrorName()}} {
            """);

        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');
        return $$"""{{Builder}}""";
    }

    /// <summary>
    /// Base members come first, followed by a single space, and then the fields in declaration
    /// order. The method always returns true, so ToString always adds a space before the closing
    /// brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append($" ");
        builder.Append($$"""Title = {{Title}}""");
        builder.Append($$""", FirstName = {{FirstName}}""");
        builder.Append($$""", MiddleName = {{MiddleName}}""");
        builder.Append($$""", LastName = {{LastName}}""");
        builder.Append($$""", NameSuffix = {{NameSuffix}}""");
        builder.Append($$""", OtherNames = {{OtherNames}}""");
        builder.Append($$""", PreviousNames = {{PreviousNames}}""");
        builder.Append($$""", AssosciatedOrganizations = {{AssosciatedOrganizations}}""");
        return true;
    }

    /// <summary>
    /// The hash folds the members in declaration order, starting from the base hash. Each step
    /// multiplies by -1521134295 and adds the next hash, with wraparound. A null organization list
    /// contributes 0.
    /// </summary>
    public override int GetHashCode()
        => unchecked((
        (((
        (((
        base.GetHashCode() * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(Title)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(FirstName)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(MiddleName)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(LastName)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(NameSuffix)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(OtherNames)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(PreviousNames)) * -1521134295
        + System.Collections.Generic.EqualityComparer<ImmutableArray<ContactItemJsonAssociatedOrganization>?>.Default.GetHashCode(AssosciatedOrganizations));

    /// <summary>
    /// Ties equality to this exact type, so a ContactItemJsonEntity and a person with matching
    /// shared values are not equal.
    /// </summary>
    protected override Type EqualityContract
        => typeof(ContactItemJsonPerson);
    #endregion
};
