using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
///     Represent a Identifier used for a Lookup
/// </summary>
public record LookupJson : JsonRecord<long>
{
    /// <inheritdoc />
    [JsonPropertyName(@"Item")]
    public override long Id
    {
        // The id is stored on the base record; only its JSON name is changed here, to Item.
        get => base.Id;
        init => base.Id = value;
    }

    /// <summary>
    ///     Have I been deleted
    /// </summary>
    public required bool Deleted { get; init; }

    /// <summary>
    ///     Am I hidden?
    /// </summary>
    public required bool Hidden { get; init; }

    /// <summary>
    ///     How is this Lookup displayed?
    /// </summary>
    public required string DisplayValue { get; init; }

    /// <summary>
    ///     Object Type this Lookup represents
    /// </summary>
    public required long ObjectType { get; init; }

    /// <summary>
    ///     What is the version of the object this Lookup is pointing to?
    /// </summary>
    public required long? Version { get; init; }

    /// <summary>
    ///     The type of version indicator this Lookup uses
    /// </summary>
    public required VersionType VersionType { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
           .Data.Add(DisplayValue)
           .Status.IsDeleted(Deleted)
           .Status.IsArchived(Hidden)
           .Postfix.AddExpression(Version, v => $"Version: {v}");

    /// <inheritdoc />
    public override string ToString()
    {
        // Written by hand so the printed type name reads Lookup rather than the record's own name.
        var builder = new StringBuilder();
        builder.Append(@"Lookup");
        builder.Append(@" { ");
        // The trailing space is added only when members were printed, giving "Lookup { ... }".
        if (PrintMembers(builder))
            builder.Append(@" ");
        builder.Append(@"}");
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members, if any were written, are separated from this record's members by a comma.
        if (base.PrintMembers(builder))
            builder.Append(@", ");
        builder.Append(@"Deleted");
        builder.Append(@" = ");
        builder.Append(Deleted.ToString());
        builder.Append(@", ");
        builder.Append(@"Hidden");
        builder.Append(@" = ");
        builder.Append(Hidden.ToString());
        builder.Append(@", ");
        builder.Append(@"DisplayValue");
        builder.Append(@" = ");
        builder.Append(DisplayValue);
        builder.Append(@", ");
        builder.Append(@"ObjectType");
        builder.Append(@" = ");
        builder.Append(ObjectType.ToString());
        builder.Append(@", ");
        builder.Append(@"Version");
        builder.Append(@" = ");
        // No separator follows Version, so it runs straight into VersionType in the output; a null
        // Version prints as empty text.
        builder.Append(Version.ToString());
        builder.Append(@"VersionType");
        builder.Append(@" = ");
        builder.Append(VersionType.ToString());
        return true;
    }
}
