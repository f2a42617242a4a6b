/*
 * Reads every row of the Notes table into a NoteItem record through LegacyParser.ListAsync, which
 * calls the private Parser once per row. Parser takes the note's id, owning contact, parent id,
 * active flag and three description texts, plus the created and updated audit fields.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record NoteItem : LegacyBase<string>
{
    public required string Contact_Id { get; init; }

    public required string ParentId { get; init; }

    public required bool IsActive { get; init; }

    /// <summary>
    /// Description_HTML and the two Txt fields are kept as separate strings, and nothing here
    /// converts one into another.
    /// </summary>
    public required string Description_HTML { get; init; }

    public required string Description_Txt_1 { get; init; }

    public required string Description_Txt_2 { get; init; }

    /// <summary>
    /// The debugger display ends with the contact id, labelled Legacy.ContactId, after whatever the
    /// base builder shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Postfix
            .AddExpression(
                this.Contact_Id,
                "Legacy.ContactId");
    }

    private static NoteItem Parser(
        DataReaderParserContext Context)
    {
        // The contact id goes through Context.ContactId rather than TryParseString, unlike the
        // plain id and parent id strings.
        return new ()
        {
            Id = Context.TryParseString("Legacy.Id", true),
            Contact_Id = Context.ContactId("Legacy.ContactId"),
            ParentId = Context.TryParseString(
                "Legacy.ParentId",
                true),
            IsActive = Context.TryParseBool("Legacy.IsActive"),
            Description_HTML = Context.TryParseString(
                "Legacy.Description_HTML",
                true),
            Description_Txt_1 = Context.TryParseString(
                "Legacy.Description_Txt_1",
                true),
            Description_Txt_2 = Context.TryParseString(
                "Legacy.Description_Txt_2",
                true),
            Created_At = Context.Created_At("Legacy.Date"),
            Created_By = Context.Created_By("Legacy.Initials"),
            Updated_At = Context.Updated_At("Legacy.Stamp"),
            Updated_By = Context.Updated_By("Legacy.Initials")
        };
    }

    public static IAsyncEnumerable<NoteItem> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query has no filter, so inactive notes are read too; IsActive only records the flag,
        // and nothing here skips those notes.
        var Query = @"
			Select
				N.NotesId,
				N.PartyIdInternal,
				N.NoteTitle,
				N.IsActive,
				N.Description_HTML,
				N.Description_Txt1,
				N.Description_Txt2,
				N.Stamp,
				N.Date,
				N.Initials,
				N.Stamp,
				N.Initials
			From
				Notes N";

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            (DataReaderParserFactory<NoteItem, DataReaderParserContext>)Parser,
            Query,
            Token);
    }
}
