/*
 * Maps rows of the DocumentFileVersions table into immutable records keyed by the pair of document
 * id and version. Each ListAsync overload builds a SELECT with its own ordering and hands it,
 * together with the static Parser, to LegacyParser.ListAsync, which returns the results as an
 * async stream. Parser reads the fixed columns through the supplied context and gathers the custom
 * columns into per-type dictionaries, leaving out entries that read as empty. ToString and
 * PrintMembers write the values as text in the form "DocumentFileVersion { Name: value, ... }".
 */
using System.Text;
using System.Collections.Immutable;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Data;

namespace UniversalMigrator.Extract.IManage.Legacy;

partial record DocumentFileVersion : LegacyRecord<(long DocumentId, long Version)>
{
    /// <summary>
    /// DocumentId and Version are also combined into the tuple Id given to the base record, so
    /// these two properties and Id always carry the same numbers.
    /// </summary>
    public required long DocumentId { get; init; }
    public required long Version { get; init; }
    public required string Description { get; init; }
    public required DateTimeOffset Created_At { get; init; }
    public required DateTimeOffset Updated_At { get; init; }
    public required string VirtualPath { get; init; }
    public required string Created_By { get; init; }
    public required string Created_OnBehalfOf { get; init; }
    public required string Comments { get; init; }
    public required string FileTypeId { get; init; }
    public required string DocumentCategory1Id { get; init; }
    public required string DocumentCategory2Id { get; init; }
    /// <summary>
    /// Produced by DocumentFileVersionKinds.Parse from the text of the TYP column.
    /// </summary>
    public required DocumentFileVersionKind Kind { get; init; }
    /// <summary>
    /// These dictionaries map each custom column key to its value and hold only the columns that
    /// had a meaningful value. A key that is absent means the value was blank, zero, default or
    /// false, depending on the type.
    /// </summary>
    public required ImmutableDictionary<int, string> CustomValues_Picklist1 { get; init; }
    public required ImmutableDictionary<int, string> CustomValues_Picklist2 { get; init; }
    public required ImmutableDictionary<int, string> CustomValues_Picklist3 { get; init; }
    public required ImmutableDictionary<int, string> CustomValues_String { get; init; }
    public required ImmutableDictionary<int, double> CustomValues_Double { get; init; }
    public required ImmutableDictionary<int, DateTime> CustomValues_DateTime { get; init; }
    public required ImmutableDictionary<int, bool> CustomValues_Bool { get; init; }

    /// <summary>
    /// Adds Description to the data shown by the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description)
        ;
    }

    /// <summary>
    /// Runs once for each row it is given. The seven custom dictionaries are built first and then
    /// placed into the record together with the fixed columns.
    /// </summary>
    private static DocumentFileVersion Parser(DataReaderParserContext Context)
    {
        // Each pair in CustomColumns.Picklist1 has a Key and a column Value. The column is read as
        // a string and kept only when it is not blank. ToImmutableDictionary throws if two pairs
        // share a key.
        var CustomValues_Picklist1 = CustomColumns.Picklist1
            .Select(x => new { x, Value = Context.TryParseString(x.Value, true) })
            .Where(x => x.Value.IsNotBlank())
            .Select(x => (x.x.Key, x.Value))
            .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        var CustomValues_Picklist2 = CustomColumns.Picklist2
            .Select(x => new { x, Value = Context.TryParseString(x.Value, true) })
            .Where(x => x.Value.IsNotBlank())
            .Select(x => (x.x.Key, x.Value))
            .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        var CustomValues_Picklist3 = CustomColumns.Picklist3
            .Select(x => new { x, Value = Context.TryParseString(x.Value, true) })
            .Where(x => x.Value.IsNotBlank())
            .Select(x => (x.x.Key, x.Value))
            .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        var CustomValues_String = CustomColumns.String
            .Select(x => new { x, Value = Context.TryParseString(x.Value, true) })
            .Where(x => x.Value.IsNotBlank())
            .Select(x => (x.x.Key, x.Value))
            .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        // A stored 0 is dropped along with an unreadable one, so a value of 0.0 cannot be told
        // apart from a missing value.
        var CustomValues_Double = CustomColumns.Double
        .Select(x => new { x, Value = Context.TryParseDouble(x.Value) })
        .Where(x => x.Value != 0)
        .Select(x => (x.x.Key, x.Value))
        .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        // Values equal to default(DateTime) are dropped, so the minimum date is handled as
        // missing.
        var CustomValues_DateTime = CustomColumns.DateTime
            .Select(x => new { x, Value = Context.TryParseDateTime(x.Value) })
            .Where(x => x.Value != default)
            .Select(x => (x.x.Key, x.Value))
            .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        // Only values that read as true are kept, so every entry in this dictionary is true and
        // false is shown by the key being absent.
        var CustomValues_Bool = CustomColumns.Bool
            .Select(x => new { x, Value = Context.TryParseBoolYN(x.Value) })
            .Where(x => x.Value)
            .Select(x => (x.x.Key, x.Value))
            .ToImmutableDictionary(x => x.Key, x => x.Value);
        ;

        // The same two values fill both the composite Id and the separate DocumentId and Version
        // properties.
        var DocumentId = Context.TryParseLong(KEY);
        var Version = Context.TryParseLong(VER);
        return new()
        {
            Id = (DocumentId, Version),
            DocumentId = DocumentId,
            Version = Version,
            Description = Context.TryParseString(DS, true),
            Created_At = Context.TryParseDateTimeOffset(CR),
            Updated_At = Context.TryParseDateTimeOffset(IN),
            VirtualPath = Context.TryParseString(PF, true),
            Created_By = Context.TryParseString(CRB, true),
            Created_OnBehalfOf = Context.TryParseString(CRO, true),
            Comments = Context.TryParseString(COM, true),
            FileTypeId = Context.TryParseString(DT, true),
            DocumentCategory1Id = Context.TryParseString(FL, true),  // NOTE: Inconsistent
            DocumentCategory2Id = Context.TryParseString(BF, true),  // NOTE: Inconsistent
            Kind = DocumentFileVersionKinds.Parse(Context.TryParseString(TYP, true)),
            CustomValues_Picklist1 = CustomValues_Picklist1,
            CustomValues_Picklist2 = CustomValues_Picklist2,
            CustomValues_Picklist3 = CustomValues_Picklist3,
            CustomValues_String = CustomValues_String,
            CustomValues_Double = CustomValues_Double,
            CustomValues_DateTime = CustomValues_DateTime,
            CustomValues_Bool = CustomValues_Bool,
        };
    }


    
    /// <summary>
    /// Lists the versions of one document. The query selects every column, so Parser must find all
    /// the columns it reads in the result set.
    /// </summary>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, Int64 DocumentId, CancellationToken Token = default)
    {
        // DocumentId is a long and is written straight into the SQL text. Rows are sorted by DEL
        // ascending and then by VER descending, so within each DEL value the highest version comes
        // first.
        var SqlExpression =
        /*******************/ $"""
        SELECT
            *
        FROM
            DocumentFileVersions
        WHERE
            {KEY}={DocumentId}
        ORDER BY
            {DEL} ASC
            , {VER} DESC
        """;
        // Returns the stream from LegacyParser.ListAsync as it is, so no query runs here. Token is
        // passed on to that call.
        return LegacyParser.ListAsync<DocumentFileVersion>
        /*************************/ (ConnectionString, ConnectionType, Parser, SqlExpression, Token);
    }



    /// <summary>
    /// Lists every version of every document in a single query.
    /// </summary>
    public static IAsyncEnumerable<DocumentFileVersion> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Sorting by KEY ascending and then VER descending keeps the rows of each document
        // together, with the highest version first. Code that reads the stream in order can rely
        // on this grouping.
        var SqlExpression =
        /*******************/ $"""
        SELECT
            *
        FROM
            DocumentFileVersions
        ORDER BY
            {KEY} ASC
            , {VER} DESC
        """;
        return LegacyParser.ListAsync<DocumentFileVersion>
        /*************************/ (ConnectionString, ConnectionType, Parser, SqlExpression, Token);
    }
    

    #region M:ToString:String
    /// <summary>
    /// Writes the type name, then the members inside braces.
    /// </summary>
    public override string ToString()
    {
        var Builder = new StringBuilder();

        Builder.Append($$"""{{nameof(DocumentFileVersion)}} {""");

        // PrintMembers here always returns true, so a space is always added before the closing
        // brace.
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }
        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Writes the base members first, then every property of this record as "Name: value",
    /// separated by ", ".
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base wrote something, which keeps a leading comma
        // out of the output.
        if (base.PrintMembers(builder))
        {
            builder.Append(',');
            builder.Append(' ');
        }

        // Numbers, dates and Kind are converted with ToString(). The strings are appended as they
        // are.
        builder.Append(nameof(DocumentId)); builder.Append(": "); builder.Append(DocumentId.ToString());
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Version)); builder.Append(": "); builder.Append(Version.ToString());
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Description)); builder.Append(": "); builder.Append(Description);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Created_At)); builder.Append(": "); builder.Append(Created_At.ToString());
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Updated_At)); builder.Append(": "); builder.Append(Updated_At.ToString());
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(VirtualPath)); builder.Append(": "); builder.Append(VirtualPath);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Created_By)); builder.Append(": "); builder.Append(Created_By);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Created_OnBehalfOf)); builder.Append(": "); builder.Append(Created_OnBehalfOf);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Comments)); builder.Append(": "); builder.Append(Comments);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(FileTypeId)); builder.Append(": "); builder.Append(FileTypeId);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(DocumentCategory1Id)); builder.Append(": "); builder.Append(DocumentCategory1Id);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(DocumentCategory2Id)); builder.Append(": "); builder.Append(DocumentCategory2Id);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(Kind)); builder.Append(": "); builder.Append(Kind.ToString());
        builder.Append(','); builder.Append(' ');
        // Each dictionary is passed to StringBuilder.Append(object), which writes the text
        // returned by the dictionary's own ToString.
        builder.Append(nameof(CustomValues_Picklist1)); builder.Append(": "); builder.Append(CustomValues_Picklist1);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(CustomValues_Picklist2)); builder.Append(": "); builder.Append(CustomValues_Picklist2);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(CustomValues_Picklist3)); builder.Append(": "); builder.Append(CustomValues_Picklist3);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(CustomValues_String)); builder.Append(": "); builder.Append(CustomValues_String);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(CustomValues_Double)); builder.Append(": "); builder.Append(CustomValues_Double);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(CustomValues_DateTime)); builder.Append(": "); builder.Append(CustomValues_DateTime);
        builder.Append(','); builder.Append(' ');
        builder.Append(nameof(CustomValues_Bool)); builder.Append(": "); builder.Append(CustomValues_Bool);

        // Returning true tells ToString that members were written, so it adds the trailing space.
        return true;
    }
    #endregion
}
