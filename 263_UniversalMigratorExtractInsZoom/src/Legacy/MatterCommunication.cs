/*
 * Reads matter communications from the legacy database as immutable records keyed by a string id.
 * ListAsync looks up the SQL command named Matter_Communication_List through Get. It then returns
 * the asynchronous sequence that LegacyParser.ListAsync builds from that command, the connection
 * settings and the private Parser. Parser maps columns, each chosen by Get on a Member value, onto
 * properties. It turns the three recipient columns into arrays and passes the two date columns
 * through OldIsNull.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.InsZoom.Legacy.Database;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

using static UniversalMigrator.Extract.InsZoom.Legacy.Database.LegacyNames;

/// <summary>
/// The Id inherited from LegacyBase is filled from the communication's own id column, so each
/// record is keyed by that column's value.
/// </summary>
internal record MatterCommunication : LegacyBase<string>
{
    /// <summary>
    /// Read from the same effective-from column as Created_At, but this copy goes through OldIsNull
    /// while Created_At goes through Context.Created_At.
    /// </summary>
    public required DateTime? Date_From { get; init; }
    public required string From_User_Id { get; init; }
    public required string Matter_Id { get; init; }
    /// <summary>
    /// Holds the entries of the To column after SplitSemicolon with empty entries removed, then
    /// Distinct drops repeats and keeps first-seen order; for example "a;;b;a" yields [a, b].
    /// </summary>
    public required ImmutableArray<string> To { get; init; }
    public required ImmutableArray<string> To_CC_Email { get; init; }
    public required ImmutableArray<string> To_BCC_Email { get; init; }
    public required string From_Email { get; init; }
    public required string From_Name { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required string Description_HTML { get; init; }
    public required string Description_Signature { get; init; }
    public required DateTime? Date_Deleted { get; init; }
    public required bool IsInactive { get; init; }

    /// <summary>
    /// Shows the base display with Subject added as data and the matter and sender ids as a
    /// trailing expression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject)
            .Postfix
            .AddExpression(Matter_Id, From_User_Id);
    }

    /// <summary>
    /// Every field is read from the current row through Context. Updated_At and Updated_By read the
    /// Matter_Applicant modified columns, not communication columns.
    /// </summary>
    private static MatterCommunication Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(Get(Member.Matter_Communication_CommunicationsID), true),
        To = [..Context.TryParseString(Get(Member.Matter_Communication_To), true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct()],
        IsInactive = Context.TryParseBoolYN(Get(Member.Matter_Communication_Inactive)),
        Date_From = Context.TryParseDateTime(Get(Member.Matter_Communication_EffectiveFromDate)).OldIsNull(),
        Matter_Id = Context.MatterId(Get(Member.Matter_MatterUniqueID)),
        From_User_Id = Context.TryParseString(Get(Member.Matter_Communication_From), true),
        To_CC_Email = [..Context.TryParseString(Get(Member.Matter_Communication_CC), true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct()],
        To_BCC_Email = [..Context.TryParseString(Get(Member.Matter_Communication_BCC), true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct()],
        From_Email = Context.TryParseString(Get(Member.Matter_Communication_FromEmail), true),
        From_Name = Context.TryParseString(Get(Member.Matter_Communication_FromName), true),
        Subject = Context.TryParseString(Get(Member.Matter_Communication_Subject), true),
        Description = Context.TryParseString(Get(Member.Matter_Communication_CommunicationNote), true),
        Description_HTML = Context.TryParseString(Get(Member.Matter_Communication_CommunicationNoteHTML), true),
        Description_Signature = Context.TryParseString(Get(Member.Matter_Communication_CommunicationNoteSignature), true),
        Date_Deleted = Context.TryParseDateTime(Get(Member.Matter_Communication_DeleteDate)).OldIsNull(),
        Created_At = Context.Created_At(Get(Member.Matter_Communication_EffectiveFromDate)),
        Created_By = Context.Created_By(Get(Member.Matter_Communication_UserId)),
        Updated_At = Context.Updated_At(Get(Member.Matter_Applicant_ModifiedDate)),
        Updated_By = Context.Updated_By(Get(Member.Matter_Applicant_ModifiedBy)),
    };

    public static IAsyncEnumerable<MatterCommunication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query is looked up by its SQLCommand name, so this method holds no SQL text of its
        // own.
        var Command = Get(SQLCommand.Matter_Communication_List);
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
