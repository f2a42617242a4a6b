using System.Text;
using System.Threading;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.AderantExpert.Legacy;
using Extract.AderantExpert.Properties;


/// <summary>
///   <para>
///     <see cref="DocumentFileStream" /> represents an individual stored document file content object within the UM's
///     Aderant Expert management system, each containing the <see cref="LegacyRecord{TIdentity}.Id">Id</see>
///     of the stored content object within the database.
///   </para>
/// </summary>
internal record DocumentFileStream : LegacyRecord<string>
{
    /// <summary>
    ///   The <see cref="ContentPath">content path</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="ContentPath">content path</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    /// </summary>
    public required string ContentPath { get; init; }


    /// <summary>
    ///   The <see cref="ContentBytes">content bytes</see> property indicates to the later <see cref="DocumentFile">document files</see>
    ///   that use the later <see cref="Transformation">transformation</see> process contains the <see cref="ContentBytes">content bytes</see>
    ///   identity of the entity to be imported from within the database table of the <see cref="DocumentFile">document files</see>.
    /// </summary>
    public required long ContentBytes { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Created_At">Created At</see> property indicates to the later <see cref="DocumentFileStream">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the time and date of the <see cref="Created_At">Created At</see>
    ///     identity of the entity to be imported from within the database table of the <see cref="DocumentFileStream">document files</see>.
    ///   </para>
    /// </summary>
    public required DateTimeOffset? Created_At { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Updated_At">Updated At</see> property indicates to the later <see cref="DocumentFileStream">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the time and date of the
    ///     last <see cref="Updated_At">Updated At</see> identity of the entity to be imported from within the database
    ///     table of the <see cref="DocumentFileStream">document files</see>.
    ///   </para>
    /// </summary>
    public required DateTimeOffset? Updated_At { get; init; }

    /// <summary>
    ///   <para>
    ///     The <see cref="Accessed_At">Accessed At</see> property indicates to the later <see cref="DocumentFileStream">document files</see>
    ///     that use the later <see cref="Transformation">transformation</see> process contains the time and date of the <see cref="Accessed_At">Accessed At</see>
    ///     identity of the entity to be imported from within the database table of the <see cref="DocumentFileStream">document files</see>.
    ///   </para>
    /// </summary>
    public required DateTimeOffset? Accessed_At { get; init; }


    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The stored file's path is shown first, then its Id. For this type the Id is a string
        // read from a SHA2 column, not a number.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ContentPath).Id.Add(base.Id);
    }


    /// <summary>
    /// The Id comes from the SHA2 column for the stored path, not from a numeric key, which is why
    /// this record uses LegacyRecord&lt;string&gt;. Both the Id and ContentPath are marked non-null
    /// with !, so every later use assumes a row always carries a path and its hash. The three file
    /// times are read as DateTimeOffset so their offset is kept with the value.
    /// </summary>
    private static DocumentFileStream Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString(ColumnNames.Document_Stream_Path_SHA2, true)!,
            ContentPath = Context.TryParseString(ColumnNames.Document_Stream_Path, true)!,
            ContentBytes = Context.TryParseLong(ColumnNames.Document_Stream_Size),
            Created_At = Context.TryParseDateTimeOffset(ColumnNames.Document_Stream_Creation),
            Updated_At = Context.TryParseDateTimeOffset(ColumnNames.Document_Stream_LastWrite),
            Accessed_At = Context.TryParseDateTimeOffset(ColumnNames.Document_Stream_LastAccess),
        };
    }

    /// <summary>
    ///   <para>
    ///     This method acts as a wrapper, or accessor method, to read the data via the <see cref="LegacyParser.TryListAsync"></see> method by querying each available
    ///     <see cref="Extract.AderantExpert.Legacy.DocumentFileStream">Document File Stream</see> record instance within the
    ///     Aderant Expert database.
    ///   </para>
    /// </summary>
    /// <param name="ConnectionString">
    ///   The <see cref="string"></see> typed connection string of the database to be read.
    /// </param>
    /// <param name="ConnectionType">
    ///   The <see cref="DatabaseConnectionType">connection type</see> of the database to be read.
    /// </param>
    /// <param name="Token">
    ///   <inheritdoc cref="LegacyParser.TryListAsync"/>
    /// </param>
    /// <returns>
    ///   <inheritdoc cref="LegacyParser.TryListAsync"/>
    /// </returns>
    public static IAsyncEnumerable<DocumentFileStream> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query text is looked up by record type in the shared store. The Document_Stream_*
        // column names used in Parser must match what that command selects.
        var Command = LegacyParser.GlobalCommandText<DocumentFileStream>();
        // The sequence is lazy: the query runs only when the caller enumerates the result, and the
        // token is passed through unchanged.
        return LegacyParser.TryListAsync<DocumentFileStream>(ConnectionString, ConnectionType, Parser, Command, Token);
    }


    /// <inheritdoc />
    public override string ToString()
    {
        // The output takes the form "DocumentFileStream { members }". The trailing space before
        // the closing brace depends on PrintMembers returning true, which the override below
        // always does.
        var Builder = new StringBuilder();
        Builder.Append(DocValues.RecordTypes.DocumentFileStream);
        Builder.Append(value: DocCharacters.Open_Brace); if (PrintMembers(Builder)) Builder.Append(value: DocCharacters.White_Space); Builder.Append(value: DocCharacters.Close_Brace);
        return Builder.ToString();
    }


    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is added only after base members, and later fields are joined only by their
        // DocValues.Trim labels. A null time prints as an empty value after its label.
        if (base.PrintMembers(builder)) builder.Append(string.Concat(DocCharacters.Comma, DocCharacters.White_Space));
        builder.Append(DocValues.Trim.Content_Path); builder.Append(ContentPath);
        builder.Append(DocValues.Trim.Content_Bytes); builder.Append(ContentBytes.ToString());
        builder.Append(DocValues.Trim.Created_At); builder.Append(Created_At.ToString());
        builder.Append(DocValues.Trim.Updated_At); builder.Append(Updated_At.ToString());
        builder.Append(DocValues.Trim.Accessed_At); builder.Append(Accessed_At.ToString());
        return true;
    }
}
