/*
 * Turns legacy database rows into two immutable records, Note and Project. Each record has a
 * private Parser that maps one reader row through a DataReaderParserContext. Each also has a
 * static ListAsync that passes that parser and a query constant, taken from the static import of
 * Helpers, to LegacyParser.ListAsync. Callers read the results with await foreach, and the token
 * defaults to a new CancellationToken, which never cancels.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Extract.TeamConnect.Legacy.Helpers;

#pragma warning disable S3241, S4035, IDE0305, IDE1006, SYSLIB1101, MVDB1101, MVDB2101

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

/// <summary>
/// Note inherits its Id from LegacyRecord&lt;long&gt;, so that key is a long.
/// </summary>
internal record Note : LegacyRecord<long>
{
    /// <summary>
    /// Id and VersionId come from shared context helpers, while Description is read through a
    /// lambda that selects that member of Note.
    /// </summary>
    private static Note Parser(DataReaderParserContext Context) =>
        new Note
        {
            Id = Context.Id(),
            Description = Context.TryParseString(m => m.Description),
            VersionId = Context.VersionId()
        };

    /// <summary>
    /// The caller chooses the connection string and connection type; the parser and the
    /// QueryListNotes query are fixed here.
    /// </summary>
    public static IAsyncEnumerable<Note> ListAsync(string ConnectionString,
                                                  DatabaseConnectionType ConnectionType,
                                                  CancellationToken Token = new CancellationToken()) =>
        LegacyParser.ListAsync<Note>(ConnectionString, ConnectionType, Parser, QueryListNotes, Token);

    /// <summary>
    /// Required init-only properties must be set in every object initializer, as Parser does, and
    /// cannot change after that.
    /// </summary>
    public required long? VersionId { get; init; }
    public required string? Description { get; init; }
}

internal record Project : LegacyBase
{
    /// <summary>
    /// Adds to the base debugger display: Category_Id and Contact_Id are appended as postfix
    /// expressions, then Description as data, in that order.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Category_Id)
            .Postfix.AddExpression(Contact_Id)
            .Data.Add(Description);

    /// <summary>
    /// Most foreign keys use TryParseLong, while Id, Category_Id, Contact_Id, Version_Id,
    /// CurrentDocumentFolder_Id, Parent_Id and the audit fields use dedicated context helpers. Both
    /// dates pass through OldIsNull after parsing.
    /// </summary>
    private static Project Parser(DataReaderParserContext Context) =>
        new Project
        {
            Id = Context.Id(),
            IsClosed = Context.TryParseBool(m => m.IsClosed),
            ReferenceCode = Context.TryParseString(m => m.ReferenceCode),
            Description = Context.TryParseString(m => m.Description),
            Date_Opened = Context.TryParseDateTime(m => m.Date_Opened).OldIsNull(),
            Date_Closed = Context.TryParseDateTime(m => m.Date_Closed).OldIsNull(),
            Category_Id = Context.Category_Id(),
            Contact_Id = Context.ContactId(),
            Version_Id = Context.VersionId(),
            ApprovalStatus_Id = Context.TryParseLong(m => m.ApprovalStatus_Id),
            CurrentPhaseType_Id = Context.TryParseLong(m => m.CurrentPhaseType_Id),
            CurrentDocumentFolder_Id = Context.DocumentFolder_Id(),
            Forum_Id = Context.TryParseLong(m => m.Forum_Id),
            InvolvedFolder_Id = Context.TryParseLong(m => m.InvolvedFolder_Id),
            Main_Assignee_Id = Context.TryParseLong(m => m.Main_Assignee_Id),
            MilestoneFolder_Id = Context.TryParseLong(m => m.MilestoneFolder_Id),
            Parent_Id = Context.Parent_Id(),
            DocumentSourceLocation_Id = Context.TryParseLong(m => m.DocumentSourceLocation_Id),
            Custom_Matter_IsElectronic = Context.TryParseBool(m => m.Custom_Matter_IsElectronic),

            Created_At = Context.Created_At(),
            Created_By_Id = Context.Created_By_Id(),
            Created_OnBehalfOf_Id = Context.Created_OnBehalfOf_Id(),
            Updated_At = Context.Updated_At(),
            Updated_By_Id = Context.Created_By_Id(),
        };

    /// <summary>
    /// Same pattern as Note.ListAsync, but with the QueryListProjects query.
    /// </summary>
    public static IAsyncEnumerable<Project> ListAsync(string ConnectionString,
                                                     DatabaseConnectionType ConnectionType,
                                                     CancellationToken Token = new CancellationToken()) =>
        LegacyParser.ListAsync<Project>(ConnectionString, ConnectionType, Parser, QueryListProjects, Token);

    /// <summary>
    /// IsClosed and Custom_Matter_IsElectronic are non-nullable bools, unlike the nullable ids and
    /// dates.
    /// </summary>
    public required bool IsClosed { get; init; }
    public required string? ReferenceCode { get; init; }
    public required string? Description { get; init; }
    public required long? Contact_Id { get; init; }
    public required long? Category_Id { get; init; }
    public required long? ApprovalStatus_Id { get; init; }
    public required long? CurrentPhaseType_Id { get; init; }
    public required long? CurrentDocumentFolder_Id { get; init; }
    public required long? Version_Id { get; init; }
    public required long? Forum_Id { get; init; }
    public required long? InvolvedFolder_Id { get; init; }
    public required long? Main_Assignee_Id { get; init; }
    public required long? MilestoneFolder_Id { get; init; }
    public required long? Parent_Id { get; init; }
    public required long? DocumentSourceLocation_Id { get; init; }
    public required bool Custom_Matter_IsElectronic { get; init; }
    public required DateTime? Date_Opened { get; init; }
    public required DateTime? Date_Closed { get; init; }
}
