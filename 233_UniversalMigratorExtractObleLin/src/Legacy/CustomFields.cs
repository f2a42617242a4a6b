/*
 * Reads the CUSTOMFIELDDEF table into CustomFieldDefinition records. ListAsync passes the table
 * name and the private Parser to LegacyParser.ListAsync, and Parser maps each row's columns,
 * converting the type column through CustomFieldTypes.Parse.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal static class CustomFieldTypes
{
    /// <summary>
    /// The input is upper-cased with the invariant culture before matching, so "KeyFieldBool" and
    /// "keyfieldbool" both give KeyFieldBool; any other text gives Unknown.
    /// </summary>
    internal static CustomFieldType Parse(string Input) => Input.ToUpperInvariant() switch
    {
        "EMPLOYEEBOOL" => CustomFieldType.EmployeeBool,
        "EMPLOYEEDATE" => CustomFieldType.EmployeeDate,
        "KEYFIELDBOOL" => CustomFieldType.KeyFieldBool,
        "KEYFIELDDATE" => CustomFieldType.KeyFieldDate,
        "KEYFIELDMISC" => CustomFieldType.KeyFieldMisc,
        _ => CustomFieldType.Unknown,
    };
}

internal record CustomFieldDefinition : LegacyRecord<long>
{
    // ReSharper disable once MemberHidesStaticFromOuterClass
    private static CustomFieldDefinition Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseLong("CUSTOMFIELDID"),
            ReferenceCode = Context.ReferenceCode("CODE"),
            Subject = Context.TryParseString("SUBJECT"),
            CustomFieldType = CustomFieldTypes.Parse(Context.TryParseString("CUSTOMFIELDTYPEID")),
            Validations = Context.TryParseString("VALIDATIONS"),
        };

    public static IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Table = "CUSTOMFIELDDEF";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Table, Token);
    }

    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required CustomFieldType CustomFieldType { get; init; }

    public required string? Validations { get; init; }
}
