/*
 * Holds one organization link from a contact's JSON: a "$type" value, an organization id and a
 * business role, all optional strings. The debugger display adds the id and the role to what the
 * base record supplies. The members below build text, hashing and equality over all three values,
 * and ContactItemJsonPerson keeps a list of these.
 */
using static System.DisplayBuilder;
using static System.StringExtensions;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato;

public record ContactItemJsonAssociatedOrganization : JsonRecord
{
    /// <summary>
    /// System.Text.Json maps the literal "$type" JSON name onto this property, so the value is kept
    /// as an ordinary string.
    /// </summary>
    [JsonPropertyName("$type")]
    public string? JsonType { get; init; }

    public string? OrganizationId { get; init; }

    public string? BusinessRole { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        Builder = base.GetDebuggerDisplayBuilder(Builder);
        Builder.Id.Add(OrganizationId);
        Builder.Data.Add(BusinessRole);
        return Builder;
    }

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

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append($" ");
        builder.Append($$"""JsonType = {{JsonType}}""");
        builder.Append($$""", OrganizationId = {{OrganizationId}}""");
        builder.Append($$""", BusinessRole = {{BusinessRole}}""");
        return true;
    }

    /// <summary>
    /// Each step multiplies the running value by -1521134295 and adds the next member's hash, and
    /// unchecked lets overflow wrap. Null strings hash to 0, so a base hash of 0 with all three
    /// values null gives 0.
    /// </summary>
    public override int GetHashCode()
        => unchecked(((
        base.GetHashCode() * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(JsonType)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(OrganizationId)) * -1521134295
        + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(BusinessRole));

    /// <summary>
    /// Record equality compares this type, so a derived record holding the same values is not equal
    /// to an instance of this one.
    /// </summary>
    protected override Type EqualityContract
        => typeof(ContactItemJsonAssociatedOrganization);
    #endregion
};
