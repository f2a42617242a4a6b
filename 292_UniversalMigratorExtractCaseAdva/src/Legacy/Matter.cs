/*
 * Reads legacy matter rows into immutable records whose optional fields are nullable. While
 * parsing, Parser passes the dates through OldIsNull and the three user ids through ZeroIsNull
 * before storing them. It also inverts the source flag to produce IsActive. ListAsync streams the
 * parsed records through WhereIdIsValid. ToString and PrintMembers write every field with labels
 * taken from a.bo.
 */
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record Matter : LegacyRecord<Int64>
{
    public required DateTime? Intake_At { get; init; }
    public required String? Intake_By { get; init; }
    public required DateTime? Closed_At { get; init; }
    public required String? Closed_By { get; init; }
    public required Boolean IsActive { get; init; }
    public required String? ReferenceCode { get; init; }
    public required String? Location { get; init; }
    public required Int64? ResponsibleUserId { get; init; }
    public required Int64? AssistantUserId { get; init; }
    public required Int64? IntakeUserId { get; init; }
    public required String? BoxNumber { get; init; }

    #region Debugger Display

    /// <summary>
    /// ReferenceCode may be null, so the display can carry an empty entry.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }

    #endregion

    #region Instantiate

    /// <summary>
    /// The Id comes from Context.CaseId with the same key that ExpenseActivity_Misc reads for its
    /// MatterId, which is the value the two types are matched on. IsActive is the negation of the
    /// parsed bool: a true in the source gives IsActive false, and a false gives true. The user ids
    /// go through ZeroIsNull into Int64? properties, and the text fields are read with
    /// TryParseString(..., true).
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.CaseId(a.bo.adf()),
        Intake_At = Context.TryParseDateTime(a.bo.aiu()).OldIsNull(),
        Intake_By = Context.TryParseString(a.bo.aiv(), true),
        Closed_At = Context.TryParseDateTime(a.bo.aiw()).OldIsNull(),
        Closed_By = Context.TryParseString(a.bo.aix(), true),
        IsActive = !Context.TryParseBool(a.bo.aiy()),
        ReferenceCode = Context.TryParseString(a.bo.aiz(), true),
        BoxNumber = Context.TryParseString(a.bo.aja(), true),
        Location = Context.TryParseString(a.bo.ajb(), true),
        ResponsibleUserId = Context.TryParseLong(a.bo.ajc()).ZeroIsNull(),
        AssistantUserId = Context.TryParseLong(a.bo.ajd()).ZeroIsNull(),
        IntakeUserId = Context.TryParseLong(a.bo.aje()).ZeroIsNull(),
    };

    #endregion

    #region Listing

    public static IAsyncEnumerable<Matter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Sql = a.bo.ajf();
        // Passes the static Parser as a delegate, so LegacyParser builds one Matter per row it
        // reads.
        return LegacyParser.ListAsync<Matter>(ConnectionString, ConnectionType, Parser, Sql, Token)
            .WhereIdIsValid();
    }

    #endregion

    #region ToString

    public override String ToString()
    {
        // The same layout as the generated record text: a type label and an opening separator, the
        // members, an optional space, then a closing brace.
        var Builder = new System.Text.StringBuilder();
        Builder.Append(a.bo.ajg());
        Builder.Append(a.bo.abx());
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');
        return Builder.ToString();
    }

    protected override Boolean PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(a.bo.aby());
        }
        // A null nullable value prints as an empty string through ToString, and a null string cast
        // to Object appends nothing. An absent Closed_At or BoxNumber therefore leaves its label
        // followed by nothing, rather than raising an error.
        builder.Append(a.bo.ajh());
        builder.Append(this.Intake_At.ToString());
        builder.Append(a.bo.aji());
        builder.Append((Object)this.Intake_By);
        builder.Append(a.bo.ajj());
        builder.Append(this.Closed_At.ToString());
        builder.Append(a.bo.ajk());
        builder.Append((Object)this.Closed_By);
        builder.Append(a.bo.ajl());
        builder.Append(this.IsActive.ToString());
        builder.Append(a.bo.ajm());
        builder.Append((Object)this.ReferenceCode);
        builder.Append(a.bo.ajn());
        builder.Append((Object)this.Location);
        builder.Append(a.bo.ajo());
        builder.Append(this.ResponsibleUserId.ToString());
        builder.Append(a.bo.ajp());
        builder.Append(this.AssistantUserId.ToString());
        builder.Append(a.bo.ajq());
        builder.Append(this.IntakeUserId.ToString());
        builder.Append(a.bo.ajr());
        builder.Append((Object)this.BoxNumber);
        // Always true, so ToString always adds the space before the closing brace.
        return true;
    }

    #endregion
}
