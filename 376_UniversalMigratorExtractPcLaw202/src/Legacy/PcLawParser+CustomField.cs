/*
 * Defines the record shapes for custom fields in the legacy PcLaw data and reads two of them from
 * the database. CustomFieldGroup rows come from the CUSTOMFIELDTAB table, and CustomFieldValue
 * rows come from a self-join of CUSTOMFIELDDATA. Each ListAsync passes a table expression and a
 * row-mapping Parser to LegacyParser.ListAsync, which returns the rows as an async stream. The two
 * XML records are built elsewhere and only hold data; a group's Fields collects its field
 * definitions.
 */
namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Intrinsics;
using Storage;
using Storage.Legacy;
using static UniversalMigrator.Extract.PcLaw2021.Legacy.PcLawParser;

public record CustomFieldDefinitionXml : LegacyRecord<long>
{
    public required long DisplayOrder { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required CustomFieldDefinitionType Type { get; init; }

    public required long Length { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);
}

internal record CustomFieldGroup : LegacyRecord<long>
{
    public required String Name { get; init; }

    public required String Name_Xml { get; init; }

    public required String Description { get; init; }

    public required String Template { get; init; }

    public required Int64 Status { get; init; }

    public required Int64 Flags { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);

    /// <summary>
    /// Maps one CUSTOMFIELDTAB row; the record Id is the TabID column, which CustomFieldValue.TabId
    /// can refer back to.
    /// </summary>
    private static CustomFieldGroup Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong("TabID"),
        Status = Context.TryParseLong("RecordStatus"),
        Flags = Context.TryParseLong("Flags"),
        Name = Context.TryParseString("TAB CaptionName", true),
        Name_Xml = Context.TryParseString("TAB CaptionName_Xml", true),
        Description = Context.TryParseString("TAB Description", true),
        Template = Context.TryParseString("TAB Template", true),
    };

    public static IAsyncEnumerable<CustomFieldGroup> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Passed as the table source to LegacyParser.ListAsync, with Parser applied to each row it
        // reads.
        const String table = "CUSTOMFIELDTAB";
        return LegacyParser.ListAsync<CustomFieldGroup>(ConnectionString, ConnectionType, Parser, table, Token);
    }
}

public record CustomFieldGroupXml : LegacyRecord<long>
{
    public required Int64 Version { get; init; }

    public required String Subject { get; init; }

    public required String Description { get; init; }

    public required ImmutableArray<CustomFieldDefinitionXml> Fields { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);
}

internal record CustomFieldValue : LegacyRecord<long>
{
    public required long LinkId { get; init; }

    public required long ParentId { get; init; }

    public required long TabId { get; init; }

    public required long FieldId { get; init; }

    public required RecordStatus Status { get; init; }

    public required long Flags { get; init; }

    public required String Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Value);

    /// <summary>
    /// The Id comes from the "CFD LinkID" column when the result set has it. Otherwise it comes
    /// from the generator, so a row without that column still gets an Id.
    /// </summary>
    private static CustomFieldValue Parser(DataReaderParserContext Context, KeyGenerator<long> AlternateKeys)
    {
        const String link_id_col = "CFD LinkID";
        var link_id = 0L;
        if (Context.ColumnNames.Contains(link_id_col))
        {
            link_id = Context.TryParseLong(link_id_col);
        }
        else
        {
            // AlternateKeys is the single generator created in ListAsync, so every row of one
            // listing that lacks the column draws the next key from the same sequence.
            link_id = AlternateKeys.Next();
        }

        return new CustomFieldValue
        {
            Id = link_id,
            Status = Context.TryParseRecordStatus("RecordStatus"),
            Flags = Context.TryParseLong("Flags"),
            LinkId = Context.TryParseLong("CFDL_LinkID"),
            FieldId = Context.TryParseLong("CFDL_FieldID"),
            ParentId = Context.TryParseLong("CFDL_ParentID"),
            TabId = Context.TryParseLong("TabID"),
            Value = Context.TryParseString("CFD Value", true),
        };
    }

    public static IAsyncEnumerable<CustomFieldValue> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // L is the link row and V is the CUSTOMFIELDDATA row whose LinkID equals L.CFDL_LinkID.
        // Because the join is LEFT, link rows with no matching V row are kept as well.
        const String table = "CUSTOMFIELDDATA L LEFT JOIN CUSTOMFIELDDATA V ON L.CFDL_LinkID=V.LinkID";
        // One generator is made per ListAsync call and captured by the lambda below, so the rows
        // of that listing share one key sequence.
        var Keys = KeyGenerators.CreateLong();
        return LegacyParser.ListAsync<CustomFieldValue>(ConnectionString, ConnectionType, Context => Parser(Context, Keys), table, Token);
    }
}
