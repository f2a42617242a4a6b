/*
 * Reads the rows of the legacy CustomField1 table and turns each into a typed definition of a
 * custom field. Each row's table, field and data type text is mapped to an enum member by one of
 * the three static parsers, and the subject text is kept as it is. ListAsync hands Parser to
 * LegacyParser.ListAsync, which runs the query and calls Parser once per row.
 * CustomFieldDefinitionDefault has the same four values and debugger display, but it has no Id or
 * Updated_At and no parser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// Turns table-name text from the legacy data into TableName. It works in two steps. First,
/// Enum.GetNames finds the declared name that equals Input, ignoring case. Then the switch maps
/// that exact name to its member. For example, "invoice" finds "Invoice" and yields
/// TableName.Invoice. When nothing equals Input, FirstOrDefault gives null and only the discard arm
/// can match.
/// </summary>
internal static class TableNames
{
    /// <summary>
    /// Any text that no arm matches maps to TableName.Unknown rather than throwing, so one
    /// unexpected row does not stop the migration. Input matches a name whatever its case.
    /// </summary>
    public static TableName TryParse(string Input) => Enum.GetNames<TableName>()
        .FirstOrDefault(x => x.Equals(Input, StringComparison.OrdinalIgnoreCase)) switch
        {
            $"{nameof(TableName.ActivityCode)}" =>
                TableName.ActivityCode,
            $"{nameof(TableName.Budget)}" =>
                TableName.Budget,
            $"{nameof(TableName.Client)}" =>
                TableName.Client,
            $"{nameof(TableName.ClientContact)}" =>
                TableName.ClientContact,
            $"{nameof(TableName.Company)}" =>
                TableName.Company,
            $"{nameof(TableName.Employee)}" =>
                TableName.Employee,
            $"{nameof(TableName.Estimate)}" =>
                TableName.Estimate,
            $"{nameof(TableName.ExpenseCode)}" =>
                TableName.ExpenseCode,
            $"{nameof(TableName.ExpenseLog)}" =>
                TableName.ExpenseLog,
            $"{nameof(TableName.Invoice)}" =>
                TableName.Invoice,
            $"{nameof(TableName.Project)}" =>
                TableName.Project,
            $"{nameof(TableName.PurchaseOrder)}" =>
                TableName.PurchaseOrder,
            $"{nameof(TableName.TimeEntry)}" =>
                TableName.TimeEntry,
            $"{nameof(TableName.Vendor)}" =>
                TableName.Vendor,
            _ =>
                TableName.Unknown,
        };
}

/// <summary>
/// Works like TableNames.TryParse but for field names. For example, "OTHER3" finds the declared
/// name "Other3" and returns FieldName.Other3. An input of null equals no name, so it yields
/// FieldName.Unknown.
/// </summary>
internal static class FieldNames
{
    /// <summary>
    /// Any text that no arm matches maps to FieldName.Unknown rather than throwing. Input matches a
    /// name whatever its case. When a member is added to FieldName, it needs its own arm here or it
    /// will parse as Unknown.
    /// </summary>
    public static FieldName TryParse(string Input) => Enum.GetNames<FieldName>()
        .FirstOrDefault(x => x.Equals(Input, StringComparison.OrdinalIgnoreCase)) switch
        {
            $"{nameof(FieldName.Caption)}" =>
                FieldName.Caption,
            $"{nameof(FieldName.CTime)}" =>
                FieldName.CTime,
            $"{nameof(FieldName.Fax)}" =>
                FieldName.Fax,
            $"{nameof(FieldName.Flag1)}" =>
                FieldName.Flag1,
            $"{nameof(FieldName.Flag2)}" =>
                FieldName.Flag2,
            $"{nameof(FieldName.Flag3)}" =>
                FieldName.Flag3,
            $"{nameof(FieldName.Numeric1)}" =>
                FieldName.Numeric1,
            $"{nameof(FieldName.Numeric2)}" =>
                FieldName.Numeric2,
            $"{nameof(FieldName.Other1)}" =>
                FieldName.Other1,
            $"{nameof(FieldName.Other2)}" =>
                FieldName.Other2,
            $"{nameof(FieldName.Other3)}" =>
                FieldName.Other3,
            $"{nameof(FieldName.Other4)}" =>
                FieldName.Other4,
            $"{nameof(FieldName.Other5)}" =>
                FieldName.Other5,
            $"{nameof(FieldName.Other6)}" =>
                FieldName.Other6,
            $"{nameof(FieldName.Other7)}" =>
                FieldName.Other7,
            $"{nameof(FieldName.Phone)}" =>
                FieldName.Phone,
            $"{nameof(FieldName.Tax1)}" =>
                FieldName.Tax1,
            $"{nameof(FieldName.Tax2)}" =>
                FieldName.Tax2,
            $"{nameof(FieldName.Tax3)}" =>
                FieldName.Tax3,
            $"{nameof(FieldName.Zip)}" =>
                FieldName.Zip,
            $"{nameof(FieldName.ZipLabel)}" =>
                FieldName.ZipLabel,
            _ =>
                FieldName.Unknown,
        };
}

/// <summary>
/// Uses the same two-step lookup for data types. For example, "memortf" finds "MemoRTF" and returns
/// DataType.MemoRTF rather than Memo, because the comparison is against whole names.
/// </summary>
internal static class DataTypes
{
    /// <summary>
    /// Unmatched text maps to DataType.Unknown. Input matches a name whatever its case.
    /// </summary>
    public static DataType TryParse(string Input) => Enum.GetNames<DataType>()
        .FirstOrDefault(x => x.Equals(Input, StringComparison.OrdinalIgnoreCase)) switch
        {
            $"{nameof(DataType.Date)}" =>
                DataType.Date,
            $"{nameof(DataType.Currency)}" =>
                DataType.Currency,
            $"{nameof(DataType.Decimal)}" =>
                DataType.Decimal,
            $"{nameof(DataType.Memo)}" =>
                DataType.Memo,
            $"{nameof(DataType.MemoRTF)}" =>
                DataType.MemoRTF,
            $"{nameof(DataType.Numeric)}" =>
                DataType.Numeric,
            $"{nameof(DataType.String)}" =>
                DataType.String,
            $"{nameof(DataType.Text)}" =>
                DataType.Text,
            _ =>
                DataType.Unknown,
        };
}

/// <summary>
/// One row of CustomField1. Id and Updated_At come from LegacyBase, and Parser fills them alongside
/// the four properties below.
/// </summary>
internal record CustomFieldDefinition
    : LegacyBase
{
    /// <summary>
    /// Comes from the TABLE column. A value the parser does not recognise arrives as
    /// TableName.Unknown, so any code that reads this must allow for that member.
    /// </summary>
    public required TableName Table { get; init; }
    /// <summary>
    /// Comes from the FIELD column. A name with no arm in FieldNames arrives as FieldName.Unknown.
    /// </summary>
    public required FieldName Field { get; init; }
    /// <summary>
    /// Comes from the TYPE column, and unmatched text gives DataType.Unknown.
    /// </summary>
    public required DataType Type { get; init; }
    /// <summary>
    /// Holds the raw text of the SUBJECT column, with no parsing.
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Builds on the base display. It puts Type in the type section, the Table-to-Field pair in the
    /// data section, and Subject last, so a row shows its kind, where it belongs and its caption
    /// text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.AddMapping(Table, Field)
        .Postfix.Add(Subject);

    /// <summary>
    /// Reads each column under the upper-cased property name: ID, TABLE, FIELD, TYPE, SUBJECT and
    /// UPDATED_AT. Renaming a property therefore changes the column it reads.
    /// </summary>
    private static CustomFieldDefinition Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(nameof(CustomFieldDefinition.Id).ToUpperInvariant(), true),
        Table = TableNames.TryParse(Context.TryParseString(nameof(CustomFieldDefinition.Table).ToUpperInvariant(), true)),
        Field = FieldNames.TryParse(Context.TryParseString(nameof(CustomFieldDefinition.Field).ToUpperInvariant(), true)),
        Type = DataTypes.TryParse(Context.TryParseString(nameof(CustomFieldDefinition.Type).ToUpperInvariant(), true)),
        Subject = Context.TryParseString(nameof(CustomFieldDefinition.Subject).ToUpperInvariant(), true),
        Updated_At = Context.Updated_At(nameof(CustomFieldDefinition.Updated_At).ToUpperInvariant()),
    };

    /// <summary>
    /// Streams rows one by one as an async sequence rather than loading the whole table. The token
    /// is passed on to LegacyParser, and the SELECT * query relies on Parser to pick out columns by
    /// name.
    /// </summary>
    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync
        (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $@"SELECT * FROM [CustomField1]", Token);
}

/// <summary>
/// Carries the same table, field, type and subject shape as CustomFieldDefinition. It derives from
/// DisplayRecord rather than LegacyBase, so it has no Id or Updated_At and no parser.
/// </summary>
internal record CustomFieldDefinitionDefault
    : DisplayRecord
{
    public required TableName Table { get; init; }
    public required FieldName Field { get; init; }
    public required DataType Type { get; init; }
    public required string Subject { get; init; }

    /// <summary>
    /// Gives the same display layout as CustomFieldDefinition, so the two records read alike when
    /// debugging.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.AddMapping(Table, Field)
        .Postfix.Add(Subject);
}
