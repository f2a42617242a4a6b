/*
 * Holds one document row as an immutable record: owner and author ids, a DocumentKind, trimmed
 * file and content path strings, a content date, an absolute-path flag and two optional
 * timestamps. ListAsync hands a query constant and Parser to __CustomParser.ListAsync, and Parser
 * turns each DataReaderParserContext into a record, converting the raw kind number through
 * DocumentTypes.Parse. Printing, hashing and equality build on the base record and then cover all
 * eleven local properties in the same order. The debugger display also adds Content_File to the
 * base data.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using static Internal;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


internal record Document : LegacyRecord<long>
{
    #region Properties

    public required long FirmId { get; init; }
    /// <summary>
    /// Not stored as the raw column value: for example, a stored 3 becomes DocumentKind.Url and a
    /// stored 9 becomes DocumentKind.Unknown.
    /// </summary>
    public required DocumentKind Kind { get; init; }
    public required string File_Name { get; init; }
    public required string File_Title { get; init; }
    public required string Content_Folder { get; init; }
    public required string Content_File { get; init; }
    public required DateTimeOffset Content_Date { get; init; }
    public required bool Folder_IsAbsolutePath { get; init; }
    public required long AuthorId { get; init; }
    public required DateTimeOffset? Created_At { get; init; }
    public required DateTimeOffset? Updated_At { get; init; }

    #endregion

    #region Parser

    /// <summary>
    /// Initializer members run in the order written, so the context reads Folder_IsAbsolutePath
    /// before the two content columns, whatever the property order above. All four string columns
    /// are read with trim: true, and every required property must be set here.
    /// </summary>
    static Document Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(Labels.ID),
        FirmId = Context.TryParseLong(Labels.FIRM_ID),
        Kind = DocumentTypes.Parse(Context.TryParseLong(Labels.KIND)),
        File_Name = Context.TryParseString(Labels.FILE_NAME, trim: true),
        File_Title = Context.TryParseString(Labels.FILE_TITLE, trim: true),
        Folder_IsAbsolutePath = Context.TryParseBool(Labels.FOLDER_ABSOLUTE_PATH),
        Content_Folder = Context.TryParseString(Labels.CONTENT_FOLDER, trim: true),
        Content_File = Context.TryParseString(Labels.CONTENT_FILE, trim: true),
        Content_Date = Context.TryParseDateTime(Labels.CONTENT_DATE),
        AuthorId = Context.AuthorId(Labels.AUTHOR_ID),
        Created_At = Context.Created_At_Utc(Labels.CREATED_AT_UTC),
        Updated_At = Context.Updated_At_Utc(Labels.UPDATED_AT_UTC),
    };

    #endregion

    #region List

    /// <summary>
    /// Returns an asynchronous stream of <see cref="T:Document"/> records from the given database connection.
    /// </summary>
    /// <param name="ConnectionString">Connection string of the database to connect to.</param>
    /// <param name="ConnectionType">Type of the database connection.</param>
    /// <param name="Token"><see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>A new <see cref="IAsyncEnumerable{T}"/> which returns <see cref="T:Document"/> records from the given database connection.</returns>
    public static IAsyncEnumerable<Document> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string QUERY = QUERY_DOCUMENTLIST;

        // Only the query constant differs from the other record types; streaming, parsing and
        // cancellation go through the shared __CustomParser.ListAsync.
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token);
    }

    #endregion

    #region Debugger Display

    /// <summary>
    /// Adds Content_File to the Data of the builder the base returns, so the content file name sits
    /// next to the base display entries.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Content_File);
    }

    #endregion

    #region Printing

    /// <summary>
    /// Wraps PrintMembers in "Document { ... }"; the trailing space before the brace is always
    /// written because PrintMembers returns true.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(Document));
        Builder.Append(" {");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Members print in declaration order. The enum prints by name (for example "Kind = Url"), the
    /// bool prints as True or False, and the DateTimeOffset values use their current-culture
    /// ToString, so this text can differ between machines.
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
            Builder.Append(", ");

        Builder.Append(nameof(FirmId)); Builder.Append(" = "); Builder.Append(FirmId); Builder.Append(", ");
        Builder.Append(nameof(Kind)); Builder.Append(" = "); Builder.Append(Kind); Builder.Append(", ");
        Builder.Append(nameof(File_Name)); Builder.Append(" = "); Builder.Append(File_Name); Builder.Append(", ");
        Builder.Append(nameof(File_Title)); Builder.Append(" = "); Builder.Append(File_Title); Builder.Append(", ");
        Builder.Append(nameof(Content_Folder)); Builder.Append(" = "); Builder.Append(Content_Folder); Builder.Append(", ");
        Builder.Append(nameof(Content_File)); Builder.Append(" = "); Builder.Append(Content_File); Builder.Append(", ");
        Builder.Append(nameof(Content_Date)); Builder.Append(" = "); Builder.Append(Content_Date); Builder.Append(", ");
        Builder.Append(nameof(Folder_IsAbsolutePath)); Builder.Append(" = "); Builder.Append(Folder_IsAbsolutePath); Builder.Append(", ");
        Builder.Append(nameof(AuthorId)); Builder.Append(" = "); Builder.Append(AuthorId); Builder.Append(", ");
        Builder.Append(nameof(Created_At)); Builder.Append(" = "); Builder.Append(Created_At); Builder.Append(", ");
        Builder.Append(nameof(Updated_At)); Builder.Append(" = "); Builder.Append(Updated_At);

        return true;
    }

    #endregion

    #region Equality Members

    /// <summary>
    /// Hashes the same eleven fields that Equals compares, in the same order. String hashes come
    /// from the ordinal, case-sensitive default comparer and are randomized per process in .NET, so
    /// this value should not be persisted.
    /// </summary>
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(FirmId);
        hashCode = hashCode * -1521134295 + EqualityComparer<DocumentKind>.Default.GetHashCode(Kind);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(File_Name);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(File_Title);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Content_Folder);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Content_File);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTimeOffset>.Default.GetHashCode(Content_Date);
        hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Folder_IsAbsolutePath);
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(AuthorId);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_At);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At);

        return hashCode;
    }
    /// <summary>
    /// Strings compare ordinally, so "Report.pdf" and "report.pdf" differ. DateTimeOffset values
    /// compare by instant, so 10:00 +02:00 equals 08:00 +00:00. The ! after each of the other
    /// strings only silences nullable warnings and does nothing at run time.
    /// </summary>
    public virtual bool Equals(Document? other)
    {
        return ((object)this == other) || (base.Equals(other)
            && EqualityComparer<long>.Default.Equals(FirmId, other.FirmId)
            && EqualityComparer<DocumentKind>.Default.Equals(Kind, other.Kind)
            && EqualityComparer<string>.Default.Equals(File_Name, other.File_Name!)
            && EqualityComparer<string>.Default.Equals(File_Title, other.File_Title!)
            && EqualityComparer<string>.Default.Equals(Content_Folder, other.Content_Folder!)
            && EqualityComparer<string>.Default.Equals(Content_File, other.Content_File!)
            && EqualityComparer<DateTimeOffset>.Default.Equals(Content_Date, other.Content_Date)
            && EqualityComparer<bool>.Default.Equals(Folder_IsAbsolutePath, other.Folder_IsAbsolutePath)
            && EqualityComparer<long>.Default.Equals(AuthorId, other.AuthorId)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Created_At, other.Created_At)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Updated_At, other.Updated_At));
    }

    #endregion
}
