/*
 * Reads every row of the legacy DocumentFiles table as an asynchronous stream of DocumentFile
 * records. ListAsync builds a query whose column aliases match the names Parser reads, then hands
 * both to LegacyParser.ListAsync, which calls Parser for each row. Parser normalises the cloud
 * file path and maps each aliased column onto a required property.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record DocumentFile : LegacyRecord<long>
{
    public required long Client_Id { get; init; }
    public required long SentBy_Con_Id { get; init; }
    public required long Matter_Id { get; init; }
    /// <summary>
    /// Resolved from the row's numeric Table_ID through Tables.Parse rather than stored as the raw
    /// number.
    /// </summary>
    public required Table Parent_Table { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required string DocType { get; init; }
    public required string DocSubType { get; init; }
    public required string OriginalFileName { get; init; }
    public required string FileExtension { get; init; }
    public required string DocFilePath { get; init; }
    public required long DocSize { get; init; }
    public required string SentTo { get; init; }
    public required long? Updated_By_Id { get; init; }
    public required DateTime? Captured_At { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }
    /// <summary>
    /// Extends the base debugger display by appending Subject to the builder's data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }
    private static DocumentFile? Parser(DataReaderParserContext Context)
    {
        // Replaces every triple-backslash file prefix with a double-backslash one, ignoring case;
        // for example "FILE:\\\share\a.pdf" becomes "FILE:\\share\a.pdf".
        static string Cleanse(string FilePath, StringComparison StringComparison)
        {
            return FilePath.Replace(@"file:\\\", @"file:\\", StringComparison);
        }
        // The path is cleansed before the initializer so DocFilePath receives the normalised
        // value.
        string FilePath = Context.TryParseString("DocFilePath", true);
        FilePath = Cleanse(FilePath, StringComparison.InvariantCultureIgnoreCase);
        // Each column name read here must match an alias in the query built by ListAsync.
        return new DocumentFile
        {
            Id = Context.TryParseLong("DocumentFile_ID"),
            Parent_Table = Tables.Parse(Context.TryParseLong("Table_ID")),
            Client_Id = Context.TryParseLong("Client_ID"),
            SentBy_Con_Id = Context.TryParseLong("SentBy_Con_ID"),
            Matter_Id = Context.TryParseLong("Matter_ID"),
            Updated_By_Id = Context.TryParseLong("UpdatedBy_ID")!,
            Subject = Context.TryParseString("Subject", true),
            Description = Context.TryParseString("Description", true),
            DocType = Context.TryParseString("DocType", true),
            DocSubType = Context.TryParseString("DocSubType", true),
            OriginalFileName = Context.TryParseString("OriginalFileName", true),
            FileExtension = Context.TryParseString("FileExtension", true),
            DocFilePath = FilePath,
            DocSize = Context.TryParseLong("DocSize"),
            SentTo = Context.TryParseString("SentTo", true),
            Captured_At = Context.TryParseDateTime("Reception_Date", "CapturedAt").OldIsNull(),
            Created_At = Context.TryParseDateTime("CreatedAt").OldIsNull(),
            Updated_At = Context.TryParseDateTime("UpdatedAt").OldIsNull()
        };
    }
    /// <summary>
    /// Parser is passed as a delegate, so rows are parsed lazily as the caller enumerates the
    /// stream.
    /// </summary>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString
                                                    , DatabaseConnectionType ConnectionType
                                                    , CancellationToken Token = default)
    {
        // Several fields are filled with constant empty strings or zero so every required property
        // still has a column to read; UpdatedAt reuses RECORD_CREATED, so it always equals
        // CreatedAt.
        string Sql = @$"
SELECT
[DOCUMENTFILE_ID] [DocumentFile_ID]
,[TABLE_ID] [Table_ID]
,[CLIENT_ID] [Client_ID]
,[SENTBY_CON_ID] [SentBy_Con_ID]
,[MATTER_ID] [Matter_ID]
,[WR_OPERATOR_ID] [UpdatedBy_ID]
,[SUBJECT] [Subject]
,[DESCRIPTION] [Description]
,N'' [DocType]
,N'' [DocSubType]
,N'' [OriginalFileName]
,N'' [FileExtension]
,[CLOUD_LOCATION] [DocFilePath]
,0 [DocSize]
,N'' [SentTo]
,[RECEPTION_DATE] [Reception_Date]
,[TIMESTAMP_CREATED] [CapturedAt]
,[RECORD_CREATED] [CreatedAt]
,[RECORD_CREATED] [UpdatedAt]
FROM [dbo].[DocumentFiles] WITH (NOLOCK)
";
        return LegacyParser.ListAsync(ConnectionString
            , ConnectionType
            , Parser
            , Sql
            , Token);
    }
}
