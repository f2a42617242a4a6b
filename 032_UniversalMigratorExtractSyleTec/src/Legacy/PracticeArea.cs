/*
 * Streams practice areas from the mat_practicearea table as Category records. Each record holds a
 * reference code, a description and created/updated audit values. ListAsync selects those seven
 * columns and passes Parser to LegacyParser.ListAsync, which calls Parser once per row. ToString
 * uses the same brace format as the other legacy records.
 */
using UniversalMigrator.Storage.Legacy;
#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record PracticeArea: Category
{
    /// <summary>
    /// Protected rather than private, so types deriving from PracticeArea can reuse this mapping.
    /// The Code column becomes ReferenceCode, and the Created, CreatedBy, Updated and UpdatedBy
    /// columns fill the four audit properties.
    /// </summary>
    protected static PracticeArea Parser(DataReaderParserContext Context)
    {
        return new PracticeArea
        {
            Id = Context.Id(ColumnDefinitions.Id),
            ReferenceCode = Context.ReferenceCode(ColumnDefinitions.Code),
            Created_At = Context.Created_At(ColumnDefinitions.Created),
            Created_By = Context.Created_By(ColumnDefinitions.CreatedBy),
            Updated_At = Context.Updated_At(ColumnDefinitions.Updated),
            Updated_By = Context.Updated_By(ColumnDefinitions.UpdatedBy),
            Description = Context.Description(ColumnDefinitions.Description)
        };
    }

    public new static IAsyncEnumerable<PracticeArea> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The select list must keep naming every column Parser reads. A column read by Parser but
        // missing here would not be in the result row.
        var Sql = $"""

                                          Select  {ColumnDefinitions.Id},
                                                  {ColumnDefinitions.Code},
                                                  {ColumnDefinitions.Created},
                                                  {ColumnDefinitions.CreatedBy},
                                                  {ColumnDefinitions.Updated},
                                                  {ColumnDefinitions.UpdatedBy},
                                                  {ColumnDefinitions.Description}
                                          From mat_practicearea
                   """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
    }

    public override String ToString()
    {
        var builder = new StringBuilder();
        builder.Append($"{nameof(PracticeArea)} ");
        builder.Append("{ ");
        // An empty member list yields "PracticeArea { }"; otherwise a space precedes the brace.
        if (this.PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }
}
