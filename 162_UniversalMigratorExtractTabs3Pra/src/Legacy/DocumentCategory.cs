/*
 * Loads document categories from docs_category as records that hold a numeric id, a category code
 * and a document class text. The query renames Document_Class to "Description", and Parser reads
 * that alias into Subject, so the query and the parser must change together. ListAsync passes the
 * rows through LegacyParser without filtering. ToString and PrintMembers give a record-style text
 * form.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
internal record DocumentCategory : LegacyRecord<long>
{
    /// <summary>
    /// Docs_Category
    /// </summary>
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Docs_Document_Class
    /// </summary>
    public required string Subject { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // In the Data section, the debugger display shows the category code mapped to its subject.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .AddMapping(ReferenceCode, Subject);
    }

    /// <summary>
    /// Parser reads the aliased names "Category" and "Description", not the raw Document_Class
    /// column. Renaming an alias in the query without changing it here would break the lookup.
    /// </summary>
    private static DocumentCategory Parser(DataReaderParserContext Context)
    {
        return new DocumentCategory
        {
            Id = Context.TryParseLong("id"),
            ReferenceCode = Context.TryParseString("Category", true),
            Subject = Context.TryParseString("Description", true),
        };
    }

    public static IAsyncEnumerable<DocumentCategory> ListAsync
        (string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        const string Body = /*lang=sqlite*/
            """
            select
                "id",
                "Category" as "Category",
                "Document_Class" as "Description"
            from
                "docs_category"
            """;

        // Nothing is filtered, so blank codes and repeated categories are all returned.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Body, Token);
    }

    /// <inheritdoc/>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("DocumentCategory")
            .Append(" { ");
        // The space is appended only when members were printed, which is always the case here.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The ", " separator is written only after base members, so there is no leading comma when
        // the base prints none.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }


        builder.Append("ReferenceCode")
            .Append(" = ")
            .Append(this.ReferenceCode);

        builder.Append(", ")
            .Append("Subject")
            .Append(" = ")
            .Append(this.Subject);

        // Always true, because this method writes at least ReferenceCode.
        return true;
    }
}
