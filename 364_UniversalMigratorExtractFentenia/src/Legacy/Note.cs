namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Resources = global::UniversalMigrator.Extract.Resources;

/// <summary>
/// Object-type ids that the related-object type of a note can be compared against.
/// </summary>
internal static class RelatedObjectTypes
{
    /// <summary>
    /// Kept as a string rather than a Guid, so comparisons with RelatedObjectType are plain text
    /// comparisons.
    /// </summary>
    public static string DocumentItem { get; } = "bbj619c2-3331-41a4-a132-bef160c1b475";
}

/// <summary>
/// A note linked to a case, a contact and, optionally, another object; each link may be null
/// because the query uses outer joins.
/// </summary>
internal record Note : BaseRecord
{
    /// <summary>
    /// Gets the unique identifier for the matter/case.
    /// </summary>
    public required Guid? MatterId { get; init; }

    /// <summary>
    /// Gets the unique identifier for the contact.
    /// </summary>
    public required Guid? ContactId { get; init; }

    /// <summary>
    /// Gets the unique identifier for the related object.
    /// </summary>
    public required Guid? RelatedObjectId { get; init; }

    /// <summary>
    /// Gets the ObjectType of the related object.
    /// </summary>
    public required string RelatedObjectType { get; init; }

    /// <summary>
    /// Gets the displayable date for the note.
    /// </summary>
    public required DateTime? DisplayDate { get; init; }

    /// <summary>
    /// Adds no members to the debugger display, so it shows only what the base record builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)

        => base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// ContactId is read through ContactProxyIdentifier, not ContactId; each link is read under its
    /// column alias in the query.
    /// </summary>
    private static Note Parser(
        DataReaderParserContext Context)

        => new()
        {
            Id = Context.Id(
                ParserKey: Resources.Id),
            DisplayName = Context.DisplayName(
                ParserKey: Resources.DisplayName),
            DisplayText = Context.DisplayText(
                ParserKey: Resources.DisplayText),
            DisplayDate = Context.DisplayDate(
                ParserKey: Resources.DisplayDate),
            Created_At_Utc = Context.Created_At(
                ParserKey: Resources.Created_At_Utc),
            Updated_At_Utc = Context.Updated_At(
                ParserKey: Resources.Updated_At_Utc),
            Created_By = Context.Created_By(
                ParserKey: Resources.Created_By),
            Updated_By = Context.Updated_By(
                ParserKey: Resources.Updated_By),
            ContactId = Context.ContactProxyIdentifier(
                ParserKey: "Contact_ProxyIdentifier"),
            MatterId = Context.MatterId(
                ParserKey: "Matter_ProxyIdentifier"),
            RelatedObjectId = Context.RelatedObjectId(
                ParserKey: "Object_ProxyIdentifier"),
            RelatedObjectType = Context.RelatedObjectType(
                ParserKey: nameof(Note.RelatedObjectType))
        };

    /// <summary>
    /// Streams every note; rows the parser turns into a default record are dropped.
    /// </summary>
    public static IAsyncEnumerable<Note> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The subject and body are cast to nvarchar(max), so they are read whole. Audit columns
        // are always NULL, and the outer joins keep notes that have no case or contact, leaving
        // those ids null.
        const string NOTE = "SELECT  cast(noted.note_id as varchar(40)) AS Id, cast (noted.notesubject as nvarchar(max)) AS DisplayName, cast (noted.note as nvarchar(max)) AS DisplayText, noted.note_date AS DisplayDate, NULL AS Created_At_Utc, NULL AS Updated_At_Utc, NULL AS Created_By, NULL AS Updated_By, cast (cont.contact_proxy_id as varchar(40)) AS Contact_ProxyIdentifier, cast (MATTER_ASSOCIATED_TABLE_VIEW.Matter_ProxyIdentifier as varchar(40)) AS Matter_ProxyIdentifier, cast (noted.object_id as varchar(40)) AS Object_ProxyIdentifier, cast (noted.object_type_id as varchar(40)) AS RelatedObjectType  FROM dbo.card_note noted LEFT OUTER JOIN dbo.Matter_ProxyIdentifier AS MATTER_ASSOCIATED_TABLE_VIEW ON MATTER_ASSOCIATED_TABLE_VIEW.Matter_Id = noted.matter_id LEFT JOIN dbo.Contact_ContactIdentifier AS cont ON cont.contact_id = noted.contact_id";

        // Notes have no separator flag, so only default rows are filtered.
        return LegacyParser.ListAsync(
                    ConnectionString: ConnectionString,
                    ConnectionType: ConnectionType,
                    Parser: Parser,
                    Query: NOTE,
                    Token: Token)
                .WhereIsNotDefault();
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>
    /// A string that represents the current object.
    /// </returns>
    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append(nameof(Note));
        builder.Append(" { ");

        // The space is added only when members were printed.
        if (this.PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Prints the member.
    /// </summary>
    /// <param name="builder">The builder.</param>
    /// <returns>True if successful.</returns>
    protected override bool PrintMembers(
        StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append("; ");
        }

        builder.Append(nameof(this.MatterId));
        builder.Append(" = ");
        builder.Append(this.MatterId.ToString());
        builder.Append(", ");

        builder.Append(nameof(this.ContactId));
        builder.Append(" = ");
        builder.Append(this.ContactId.ToString());
        builder.Append(", ");

        builder.Append(nameof(this.RelatedObjectId));
        builder.Append(" = ");
        builder.Append(this.RelatedObjectId.ToString());
        builder.Append(", ");

        builder.Append(nameof(this.RelatedObjectType));
        builder.Append(" = ");
        // Appended as it is; a null string appends nothing.
        builder.Append(this.RelatedObjectType);
        builder.Append(", ");

        builder.Append(nameof(this.DisplayDate));
        builder.Append(" = ");
        builder.Append(this.DisplayDate.ToString());
        return true;
    }

    /// <summary>
    /// The copy constructor.
    /// </summary>
    [SetsRequiredMembers]
    protected Note(Note original)
        : base(original)
    {
        MatterId = original.MatterId;
        ContactId = original.ContactId;
        RelatedObjectId = original.RelatedObjectId;
        RelatedObjectType = original.RelatedObjectType;
        DisplayDate = original.DisplayDate;
    }
}
