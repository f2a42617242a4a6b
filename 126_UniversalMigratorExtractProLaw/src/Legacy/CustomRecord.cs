/*
 * Streams the rows of one named table as CustomRecord values. ListAsync passes LegacyParser two
 * things: a factory that builds a CustomContext from the reader, and Parser, which turns the
 * current row into a record. CustomContext sorts the reader's columns once into id columns and
 * value columns. It leaves out the column named after the table and the known created-at and
 * display-order columns. Parser then uses that sorting to fill Links and Values and the two
 * optional properties for each row.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

/// <summary>
/// Represents a record stored in the custom tables of the database.
/// </summary>
internal record CustomRecord : LegacyRecord<string>
{
    #region Public

    /// <summary>
    /// Holds the table name the row came from, since Parser copies it from Context.TableName.
    /// </summary>
    public required string Type { get; init; }
    public required ImmutableDictionary<string,string> Links { get; init; }
    public required ImmutableDictionary<string,string> Values { get; init; }
    public required DateTime? Created_At { get; init; }
    public required long? DisplayOrder { get; init; }

    private static readonly string CreatedAtColumn = "";
    private static readonly string DisplayOrderColumn = "";
    /// <summary>
    /// The known columns are read into Created_At and DisplayOrder, so CustomContext.Create keeps
    /// them out of Links and Values; the match ignores case.
    /// </summary>
    private static readonly ImmutableHashSet<string> KnownColumns = new[] { CreatedAtColumn, DisplayOrderColumn }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);

    #endregion

    #region Utilities

    /// <summary>
    /// Returns any visual display name details.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder); }

    /// <summary>
    /// Defined as the negation of IsColumnValue, so every remaining column falls into exactly one
    /// of the two groups.
    /// </summary>
    private static bool IsColumnId(string Name) => !IsColumnValue(Name);
    private static bool IsColumnValue(string Name) => Name.AsText().StartsWith(new[] { "" });

    /// <summary>
    /// Reads the current row through the context's pre-sorted column lists, so it does no name
    /// classification of its own.
    /// </summary>
    private static CustomRecord Parser(CustomContext Context)
    {
        var ids = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        var values = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        // Both dictionaries ignore case and the indexer overwrites, so two columns named "CaseNo"
        // and "caseno" leave a single entry holding the later value.
        foreach (var (dictionary, columns) in new[] { (ids, Context.IdColumns), (values, Context.ValueColumns) })
            foreach (var column in columns)
                dictionary[column] = Context.TryParseString(column, true);

        // A blank column name means the context found no such column, so the property stays null
        // and no parse is attempted.
        var createdAt = Context.Columns_CreatedAt.IsNotBlank() ? Context.TryParseDateTime(Context.Columns_CreatedAt).OldIsNull() : (DateTime?)default;
        var displayOrder = Context.Columns_DisplayOrder.IsNotBlank() ? Context.TryParseLong(Context.Columns_DisplayOrder).DefaultIsNull() : (long?)default;

        return new()
        {
#pragma warning disable format
            Id = Context.TryParseString(Context.TableName, true),
            Type = Context.TableName,
            Links = ImmutableDictionary.ToImmutableDictionary(ids),
            Values = ImmutableDictionary.ToImmutableDictionary(values),
            Created_At = createdAt,
            DisplayOrder = displayOrder,
#pragma warning restore format
        };
    }

    #endregion

    #region Custom Reader

    /// <summary>
    /// Carries the column sorting worked out once per reader, so Parser does not inspect column
    /// names again for each row.
    /// </summary>
    private record CustomContext : DataReaderParserContext
    {
        public required string TableName { get; init; }
        public required ImmutableArray<string> IdColumns { get; init; }
        public required ImmutableArray<string> ValueColumns { get; init; }
        public required string Columns_CreatedAt { get; init; }
        public required string Columns_DisplayOrder { get; init; }

        public static CustomContext Create(IDataReader Input, string TableName)
        {
            var context = DataReaderParserContext.Create(Input);

            var ids = new List<string>();
            var values = new List<string>();

            foreach (var column in context.ColumnNames)
            {
                // The table-name test uses case-sensitive string equality, while KnownColumns
                // ignores case.
                if (column != TableName && !KnownColumns.Contains(column))
                {
                    if (IsColumnId(column)) ids.Add(column);
                    else values.Add(column);
                }
            }

            // Intersect with a case-insensitive comparer yields the reader's own spelling of the
            // column, and Coalesce reduces that to the single name Parser tests with IsNotBlank.
            var createdAt = context.ColumnNames.Intersect(new[] { CreatedAtColumn }, StringComparer.InvariantCultureIgnoreCase).Coalesce();
            var displayOrder = context.ColumnNames.Intersect(new[] { DisplayOrderColumn }, StringComparer.InvariantCultureIgnoreCase).Coalesce();

            return new()
            {
#pragma warning disable format
                DataReader = context.DataReader,
                ColumnNames = context.ColumnNames,
                ColumnPositions = context.ColumnPositions,
                TableName = TableName,
                IdColumns = ImmutableCollectionsMarshal.AsImmutableArray(ids.ToArray()),
                ValueColumns = ImmutableCollectionsMarshal.AsImmutableArray(values.ToArray()),
                Columns_CreatedAt = createdAt,
                Columns_DisplayOrder = displayOrder,
#pragma warning restore format
            };
        }
    }

    public static IAsyncEnumerable<CustomRecord> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Table, CancellationToken Token = default)
    {
        string commandText = $"SELECT * FROM {Table} WHERE  ORDER BY ";

        // The lambda captures Table, so each context knows which column holds the Id.
        return LegacyParser.ListAsync<CustomRecord, CustomContext>(ConnectionString, ConnectionType, Parser, x => CustomContext.Create(x,Table), commandText, Token);
    }

    #endregion
}
