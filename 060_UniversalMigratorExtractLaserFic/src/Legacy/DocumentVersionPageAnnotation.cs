using System;
using System.Collections.Generic;
using System.Text;

using System.DirectoryServices.AccountManagement;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static UniversalMigrator.Extract.LaserFiche.LaserFicheAdoNetExtractorConstants;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// <para>Saved annotation data from the page annotation tables</para>
/// <para>Use the <see cref="Kind"/> to call the appropriate method</para>
/// <list type="bullet">
/// <item>T - Zoomable text</item>
/// <item>S - Rectangle</item>
/// <item>H - Highlight</item>
/// <item>E - Non-zoomable text</item>
/// <item>R - Redaction</item>
/// <item>L - Line</item>
/// <item>P - Polyline</item>
/// <item>O - Ellipse</item>
/// <item>G - Polygon</item>
/// <item>I - Hyperlink</item>
/// <item>F - Freehand</item>
/// <item>B - Bitmap type b (pixel for pixel)</item>
/// <item>A - Bitmap type a (with propotion information for the fast screen)</item>
/// <item>M - Marker</item>
/// </list>
/// </summary>
internal record DocumentVersionPageAnnotation : LegacyRecord<(long DocumentNodeId, long VersionNumber, long AnnotationId)>, IAnnotation
{
    /// <summary>Gets and inits the document node Id</summary>
    public required long DocumentNodeId { get; init; }
    /// <summary>Gets and inits the version number associated with the document node Id</summary>
    public required long VersionNumber { get; init; }
    /// <summary>Gets and inits the annotation Id</summary>
    public required long AnnotationId { get; init; }
    /// <summary>Gets and inits the item Id</summary>
    public required long ItemId { get; init; }
    /// <summary>Gets and inits annotation kind</summary>
    public required AnnotationKind Kind { get; init; }
    /// <summary>Gets and inits the SID of the user that created the annotation</summary>
    public required string Created_By { get; init; }
    /// <summary>Gets and inits when the annotation was created</summary>
    public required DateTime Created_At { get; init; }
    /// <summary>Gets and inits when the annotation was updated</summary>
    public required DateTime Updated_At { get; init; }
    /// <summary>Gets and inits an optional comment placed on the annotation</summary>
    public required string Comment { get; init; }
    /// <summary>Gets and inits 1st value for the annotation position</summary>
    public required long Position_1 { get; init; }
    /// <summary>Gets and inits 2nd value for the annotation position</summary>
    public required long Position_2 { get; init; }
    /// <summary>Gets and inits 3rd value for the annotation position</summary>
    public required long Position_3 { get; init; }
    /// <summary>Gets and inits 4th value for the annotation position</summary>
    public required long Position_4 { get; init; }
    /// <summary>Gets and inits 5th value for the annotation position</summary>
    public required long Position_5 { get; init; }
    /// <summary>Gets and inits 6th value for the annotation position</summary>
    public required long Position_6 { get; init; }
    /// <summary>Gets and inits the rotation</summary>
    public required long Rotation { get; init; }
    /// <summary>Gets and inits color annotation 1</summary>
    public required long Color_1 { get; init; }
    /// <summary>Gets and inits color annotation 2</summary>
    public required long Color_2 { get; init; }
    /// <summary>Gets and inits color annotation 3</summary>
    public required long Color_3 { get; init; }
    /// <summary>Gets and inits the thickness</summary>
    public required long Thickness { get; init; }
    /// <summary>Gets and inits the opacity</summary>
    public required long Opacity { get; init; }
    /// <summary>Gets and inits the stamp Id</summary>
    public required long StampId { get; init; }
    /// <summary>Gets and inits the bitmap data</summary>
    public required byte[]? Content_Bitmap { get; init; }
    /// <summary>Gets and inits the string data for a text annotation</summary>
    public required string? Content_Text { get; init; }
    /// <summary>Gets and inits the size of the text content</summary>
    public required long Content_Text_Size { get; init; }
    /// <summary>Gets and inits the z-order of the annotation</summary>
    public required long ZOrder { get; init; }
    /// <summary>
    /// Gets and inits the annotation reason Id; it is read as a plain number like the other Id
    /// columns and is not resolved to a reason record here.
    /// </summary>
    public required long AnnotationReasonId { get; init; }
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Kind);

    /// <summary>
    /// Converts from the common data reader record to an instance of <see cref="DocumentVersionPageAnnotation"/>
    /// </summary>
    /// <param name="Context">The <see cref="IDataReaderParserContext"/> to convert the raw record to</param>
    /// <returns>An instance of <see cref="DocumentVersionPageAnnotation"/></returns>
    private static DocumentVersionPageAnnotation Parser(DataReaderParserContext Context)
    {
        // The three key columns are read once into locals so the composite Id and the individual
        // key properties always hold the same values.
        var documentNodeId = Context.TryParseLong(DatabaseConstants.DocumentNodeId);
        // The version number is filtered against the PAGE_NUM column in ForVersionAsync, so this
        // value and the page number column must stay in step.
        var versionNumber = Context.TryParseLong(DatabaseConstants.VersionNumber);
        // The annotation Id completes the key; two rows sharing document node and version are told
        // apart only by this value.
        var annotationId = Context.TryParseLong(DatabaseConstants.AnnotationId);
        // Kind is parsed from a numeric column through AnnotationKinds, so a stored value must map
        // to one of the listed kinds for the parse to yield a usable kind.
        return new DocumentVersionPageAnnotation
        {
            Id = (documentNodeId, versionNumber, annotationId),
            DocumentNodeId = documentNodeId,
            VersionNumber = versionNumber,
            AnnotationId = annotationId,
            ItemId = Context.TryParseLong(DatabaseConstants.ItemId),
            Kind = AnnotationKinds.Parse(Context.TryParseLong(DatabaseConstants.Kind)),
            Created_By = Context.TryParseSid(DatabaseConstants.Created_By),
            Created_At = Context.TryParseDateTime(DatabaseConstants.Created_At),
            Updated_At = Context.TryParseDateTime(DatabaseConstants.Updated_At),
            Comment = Context.TryParseString(DatabaseConstants.Comment, true),
            Position_1 = Context.TryParseLong(DatabaseConstants.Position_1),
            Position_2 = Context.TryParseLong(DatabaseConstants.Position_2),
            Position_3 = Context.TryParseLong(DatabaseConstants.Position_3),
            Position_4 = Context.TryParseLong(DatabaseConstants.Position_4),
            Position_5 = Context.TryParseLong(DatabaseConstants.Position_5),
            Position_6 = Context.TryParseLong(DatabaseConstants.Position_6),
            Rotation = Context.TryParseLong(DatabaseConstants.Rotation),
            Color_1 = Context.TryParseLong(DatabaseConstants.Color_1),
            Color_2 = Context.TryParseLong(DatabaseConstants.Color_2),
            Color_3 = Context.TryParseLong(DatabaseConstants.Color_3),
            Thickness = Context.TryParseLong(DatabaseConstants.Thickness),
            Opacity = Context.TryParseLong(DatabaseConstants.Opacity),
            StampId = Context.TryParseLong(DatabaseConstants.StampId),
            Content_Bitmap = Context.ParseBytes(DatabaseConstants.Content_Bitmap),
            Content_Text = Context.TryParseString(DatabaseConstants.Content_Text, true),
            Content_Text_Size = Context.TryParseLong(DatabaseConstants.Content_Text_Size),
            ZOrder = Context.TryParseLong(DatabaseConstants.ZOrder),
            AnnotationReasonId = Context.TryParseLong(DatabaseConstants.AnnotationReasonId),
        };
    }

    /// <summary>
    /// Asynchornously fetches all instance in the database using the <see cref="LegacyParser.ListAsync{T}(string?,DatabaseConnectionType,DataReaderParserFactory{T},string,CancellationToken)"/>
    /// </summary>
    /// <param name="ConnectionString">The connection string for the database</param>
    /// <param name="ConnectionType">The <see cref="DatabaseConnectionType"/> indicating the type of database</param>
    /// <param name="DocumentNodeId">Gets and inits the document node Id</param>
    /// <param name="VersionNumber">Gets and inits the version number associated with the document node Id</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An asynchronous enumerable for additional asynchronous work</returns>
    public static IAsyncEnumerable<DocumentVersionPageAnnotation> ForVersionAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, long DocumentNodeId, long VersionNumber, CancellationToken Token = default)
    {
        // The node Id and version are interpolated as numbers, so no quoting is added; both are
        // longs, which keeps the text free of string content. The WHERE clause is appended to the
        // shared query text, so that query must not already end in a WHERE or a semicolon.
        var sql = $"{DatabaseConstants.PageAnnotation.Query} WHERE [ENTRY_ID] = {DocumentNodeId} AND [PAGE_NUM] = {VersionNumber};";
        // The enumerable is lazy, so the query runs only when a caller enumerates it, and the
        // token applies to that enumeration.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    /// <summary>
    /// Asynchornously fetches all instance in the database using the <see cref="LegacyParser.ListAsync{T}(string?,DatabaseConnectionType,DataReaderParserFactory{T},string,CancellationToken)"/>
    /// </summary>
    /// <param name="ConnectionString">The connection string for the database</param>
    /// <param name="ConnectionType">The <see cref="DatabaseConnectionType"/> indicating the type of database</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An asynchronous enumerable for additional asynchronous work</returns>
    public static IAsyncEnumerable<DocumentVersionPageAnnotation> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // With no filter this returns every page annotation row for every document, which can be a
        // large result; callers stream it rather than buffering it.
        var sql = $"{DatabaseConstants.PageAnnotation.Query};";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    /// <inheritdoc />
    public override string ToString()
    {
        // ToString is written out by hand in the same shape as the compiler-generated record form,
        // "TypeName { members }", so the base members print first.
        var builder = new StringBuilder();
        _ = builder.Append("DocumentVersionPageAnnotation");
        _ = builder.Append(" { ");
        // The space before the closing brace is added only when members were written, giving
        // "DocumentVersionPageAnnotation { ... }" rather than a stray gap.
        if (this.PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A separator is appended only when the base record wrote something, so the list never
        // starts with a comma.
        if (base.PrintMembers(builder))
            _ = builder.Append(", ");
        _ = builder.Append("DocumentNodeId = ");
        _ = builder.Append(DocumentNodeId.ToString());
        _ = builder.Append(", VersionNumber = ");
        _ = builder.Append(VersionNumber.ToString());
        _ = builder.Append(", AnnotationId = ");
        _ = builder.Append(AnnotationId.ToString());
        _ = builder.Append(", ItemId = ");
        _ = builder.Append(ItemId.ToString());
        _ = builder.Append(", Kind = ");
        _ = builder.Append(Kind.ToString());
        _ = builder.Append(", Created_By = ");
        // Created_By holds the SID string as parsed; it is printed raw, with no account name
        // lookup.
        _ = builder.Append(Created_By);
        _ = builder.Append(", Created_At = ");
        _ = builder.Append(Created_At.ToString());
        _ = builder.Append(", Updated_At = ");
        _ = builder.Append(Updated_At.ToString());
        _ = builder.Append(", Comment = ");
        _ = builder.Append(Comment);
        _ = builder.Append(", Position_1 = ");
        _ = builder.Append(Position_1.ToString());
        _ = builder.Append(", Position_2 = ");
        _ = builder.Append(Position_2.ToString());
        _ = builder.Append(", Position_3 = ");
        _ = builder.Append(Position_3.ToString());
        _ = builder.Append(", Position_4 = ");
        _ = builder.Append(Position_4.ToString());
        _ = builder.Append(", Position_5 = ");
        _ = builder.Append(Position_5.ToString());
        _ = builder.Append(", Position_6 = ");
        _ = builder.Append(Position_6.ToString());
        _ = builder.Append(", Rotation = ");
        _ = builder.Append(Rotation.ToString());
        _ = builder.Append(", Color_1 = ");
        _ = builder.Append(Color_1.ToString());
        _ = builder.Append(", Color_2 = ");
        _ = builder.Append(Color_2.ToString());
        _ = builder.Append(", Color_3 = ");
        _ = builder.Append(Color_3.ToString());
        _ = builder.Append(", Thickness = ");
        _ = builder.Append(Thickness.ToString());
        _ = builder.Append(", Opacity = ");
        _ = builder.Append(Opacity.ToString());
        _ = builder.Append(", StampId = ");
        _ = builder.Append(StampId.ToString());
        _ = builder.Append(", Content_Bitmap = ");
        // Appending a byte array goes through the object overload, so this prints the array's type
        // name rather than its bytes; a null array appends nothing.
        _ = builder.Append(Content_Bitmap);
        _ = builder.Append(", Content_Text = ");
        // Content_Text may be null, in which case nothing is appended after the label.
        _ = builder.Append(Content_Text);
        _ = builder.Append(", Content_Text_Size = ");
        _ = builder.Append(Content_Text_Size.ToString());
        _ = builder.Append(", ZOrder = ");
        _ = builder.Append(ZOrder.ToString());
        _ = builder.Append(", AnnotationReasonId = ");
        _ = builder.Append(AnnotationReasonId.ToString());
        // Returning true tells callers members were written, which makes ToString add the trailing
        // space before the brace.
        return true;
    }
}
