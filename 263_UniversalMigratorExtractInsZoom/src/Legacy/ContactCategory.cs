using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// Represents the extension parameters for a relationship between a model <see cref="Contact_Category" /> and records of type <see cref="LegacyRecord{T}" />, defining the extended data schema.
/// </summary>
/// <remarks>
/// Contains data queried from the InsZoom database.
/// </remarks>
internal record ContactCategory : LegacyRecord<long>
{
    /// <summary>
    /// Gets the reference code for the current model.
    /// </summary>
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Gets the referenced <see cref="Contact_Category" />.
    /// </summary>
    public required Contact_Category Contact_Category { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Contact_Category)
            .Data.Add(ReferenceCode);

    /// <summary>
    /// Reads one row; a null column yields a null Id and an Unknown category.
    /// </summary>
    static ContactCategory Parser(DataReaderParserContext Context)
    {
        // The same column feeds both Id and the category, so Id holds the raw code while unmatched
        // or null codes all map to Unknown; ReferenceCode is the enum's name, not the number.
        Contact_Category cc = Contact_Categories.Parse(Context.TryParseLong(Names.Contact_Category));
        return new()
        {
            Id = Context.TryParseLong(Names.Contact_Category),
            ReferenceCode = $"{cc}",
            Contact_Category = cc
        };
    }

    /// <summary>
    /// Lists every distinct record, with <see cref="Contact_Category" /> parsed by <see cref="Contact_Categories" />.
    /// </summary>
    public new static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync<ContactCategory>(ConnectionString, ConnectionType, Parser, Queries.ListByContact_Category, Token)
            .Distinct();

    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder sb = new();
        _ = sb.Append($"{nameof(ContactCategory)} ");
        _ = sb.Append('{');
        // PrintMembers always returns true here, so a space always precedes the closing brace.
        if (PrintMembers(sb))
        {
            _ = sb.Append(' ');
        }
        _ = sb.Append('}');
        return sb.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only when the base record printed members, so the list never
        // starts with a comma.
        if (base.PrintMembers(builder))
        {
            _ = builder.Append(", ");
        }

        _ = builder.Append(nameof(ReferenceCode));
        _ = builder.Append(" = ");
        _ = builder.Append(ReferenceCode);
        _ = builder.Append(", ");
        // Only the enum name is written here, with no member label, unlike ReferenceCode above.
        _ = builder.Append(Contact_Category.ToString());
        return true;
    }
}
