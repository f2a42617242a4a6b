/*
 * Defines the legacy matter record and reads all matter rows from a MatterSphere source. ListAsync
 * takes the query text from Resource_MatterSphere and passes it, with the private Parser, to
 * LegacyParser.ListAsync, which returns the async sequence. Parser builds one Matter from a reader
 * context, looking up each column by a name also held in Resource_MatterSphere. Nullable user,
 * branch and date values go through DefaultIsNull or OldIsNull before they are assigned. The four
 * audit fields instead use the context's Created, Updated, CreatedBy and UpdatedBy helpers.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// Id comes from LegacyRecord&lt;long&gt; and is filled from the primary key column. The created
/// and updated interfaces are met by the four audit properties at the end of the record.
/// </summary>
internal record Matter : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
    public required long ClientId { get; init; }

    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required long? ResponsibleUserId { get; init; }

    public required long? PrincipalUserId { get; init; }

    public required long? ManagerUserId { get; init; }

    public required string DepartmentId { get; init; }

    public required long? BranchId { get; init; }

    public required string MatterTypeId { get; init; }

    public required string MarketingSourceId { get; init; }

    public required string MatterStatusId { get; init; }

    public required DateTime? Closed_At { get; init; }

    public required long? Closed_By { get; init; }

    public required string Notes { get; init; }

    public required string ExternalNotes { get; init; }

    public required string ConflictNotes { get; init; }

    public required string Source { get; init; }

    public required long? SourceContactId { get; init; }

    public required long? SourceUserId { get; init; }

    public required DateTime? Archived_At { get; init; }

    public required string Archived_Reference { get; init; }

    public required DateTime? Destroyed_At { get; init; }

    public required string NickName { get; init; }

    public required string AlertNote { get; init; }

    public required DateTime? Created_At { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required long? Created_By { get; init; }

    public required long? Updated_By { get; init; }

    /// <summary>
    /// Appends ReferenceCode after whatever the base record puts in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);

    /// <summary>
    /// Passed as a method group to LegacyParser.ListAsync below. Each lookup uses a column name
    /// from Resource_MatterSphere, so those names are expected to match the columns selected by
    /// matter_SqlCommand.
    /// </summary>
    static Matter Parser(DataReaderParserContext Context)
    {
        // Every property marked required has to be set in this initializer. Leaving one out is a
        // compile error, so a new property also needs a line here.
        return new Matter
        {
            Id = Context.TryParseLong(Resource_MatterSphere.matter_PrimaryKey),
            ClientId = Context.TryParseLong(Resource_MatterSphere.matter_clID),
            ReferenceCode = Context.TryParseString(Resource_MatterSphere.matter_code),
            Subject = Context.TryParseString(Resource_MatterSphere.matter_Description),
            ResponsibleUserId = Context.TryParseLong(Resource_MatterSphere.matter_fileOwner).DefaultIsNull(),
            PrincipalUserId = Context.TryParseLong(Resource_MatterSphere.matter_fileResp).DefaultIsNull(),
            ManagerUserId = Context.TryParseLong(Resource_MatterSphere.matter_fileUser).DefaultIsNull(),
            DepartmentId = Context.TryParseString(Resource_MatterSphere.matter_clDept),
            BranchId = Context.TryParseLong(Resource_MatterSphere.matter_UserBranch).DefaultIsNull(),
            MatterTypeId = Context.TryParseString(Resource_MatterSphere.matter_Service),
            MarketingSourceId = Context.TryParseString(Resource_MatterSphere.matter_Market),
            MatterStatusId = Context.TryParseString(Resource_MatterSphere.matter_matterstatus),
            Closed_At = Context.ParseDateTime(Resource_MatterSphere.matter_ClosedDate).OldIsNull(),
            Closed_By = Context.TryParseLong(Resource_MatterSphere.matter_ClosedBy).DefaultIsNull(),
            Notes = Context.TryParseString(Resource_MatterSphere.matter_Notes),
            ExternalNotes = Context.TryParseString(Resource_MatterSphere.matter_MemoExtDe),
            ConflictNotes = Context.TryParseString(Resource_MatterSphere.matter_MemoExtPa),
            Source = Context.TryParseString(Resource_MatterSphere.matter_Market),
            SourceContactId = Context.TryParseLong(Resource_MatterSphere.matter_client2id).DefaultIsNull(),
            SourceUserId = Context.TryParseLong(Resource_MatterSphere.matter_supplierContact).DefaultIsNull(),
            Archived_At = Context.TryParseDateTime(Resource_MatterSphere.matter_ArchiveDate).OldIsNull(),
            Archived_Reference = Context.TryParseString(Resource_MatterSphere.matter_ArchivedReference),
            Destroyed_At = Context.TryParseDateTime(Resource_MatterSphere.matter_DestroyDate).OldIsNull(),
            NickName = Context.TryParseString(Resource_MatterSphere.matter_ShortDescription),
            AlertNote = Context.TryParseString(Resource_MatterSphere.matter_MatterAlert),
            Created_At = Context.Created(Resource_MatterSphere.matter_CreationDate),
            Updated_At = Context.Updated(Resource_MatterSphere.matter_LastEditDate),
            Created_By = Context.CreatedBy(Resource_MatterSphere.matter_CreationUser),
            Updated_By = Context.UpdatedBy(Resource_MatterSphere.matter_LastEditUser),
        };
    }

    /// <summary>
    /// Reads no rows itself. It fetches the stored query text and hands it on to the shared legacy
    /// reader, together with Parser, the connection settings and the cancellation token.
    /// </summary>
    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string SqlCommand = Resource_MatterSphere.matter_SqlCommand;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
    }
}
