/*
 * Maps each row of a legacy document-version query onto an immutable DocumentFileVersion record
 * and returns the records as an async sequence. ListAsync chooses the query text and hands it,
 * with the private Parser delegate, to LegacyParser.TryListAsync, which supplies a
 * DataReaderParserContext for each row. Parser reads every column through that context and builds
 * the record in one object initializer. The Id comes from the LegacyRecord<Int64> base type.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// Every property here is required and init-only, so a record can only be built with all fourteen
/// values set, and none of them can change after Parser creates it.
/// </summary>
record DocumentFileVersion : LegacyRecord<Int64>
{
    public required bool IsActive
    {
        get;
        init;
    }

    public required Int64 Document_Id
    {
        get;
        init;
    }

    public required Int64 Document_Store_Id
    {
        get;
        init;
    }

    public required String? Stream_Id
    {
        get;
        init;
    }

    public required Int64 Version_Number
    {
        get;
        init;
    }

    public required String? File_Path
    {
        get;
        init;
    }

    public required String? Original_File_Name
    {
        get;
        init;
    }

    public required String? File_Type
    {
        get;
        init;
    }

    public required Int64 File_Size
    {
        get;
        init;
    }

    public required String? Document_Version_Note
    {
        get;
        init;
    }

    /// <summary>
    /// The audit fields are nullable, unlike the id, version number and size fields, so a record
    /// can exist without creation or update data.
    /// </summary>
    public required DateTime? Created_At
    {
        get;
        init;
    }

    public required Int64? Created_By
    {
        get;
        init;
    }

    public required DateTime? Updated_At
    {
        get;
        init;
    }

    public required Int64? Updated_By
    {
        get;
        init;
    }

    /// <summary>
    /// Appends the file path, the id and the stream id, in that order, after whatever the base
    /// record adds; this affects only the debugger display text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(File_Path)
        .Id.Add(Id)
        .Data.AddExpression(Stream_Id);

    /// <summary>
    /// Private and static, so it is used only as the row-mapping delegate passed to LegacyParser;
    /// each column is read once through Context, and every string column passes true as the second
    /// argument to TryParseString.
    /// </summary>
    static DocumentFileVersion Parser(DataReaderParserContext Context) => new()
        {
                    Id = Context.TryParseLong(Document.Version.Id),
            Document_Id = Context.TryParseLong(Document.Version.Document.Id),
            Document_Store_Id = Context.TryParseLong(Document.Version.Document.Store.Id),
            Stream_Id = Context.TryParseString(Document.Version.Document.Store.Stream.Id, true),
            Version_Number = Context.TryParseLong(Document.Version.Version_Number),
            IsActive = Context.IsNotInactive(Document.Version.IsActive),
            File_Path = Context.TryParseString(Document.Version.File.Path, true),
            Original_File_Name = Context.TryParseString(Document.Version.Original.File.Name, true),
            File_Type = Context.TryParseString(Document.Version.File.Type, true),
            Document_Version_Note = Context.TryParseString(Document.Version.Document.Version.Note, true),
            File_Size = Context.TryParseLong(Document.Version.File.Size),
            Created_At = Context.Created(Document.Version.Created_At),
            Created_By = Context.Created_By(Document.Version.Created_By),
            Updated_At = Context.Last_Modified(Document.Version.Updated_At),
            Updated_By = Context.Last_Modified_By(Document.Version.Updated_By)
        };

    public static IAsyncEnumerable<DocumentFileVersion> ListAsync
        (String ConnectionString,
         DatabaseConnectionType ConnectionType,
         CancellationToken Token = default)
    {
        // The query text is the only input this method chooses; the connection string, connection
        // type and token pass straight through.
        String query = DocumentVersions.SelectActiveFileVersions;

        // Returns the sequence from LegacyParser.TryListAsync directly, so this method awaits
        // nothing itself.
        return LegacyParser.TryListAsync(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
