/*
 * Describes one document file row from the legacy database as an immutable record, and streams all
 * such rows. The document file list query from LegacyStrings and the private Parser go to
 * LegacyParser.ListAsync, which maps the rows. Unlike Contact, it carries two nullable dates, the
 * file date and the created date, each passed through OldIsNull after TryParseDateTime. It records
 * its last editor as an id via UpdatedById. The debugger display adds only FileName after the base
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>
///   Brief        : This class represents legacy DocumentFile
///   Name         : DocumentFile
///   Date         : 26 November 2020
///   Description  : This is a class that represents the unique concept of a DocumentFile in the Matter Management
/// </summary>
internal record DocumentFile : LegacyBase
{
    public required string Folder_Id { get; init; }

    public required string Type_Subject { get; init; }

    public required string DocumentName { get; init; }

    public required string FileType { get; init; }

    public required string FileName { get; init; }

    public required string FilePath { get; init; }

    public required string Note { get; init; }

    public required string Custom_Document_Status { get; init; }

    public required bool Custom_Document_IsPrivate { get; init; }

    /// <summary>
    /// Nullable, matching the type that TryParseDateTime(...).OldIsNull() assigns to it. Created_At
    /// is typed the same way.
    /// </summary>
    public required DateTime? Custom_Document_FileDate { get; init; }

    public required string Custom_Document_UploadedById { get; init; }

    public required DateTime? Created_At { get; init; }

    public required string Created_ById { get; init; }

    /// <summary>
    /// Filled by Context.UpdatedById rather than TryParseString, whereas Contact stores a user name
    /// through UpdatedByUserName instead.
    /// </summary>
    public required string Updated_ById { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base builder runs first, so FileName follows whatever entries it adds.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName);
    }

    /// <summary>
    ///   For internal parser use.
    /// </summary>
    private static DocumentFile Parser(DataReaderParserContext Context)
    {
        // Each property is required, so leaving one out stops this initializer from compiling.
        // Type_Subject and Note read SubjectColumn and NotesColumn, the same column names Contact
        // maps to ContactCategory_Subject and Notes.
        return new DocumentFile
        {
            Id = Context.TryParseString(LegacyStrings.DocumentIdColumn(), true),
            Folder_Id = Context.TryParseString(LegacyStrings.FolderIdColumn(), true),
            Type_Subject = Context.TryParseString(LegacyStrings.SubjectColumn(), true),
            DocumentName = Context.TryParseString(LegacyStrings.DocumentNameColumn(), true),
            FileType = Context.TryParseString(LegacyStrings.FileTypeColumn(), true),
            FileName = Context.TryParseString(LegacyStrings.FileNameColumn(), true),
            FilePath = Context.TryParseString(LegacyStrings.FilePathColumn(), true),
            Note = Context.TryParseString(LegacyStrings.NotesColumn(), true),
            Custom_Document_Status = Context.TryParseString(LegacyStrings.DocumentStatusColumn(), true),
            Custom_Document_IsPrivate = Context.TryParseBoolYN(LegacyStrings.IsPrivateColumn()),
            Custom_Document_FileDate = Context.TryParseDateTime(LegacyStrings.FileDateColumn()).OldIsNull(),
            Custom_Document_UploadedById = Context.TryParseString(LegacyStrings.UploadedByIdColumn(), true),
            Created_At = Context.TryParseDateTime(LegacyStrings.CreatedAtColumn()).OldIsNull(),
            Created_ById = Context.TryParseString(LegacyStrings.CreatedByIdColumn(), true),
            Updated_At = Context.UpdatedAt(LegacyStrings.UpdatedAtColumn()),
            Updated_ById = Context.UpdatedById(LegacyStrings.UpdatedByIdColumn()),
        };
    }

    /// <summary>
    ///   Lists all legacy records.
    /// </summary>
    public static IAsyncEnumerable<DocumentFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SqlBuilder = LegacyStrings.DocumentFileListSql();
        // Parser goes in as a delegate and the token is forwarded unchanged. This method reads no
        // rows itself; it only returns what LegacyParser.ListAsync gives back.
        return LegacyParser.ListAsync<DocumentFile>(ConnectionString, ConnectionType, Parser, SqlBuilder, Token);
    }
}
